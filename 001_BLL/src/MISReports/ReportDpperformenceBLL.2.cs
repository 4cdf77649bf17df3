/*
 * Builds serialized responses for a performance report and its zoom (drill-down) view. Each public
 * method creates a ReportDpperformenceDAL with the user given at construction and fetches a
 * DataTable. It then maps the rows through one of the private fill methods, puts the resulting
 * list in a ListContainer and serializes that container with BLLCompressor. The zoom method
 * chooses between two row shapes from the option text in the parameters. In both methods the "No
 * Data found" message is sent only after the rows have been mapped and added to the container.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;
using DAL.MISReport;
using DAL;
using BLL;

namespace BLL.MISReports
 {
    public sealed class ReportDpperformenceBLL
    {
        #region Public Methods 

        #region Constructor Region


        /// <summary>
        /// User supplied at construction and passed to every DAL instance this class creates, so
        /// both report calls run under the same user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportDpperformenceBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Summary report: each row becomes one ReportDpperformenceSC. The list is added to the
        /// container before the empty check, so for a zero-row table the container holds the null
        /// that fillList returns.
        /// </summary>
        public ServiceResponse GetDataForDpperformence(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportDpperformenceSC> mReportDpperformenceSClst = null;
            DataTable mDataTable = null;
           

            ReportDpperformenceDAL mReportDpperformenceDAL = new ReportDpperformenceDAL(this.CurrUserObj);
            mDataTable = mReportDpperformenceDAL.GetDataForDpperformence(vReportDpperformenceParamSC);
            mReportDpperformenceSClst = fillList(mDataTable);
            vListContainer.Add(mReportDpperformenceSClst);

            // This check runs after mapping, so for a zero-row table the container already holds
            // fillList's null by the time SendMessage is called.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// The zoom query uses a different DAL method with the same parameter object; coption then
        /// decides which model type the same table is read as.
        /// </summary>
        public ServiceResponse GetDataForDpPerformanceZoom(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportDpperformanceOPENCLOSEZoomSC> mReportDpperformanceOPENCLOSEZoomSClst = null;
            List<ReportDpperformanceALLZoomSC> mReportDpperformanceALLZoomSClst = null;
            DataTable mDataTable = null;

            ReportDpperformenceDAL mReportDpperformenceDAL = new ReportDpperformenceDAL(this.CurrUserObj);
            mDataTable = mReportDpperformenceDAL.GetDataForDpperformenceZoom(vReportDpperformenceParamSC);
            // Exact, case-sensitive comparisons against three option texts select the open/close
            // shape with branch, status and account dates. Any other value, null included, falls
            // through to fillotherList. For example, coption "Accounts Opened" maps the rows to
            // ReportDpperformanceOPENCLOSEZoomSC, while "Accounts opened" with a lower-case o does
            // not.
            if ((vReportDpperformenceParamSC.coption == "Accounts Closed") || (vReportDpperformenceParamSC.coption == "Accounts Opened") || (vReportDpperformenceParamSC.coption == "Accounts Opened and Active"))
            {
                mReportDpperformanceOPENCLOSEZoomSClst = fillOPENCLOSEZoomList(mDataTable);
                vListContainer.Add(mReportDpperformanceOPENCLOSEZoomSClst);
            }
            else
            {
                mReportDpperformanceALLZoomSClst = fillotherList(mDataTable);
                vListContainer.Add(mReportDpperformanceALLZoomSClst);
            }
            

            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            mServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return mServiceResponse;
        }

        #endregion


        #region Private Methods 

        /// <summary>
        /// Maps the four summary columns. The three counts use the nullable Int32 reader, so a
        /// database null stays null on the model instead of becoming zero. Returns null rather than
        /// an empty list when there are no rows.
        /// </summary>
        private List<ReportDpperformenceSC> fillList(DataTable mDataTable)
        {
            List<ReportDpperformenceSC> mReportDpperformanceSClst = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportDpperformanceSClst = (from dr in mDataTable.Rows.Cast<DataRow>()
                            select new ReportDpperformenceSC()
                            {
                                CINSTTYPE = BLLConverter.GetString(dr, "CINSTTYPE"),

                                NTOTALTRANSACTION = BLLConverter.GetNullableInt32(dr, "NTOTALTRANSACTION"),

                                NTOTALSLIPS = BLLConverter.GetNullableInt32(dr, "NTOTALSLIPS"),

                                NOOFACCOUNTS = BLLConverter.GetNullableInt32(dr, "NOOFACCOUNTS"),
                               
                            }).ToList();
            return mReportDpperformanceSClst;

        }

        /// <summary>
        /// Open/close shape. CINITBY and both account dates are read with the TryGet variants,
        /// while every other column uses plain Get calls, so edits to these columns should keep
        /// that split. Returns null for zero rows.
        /// </summary>
        private List<ReportDpperformanceOPENCLOSEZoomSC> fillOPENCLOSEZoomList(DataTable mDataTable)
        {
            List<ReportDpperformanceOPENCLOSEZoomSC> mReportDpperformanceZoomSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportDpperformanceZoomSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                          select new ReportDpperformanceOPENCLOSEZoomSC()
                                                 {

                                                     CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),

                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                                                     CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),

                                                     CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),

                                                     CINITBY = BLLConverter.TryGetString(dr, "CINITBY"),

                                                     DACCOUNTOPENINGDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTOPENINGDATE"),

                                                     DACCOUNTCLOSINGDATE = BLLConverter.TryGetDateTime(dr, "DACCOUNTCLOSINGDATE")

                                                 }).ToList();
            return mReportDpperformanceZoomSC;
        }

        /// <summary>
        /// Row shape for every option not matched in the zoom method. It carries the ISIN code and
        /// name, the description, CDRCR, CTEMP, a transaction date, and quantity and serial number
        /// as doubles. Returns null for zero rows.
        /// </summary>
        private List<ReportDpperformanceALLZoomSC> fillotherList(DataTable mDataTable)
        {
            List<ReportDpperformanceALLZoomSC> mReportDpperformanceALLZoomSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mReportDpperformanceALLZoomSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                             select new ReportDpperformanceALLZoomSC()
                                             {

                                                 CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),

                                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                                                 CDRCR = BLLConverter.GetString(dr, "CDRCR"),

                                                 CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),

                                                 CISINNAME = BLLConverter.GetString(dr, "CISINNAME"),
                                                 CTEMP = BLLConverter.GetString(dr, "CTEMP"),
                                                 DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),

                                                 NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),

                                                 NSERIALNO = BLLConverter.GetDouble(dr, "NSERIALNO")

                                             }).ToList();
            return mReportDpperformanceALLZoomSC;
        }

        #endregion



    }
}
