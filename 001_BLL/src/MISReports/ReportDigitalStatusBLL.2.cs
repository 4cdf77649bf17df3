/*
 * Reports the status of imported or exported digital files. GetDataForDigitalInstructionReport
 * gets a table from ReportDigitalStatusDAL for the stored user. It maps each row to a
 * ReportDigitalStatusSC, including the file and signature image bytes, and serializes a
 * ListContainer holding the list. When the mapped list is null, the no-data message is sent, and
 * the container is still serialized if that call returns.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;


using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using DAL;

/*
 Created For Getting status of generated 
 Digital Files
 23-11-2012

 */
using DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class ReportDigitalStatusBLL 
    {
        /// <summary>
        /// Set once by the constructor and handed to ReportDigitalStatusDAL on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportDigitalStatusBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        public ServiceResponse GetDataForDigitalInstructionReport(ReportDigitalStatusParamSC vReportDigitalStatusParamSC)
        {
            ListContainer lContainer = new ListContainer();
            ReportDigitalStatusDAL _objReportDigitalStatusDAL = new ReportDigitalStatusDAL(CurrUserObj);

            DataTable _dtDigitalReport = _objReportDigitalStatusDAL.GetDataForDigitalSTATUS(vReportDigitalStatusParamSC);
            List<ReportDigitalStatusSC> lDigitalReportList = FillReportDigitalStatusSC(_dtDigitalReport);
            lContainer.Add(lDigitalReportList);

            // The check is made on the mapped list, which is null for both a null table and an
            // empty one.
            if (lDigitalReportList == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // The response is returned whether or not rows were found. With no data it wraps a
            // container whose only entry is null.
            return BLLCompressor.Serialize(ref lContainer);
        }

        /// <summary>
        /// function for filling rwReportDigitalStatus List
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns> 
        /// Returns List<ReportDigitalStatusSC> object
        /// </returns>
        private List<ReportDigitalStatusSC> FillReportDigitalStatusSC(DataTable mDataTable)
        {
            List<ReportDigitalStatusSC> _FilledownList = null;
            // Unlike several sibling fill methods, this one accepts a null table and returns null
            // for it instead of reading its rows.
            if (mDataTable == null || mDataTable.Rows.Count == 0) return null;

            // One ReportDigitalStatusSC is built per row, in table order. NFIRMNUMBER,
            // NNOOFRECORDS and NFILETYPE are read as 32-bit integers, while CIMPEXPTIME is kept as
            // a string.
            _FilledownList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportDigitalStatusSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DIMPORTDATE = BLLConverter.GetDateTime(dr, "DIMPORTDATE"),
                CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),
                CIMPORTFILENAME = BLLConverter.GetString(dr, "CIMPORTFILENAME"),
                CSIGNFILENAME = BLLConverter.GetString(dr, "CSIGNFILENAME"),
                COPERATOR = BLLConverter.GetString(dr, "COPERATOR"),
                CIMPEXPFLAG = BLLConverter.GetString(dr, "CIMPEXPFLAG"),
                NNOOFRECORDS = BLLConverter.GetInt32(dr, "NNOOFRECORDS"),
                CIMPEXPTIME = BLLConverter.GetString(dr, "CIMPEXPTIME"),
                CIMPEXPSTATUS = BLLConverter.GetString(dr, "CIMPEXPSTATUS"),
                NFILETYPE = BLLConverter.GetInt32(dr, "NFILETYPE"),
                FILEIMAGE = BLLConverter.GetByte(dr, "pfileimage"),
                SIGNIMAGE = BLLConverter.GetByte(dr, "psignimage"),
                CDIGICERTIFICATE = BLLConverter.GetString(dr, "CDIGICERTIFICATE")
            }).ToList();
            return _FilledownList; 
        }
    }
}
