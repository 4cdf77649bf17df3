/*
 * Produces the scanned-instruction image report. One DAL query returns rows that
 * FillInstructionScanImg maps to InstructionScanImageSC, including the scanned image, file details
 * and page numbers. The no-data message depends on the mapped list rather than on the table, and
 * the container is always compressed into the returned ServiceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.MISReports;
using Model.Authentication;
using DAL.MISReport;
using Model;
using System.Data;
using BLL;
using DAL;

namespace BLL.MISReports
{
    public class InstructionScanImageReportBLL
    {
        #region "Private Member Variable"
        /// <summary>
        /// User context from the constructor, handed to the InstructionScanImageReportDAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"
        public InstructionScanImageReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region "Public Method"
        /// <summary>
        /// The list is added to the container before the null check, and serialization follows
        /// whether or not the message was sent.
        /// </summary>
        public ServiceResponse GetDataForInstructScanImage(Model.MISReports.InstructionScanImageParamSC vInstructionScanImageParamSC)
        {
            ListContainer ListContainerInstructionScanImage = new ListContainer();

            InstructionScanImageReportDAL ReportInstructionScanImageDALObj = new InstructionScanImageReportDAL(CurrUserObj);
            DataTable dataTableReportInstructionScanImage = ReportInstructionScanImageDALObj.GetDataForInstructScanImage(vInstructionScanImageParamSC);

            List<Model.MISReports.InstructionScanImageSC> vInstructionScanResult
                 = FillInstructionScanImg(dataTableReportInstructionScanImage);
            ListContainerInstructionScanImage.Add(vInstructionScanResult);
            // The list is null both when the DAL returns no table and when the table is empty,
            // because FillInstructionScanImg returns null in either case. This one check covers
            // both.
            if (vInstructionScanResult == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            return BLLCompressor.Serialize<ListContainer>(ref ListContainerInstructionScanImage);
        }
        #endregion

        #region "Private Method"
        private List<Model.MISReports.InstructionScanImageSC> FillInstructionScanImg(DataTable mDataTable)
        {
            List<Model.MISReports.InstructionScanImageSC> vInstructionScanImageReport = null;
            // Unlike the other report mappers in this layer, this one also tests the table for
            // null before reading Rows.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                return null;
            // FILEIMAGE is filled by BLLConverter.GetByte from the PSCANNEDIMAGe column.
            // CCDSLUPLOADS reads CCDSLUPLOADSTATUS. NFILESIZE and NPAGENO are Int32, so the model
            // properties must accept int.
            vInstructionScanImageReport = mDataTable.Rows.Cast<DataRow>().Select
                                    (dr => new Model.MISReports.InstructionScanImageSC()
                                    {
                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                        NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),
                                        CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                        FILEIMAGE = BLLConverter.GetByte(dr,"PSCANNEDIMAGe"),
                                        CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),
                                        CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),
                                        NPAGENO = BLLConverter.GetInt32(dr, "NPAGENO"),
                                        CSCANTYPE = BLLConverter.GetString(dr,"CSCANTYPE"),
                                        CCDSLUPLOADS = BLLConverter.GetString(dr,"CCDSLUPLOADSTATUS"),
                                        CFILETYPE = BLLConverter.GetString(dr,"CFILETYPE"),
                                        NFILESIZE = BLLConverter.GetInt32(dr,"NFILESIZE")
                                    }).ToList<Model.MISReports.InstructionScanImageSC>();
            return vInstructionScanImageReport;
        }
              
        #endregion
    }
}
