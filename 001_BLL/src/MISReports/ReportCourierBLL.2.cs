/*
 * Turns courier report queries into compressed service responses. Each public method creates a
 * ReportCourierDAL for the stored user and gets a DataTable from it. It then maps the rows to
 * model objects with BLLConverter, puts the list in a ListContainer and passes that container to
 * BLLCompressor.Serialize. GetDataForCourierReport returns detailed courier rows, while
 * GetListForDrf returns a shorter courier list per DRF number. An empty result is reported through
 * DALException.SendMessage with the same "No Data found" text in both methods.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using DAL;
using DAL.MISReport;



namespace BLL.MISReports
{
    public sealed class ReportCourierBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to each DAL object that this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public ReportCourierBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }


        /// <summary>
        /// Returns detailed courier rows for the given criteria. The null check below is made on
        /// the mapped list, and FillCourierReportSC returns null for both a null table and a table
        /// with no rows.
        /// </summary>
        public ServiceResponse GetDataForCourierReport(ReportCourierParamSC vReportCourierParamSC)
        {
            ListContainer lContainer = new ListContainer();
            ReportCourierDAL _objReportCourierDAL = new ReportCourierDAL(CurrUserObj);

            DataTable _dtCourierReport = _objReportCourierDAL.GetDataForCourierReport(vReportCourierParamSC);
            List<ReportCourierSC> lCourierReportList = FillCourierReportSC(_dtCourierReport);
            // The list is added to the container before it is checked, so the container holds a
            // null entry when nothing was found.
            lContainer.Add(lCourierReportList);

            // When the list is null, the message is sent and, if SendMessage returns, the method
            // returns null instead of a serialized response.
            if (lCourierReportList == null)
            {
                DALException.SendMessage("No Data found for this criteria.");
                return null;
            }
            else
                return BLLCompressor.Serialize(ref lContainer);
        }


        /// <summary>
        /// Unlike the detail method, this one checks the table itself. If SendMessage returns,
        /// execution continues to the mapping and serialization, so an empty table still yields a
        /// response that wraps a null list.
        /// </summary>
        public ServiceResponse GetListForDrf(ReportCourierParamSC vReportCourierParamSC)
        {
            ServiceResponse _responseInfo = null;
            ListContainer lContainer = new ListContainer();

            ReportCourierDAL _objReportCourierDAL = new ReportCourierDAL(CurrUserObj);
            DataTable lDataTable = _objReportCourierDAL.GetListForDrf(vReportCourierParamSC);

            if (lDataTable == null || lDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            List<ReportCourierListSC> lReportCourierList = FillReportCourierList(lDataTable);

            lContainer.Add(lReportCourierList);

            _responseInfo = BLLCompressor.Serialize(ref lContainer);

            return _responseInfo;
        }

        /// <summary>
        /// function for filling Courier Report List
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns> 
        /// Returns List<ReportCourierSC> object
        /// </returns>
        private List<ReportCourierSC> FillCourierReportSC(DataTable mDataTable)
        {
            List<ReportCourierSC> _FilledownList = null;
            // Null or empty input gives null rather than an empty list, and the caller tests for
            // null to detect that no data was found.
            if (mDataTable == null || mDataTable.Rows.Count == 0) return null;

            // Each row becomes one ReportCourierSC, in table order, and BLLConverter reads each
            // field by its column name. For example, a table of 3 rows gives a list of 3 items.
            _FilledownList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCourierSC
            {
                DENTRYDATE = BLLConverter.GetDateTime(dr, "DENTRYDATE"),
                DDISPATCHDATE = BLLConverter.GetDateTime(dr, "DDISPATCHDATE"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                CINTERNALDOCUMENTID = BLLConverter.GetString(dr, "CINTERNALDOCUMENTID"),
                CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME")

            }).ToList();

            return _FilledownList;
        }


        /// <summary>
        /// function for filling Courier List
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns> 
        /// Returns List<ReportCourierListSC> object
        /// </returns>
        private List<ReportCourierListSC> FillReportCourierList(DataTable mDataTable)
        {
            List<ReportCourierListSC> _FilledownList = null;

            if (mDataTable.Rows.Count == 0) return null;
            _FilledownList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportCourierListSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                CCOURIERCODE = BLLConverter.GetString(dr, "CCOURIERCODE"),
                CCOURIERNAME = BLLConverter.GetString(dr, "CCOURIERNAME")

            }).ToList();

            return _FilledownList;
        }
    }
}
