/*
 * Builds the sub-broker transaction tracker at three levels. The levels are a per-client summary,
 * a zoom into debit and credit record counts by counter party, and a sub-zoom into individual
 * transactions. Each public method passes the same parameter object to ReportSubbrokertrackerDAL
 * and maps the returned rows with its matching private fill method. It then puts the result in a
 * ListContainer and returns it through BLLCompressor. The instance keeps the user object and a
 * running serial number used only by the summary list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DAL.MISReport;
using Model;
using Model.Authentication;
using Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportSubBrokerTrackerBLL
    {
        #region Properties

        /// <summary>
        /// Serial counter for summary rows. It is not reset between calls, so a second call on the
        /// same instance continues numbering where the first stopped.
        /// </summary>
        private int SrNo;
        private UserSC CurrUserObj { get; set; }

        public ReportSubBrokerTrackerBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Summary level: one ReportSubbrokertrackerSC per client row, each numbered from SrNo by
        /// fillList.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertracker(ReportSubbrokertrackerParam vReportSubbrokertrackerParam)
        {
            ServiceResponse lSRecResponse = null;
            ListContainer dataStructure = new ListContainer();
            List<ReportSubbrokertrackerSC> lstReportSubbrokertrackerSC = null;
            DataTable lDataTable = null;
            ReportSubbrokertrackerDAL lReportSubbrokertrackerDAL = new ReportSubbrokertrackerDAL(this.CurrUserObj);

            lDataTable = lReportSubbrokertrackerDAL.GetDataForSubbrokertracker(vReportSubbrokertrackerParam);

            // A missing or empty table is reported with the no-data message before mapping, since
            // fillList reads Rows.Count from the table.
            if (lDataTable == null || lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lstReportSubbrokertrackerSC = fillList(lDataTable);
            dataStructure.Add(lstReportSubbrokertrackerSC);
            // The container is passed by reference to BLLCompressor.Serialize, whose response is
            // returned unchanged.
            lSRecResponse = BLLCompressor.Serialize<ListContainer>(ref dataStructure);
            return lSRecResponse;
        }

        /// <summary>
        /// Zoom level: the returned data set holds a debit table and a credit table, and both are
        /// mapped with the same fill method.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertrackerZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParam)
        {
            ServiceResponse lSRecResponse = null;
            ListContainer dataStructure = new ListContainer();
            DataSet lDataSet = null;
            ReportSubbrokertrackerDAL lReportSubbrokertrackerDAL = new ReportSubbrokertrackerDAL(this.CurrUserObj);

            lDataSet = lReportSubbrokertrackerDAL.GetDataForSubbrokertrackerZoom(vReportSubbrokertrackerParam);

            if (lDataSet == null || lDataSet.Tables.Count == 0 || !lDataSet.Tables.Contains("DebitTable") || !lDataSet.Tables.Contains("CreditTable"))
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // Tables are looked up by the names DebitTable and CreditTable. Either list is null
            // when its table has no rows.
            List<ReportSubbrokertrackerZoomSC> lstReportSubbrokertrackerZoomDebitSC = fillListForReportSubBrokerTrackerZoom(lDataSet.Tables["DebitTable"]);
            List<ReportSubbrokertrackerZoomSC> lstReportSubbrokertrackerZoomCreditSC = fillListForReportSubBrokerTrackerZoom(lDataSet.Tables["CreditTable"]);
            // The debit list is added first and the credit list second, in one AddCollection call.
            dataStructure.AddCollection(lstReportSubbrokertrackerZoomDebitSC, lstReportSubbrokertrackerZoomCreditSC);
            lSRecResponse = BLLCompressor.Serialize<ListContainer>(ref dataStructure);
            return lSRecResponse;
        }

        /// <summary>
        /// Sub-zoom level: individual transactions for the parameters chosen at the zoom level,
        /// mapped one object per row.
        /// </summary>
        public ServiceResponse GetDataForSubbrokertrackerSubZoom(ReportSubbrokertrackerParam vReportSubbrokertrackerParam )
        {
            ServiceResponse lSRecResponse = null;
            ListContainer dataStructure = new ListContainer();
            List<ReportSubbrokertrackerSubZoomSC> lstReportSubbrokertrackerSubZoomSC = null;
            DataTable lDataTable = null;
            ReportSubbrokertrackerDAL lReportSubbrokertrackerDAL = new ReportSubbrokertrackerDAL(this.CurrUserObj);

            lDataTable = lReportSubbrokertrackerDAL.GetDataForSubbrokertrackerSubZoom(vReportSubbrokertrackerParam);

            if (lDataTable == null || lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            // fillListForReportSubBrokerTrackerSubZoom returns null for a table with no rows, so
            // the container can receive a null list.
            lstReportSubbrokertrackerSubZoomSC = fillListForReportSubBrokerTrackerSubZoom(lDataTable);
            dataStructure.Add(lstReportSubbrokertrackerSubZoomSC);
            lSRecResponse = BLLCompressor.Serialize<ListContainer>(ref  dataStructure);
            return lSRecResponse;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Numbers rows with the SrNo field while mapping them. ToList runs the query at once, so
        /// ++SrNo fires once per row in table order. On a new instance, three rows get 1, 2 and 3,
        /// and the next call's first row gets 4. The credit and debit totals are read as nullable
        /// 64-bit values.
        /// </summary>
        private List<ReportSubbrokertrackerSC> fillList(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerSC> mReportSubbrokertrackerSC = null;

            if (mDataTable.Rows.Count == 0)

                return null;

            mReportSubbrokertrackerSC = (from DataRow dr in mDataTable.Rows
                                         select new ReportSubbrokertrackerSC()
                                         {
                                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                             NTOTCRECS = BLLConverter.GetNullableInt64(dr, "NTOTCRECS"),
                                             NTOTDRECS = BLLConverter.GetNullableInt64(dr, "NTOTDRECS"),
                                             SRNO = ++SrNo
                                         }).ToList();
            return mReportSubbrokertrackerSC;
        }

        /// <summary>
        /// Shared by the debit and credit tables, so both tables have to carry the same columns.
        /// Returns null on zero rows.
        /// </summary>
        private List<ReportSubbrokertrackerZoomSC> fillListForReportSubBrokerTrackerZoom(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerZoomSC> mReportSubbrokertrackerZoomSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mReportSubbrokertrackerZoomSC = (from DataRow dr in mDataTable.Rows
                                             select new ReportSubbrokertrackerZoomSC()
                                             {
                                                 // CCOUNTERBENID is the only text column here read
                                                 // with GetStringWithoutTrim rather than GetString.
                                                 // Record counts are read as 32-bit integers.
                                                 CCOUNTDP = BLLConverter.GetString(dr, "CCOUNTDP"),
                                                 NINTREC = BLLConverter.GetInt32(dr, "NINTREC"),
                                                 NOFFREC = BLLConverter.GetInt32(dr, "NOFFREC"),
                                                 NTOTALREC = BLLConverter.GetInt32(dr, "NTOTALREC"),
                                                 CCOUNTERBENID = BLLConverter.GetStringWithoutTrim(dr, "CCOUNTERBENID"),
                                                 CCOUNTERDP = BLLConverter.GetString(dr, "CCOUNTERDP")
                                             }).ToList();
            return mReportSubbrokertrackerZoomSC;
        }

        /// <summary>
        /// Maps sub-zoom transaction rows in table order. Returns null on zero rows.
        /// </summary>
        private List<ReportSubbrokertrackerSubZoomSC> fillListForReportSubBrokerTrackerSubZoom(DataTable mDataTable)
        {
            List<ReportSubbrokertrackerSubZoomSC> mReportSubbrokertrackerSubZoomSC = null;

            if (mDataTable.Rows.Count == 0)
                return null;

            mReportSubbrokertrackerSubZoomSC = (from DataRow dr in mDataTable.Rows
                                             select new ReportSubbrokertrackerSubZoomSC()
                                             {
                                                 // CFEESCODEDESC is derived from NFEESCODE, which is
                                                 // read twice for the test. A code of 16 or 17 gives
                                                 // "InterDepository" and any other code gives "Off
                                                 // Market". For example, a row with NFEESCODE 17
                                                 // shows InterDepository and one with 5 shows Off
                                                 // Market.
                                                 DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"), 
                                                 CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"), 
                                                 NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                                                 CFEESCODEDESC = BLLConverter.GetInt32(dr, "NFEESCODE") == 16 || BLLConverter.GetInt32(dr, "NFEESCODE") == 17 ? "InterDepository" : "Off Market", 
                                                 NQTY = BLLConverter.GetDouble(dr, "NQTY")
                                             }).ToList();
            return mReportSubbrokertrackerSubZoomSC;
        }
        #endregion //private methods
    }
}
