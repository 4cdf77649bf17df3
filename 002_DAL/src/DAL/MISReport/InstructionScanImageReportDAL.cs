/*
 * Gets instruction scan image rows from MISReports.GetInstscanImageData for a firm, date range,
 * issue flag and file type.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;
using BelmeRa.DAL;
using BelmeRa.DAL.MISReport;

namespace DAL.MISReport
{
    public class InstructionScanImageReportDAL : DALBase
    {
        #region CONSTRUCTOR
        public InstructionScanImageReportDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region PUBLIC METHODS
        public DataTable GetDataForInstructScanImage(InstructionScanImageParamSC vInstructionScanImageParamSC)
        {
            string vErrMsg = "";
            try
            {
                TelraVio.MISReports vMISReports = new TelraVio.MISReports();
                vMISReports.OraConnection = this.currentDatabase;

                // Firm number is cast to long, and the last argument passed to the library is
                // false.
                DataTable vDataTable = vMISReports.GetInstscanImageData((long)vInstructionScanImageParamSC.NFIRMNUMBER, vInstructionScanImageParamSC.DFROMDATE, vInstructionScanImageParamSC.DTODATE, vInstructionScanImageParamSC.vIsissue, vInstructionScanImageParamSC.nFiletype, ref vErrMsg, false);
                // Unlike the other report methods, the table is returned without examining
                // vErrMsg; null comes back only after an exception.
                return vDataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        #endregion
    }
}
