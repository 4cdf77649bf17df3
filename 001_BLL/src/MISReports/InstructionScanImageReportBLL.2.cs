/*
 * Returns the scanned instruction image report. Rows from InstructionScanImageReportDAL, fetched
 * with the current user, are mapped into InstructionScanImageSC objects, image bytes included. The
 * list is then added to a ListContainer and compressed with BLLCompressor. The no-data decision
 * rests on the mapped list being null, which the mapper returns for a null table or one with no
 * rows.
 */
using DAL;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BLL.MISReports
{
    public class InstructionScanImageReportBLL
    {

        // Current User
        UserSC CurrUserObj
        {
            get;
            set;
        }

        //constructor
        public InstructionScanImageReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }
        public ServiceResponse GetDataForInstructScanImage(InstructionScanImageParamSC vInstructionScanImageParamSC)
        {
            ListContainer mresult = new ListContainer();
            InstructionScanImageReportDAL mInstructScanImgReportDAL = new InstructionScanImageReportDAL(CurrUserObj);
            DataTable mdt = mInstructScanImgReportDAL.GetDataForInstructScanImage(vInstructionScanImageParamSC);


            // The mapper handles a null table itself, so no table check comes before it here.
            List<InstructionScanImageSC> mlistSC = FillInstructionScanImg(mdt);
            mresult.Add(mlistSC);
            // This check happens after the list, possibly null, has already been added to the
            // container.
            if (mlistSC == null)
                DALException.SendMessage("No Data found for this criteria.");
             return BLLCompressor.Serialize(ref mresult);
        }


        /// <summary>
        /// Method to fill the Instruction Scan Image Report in the DataGrid
        /// </summary>
        /// <param name="mDataTable"></param>
        private List<InstructionScanImageSC> FillInstructionScanImg(DataTable mDataTable)
        {
            List<InstructionScanImageSC> mlistSC = null;
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                return null;


            // FILEIMAGE is read from the column PSCANNEDIMAGe through GetByte, and CCDSLUPLOADS
            // comes from CCDSLUPLOADSTATUS. Firm number, serial number, page number and file size
            // are read as Int32.
            mlistSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new InstructionScanImageSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                NSERIALNO = BLLConverter.GetInt32(dr, "NSERIALNO"),

                CSLIPNO = BLLConverter.GetString(dr, "CSLIPNO"),

                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                FILEIMAGE = BLLConverter.GetByte(dr, "PSCANNEDIMAGe"),

                CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG"),

                CFILENAME = BLLConverter.GetString(dr, "CFILENAME"),

                NPAGENO = BLLConverter.GetInt32(dr, "NPAGENO"),

                CSCANTYPE = BLLConverter.GetString(dr, "CSCANTYPE"),

                CCDSLUPLOADS = BLLConverter.GetString(dr, "CCDSLUPLOADSTATUS"),

                CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),

                NFILESIZE = BLLConverter.GetInt32(dr, "NFILESIZE"),
                


            }).ToList();
            return mlistSC;
        }
    }
}
