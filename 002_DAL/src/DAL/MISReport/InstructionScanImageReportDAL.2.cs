/*
 * Loads instruction scan image data for a firm and date range from the MISReports component,
 * filtered by an issue flag and a file type from the parameter model. Exceptions are logged
 * through DALException and produce null.
 */
using System;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;

using TelraVio;

namespace DAL.MISReport
{
    public class InstructionScanImageReportDAL : DALBase
    {
        public InstructionScanImageReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// get data for InstructionScanImage
        /// </summary>
        /// <param name="vInstructionScanImageParamSC">Model Instruction Scan Image parameters</param>
        /// <returns>Data Table</returns>
        public DataTable GetDataForInstructScanImage(InstructionScanImageParamSC vInstructionScanImageParamSC)
        {
            string cGenerateReport = string.Empty;

            try
            {
                TelraVio.MISReports oReport = new TelraVio.MISReports();
                oReport.OraConnection = currentDatabase;
                DataTable vDtbl = oReport.GetInstscanImageData(vInstructionScanImageParamSC.NFIRMNUMBER, vInstructionScanImageParamSC.DFROMDATE, vInstructionScanImageParamSC.DTODATE, vInstructionScanImageParamSC.vIsissue, vInstructionScanImageParamSC.nFiletype, ref cGenerateReport, false);

                // The status written into cGenerateReport is not examined, so whatever table the
                // component returns is handed back. Only an exception leads to null.
                return vDtbl;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
