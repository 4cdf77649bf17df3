/*
 * Produces a participant performance summary and a drill-down ("zoom") list for the service layer.
 * GetDataForDpperformence fetches summary rows from ReportDpperformenceDAL and maps them into
 * per-instruction-type counts. GetDataForDpPerformanceZoom fetches detail rows with the same
 * parameter type, then picks one of two record shapes by the coption text: account opening and
 * closing rows, or transaction rows. Both wrap the mapped list in a ListContainer, send the "No
 * Data found" message when the table is null or empty, and return the serialized container.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// This class is used to fetch data from repository and return it to service for 
    /// Report dpperformence.
    /// </summary>
    public  sealed class ReportDpperformenceBLL
    {
        #region Properties
        /// <summary>
        /// Session user passed to each ReportDpperformenceDAL instance; parameters are never
        /// enriched from it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public ReportDpperformenceBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Get

        /// <summary>
        /// This method is used to fetch data from repository and return it to service(html)
        /// </summary>
        /// <param name="vReportDpperformenceParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDpperformence(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            ServiceResponse response = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDpperformenceSC> vReportDpperformenceList = null;
            DataTable mDataTable = null;
            ReportDpperformenceDAL vReportDpperformenceDAL = new ReportDpperformenceDAL(CurrUserObj);

            mDataTable = vReportDpperformenceDAL.GetDataForDpperformence(vReportDpperformenceParamSC);
            // fillList reads mDataTable.Rows before the null test below, so a table object is
            // expected from the DAL.
            vReportDpperformenceList = fillList(mDataTable);

            mlistcontainer.Add(vReportDpperformenceList);

            if (mDataTable == null || mDataTable.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            response = BLLCompressor.Serialize(ref mlistcontainer);
            return response;
        }
        #endregion
       
        #region FillList

        /// <summary>
        /// This function returns ReportDpperformenceList
        /// </summary>
        private List<ReportDpperformenceSC> fillList(DataTable mDataTable)
        {
            List<ReportDpperformenceSC> mlist = null;
            // Zero rows leave mlist null, which is returned at the end; otherwise each row gives
            // one instruction-type record.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
                         select new ReportDpperformenceSC()
                         {
                             CINSTTYPE = BLLConverter.GetString(dr, "CINSTTYPE"),
                             NTOTALTRANSACTION = BLLConverter.GetNullableInt32(dr, "NTOTALTRANSACTION"),
                             NTOTALSLIPS = BLLConverter.GetNullableInt32(dr, "NTOTALSLIPS"),
                             NOOFACCOUNTS = BLLConverter.GetNullableInt32(dr, "NOOFACCOUNTS") 
                         }).ToList();
            }
            return mlist;
        }
        #endregion

        #region ServicegetDataForDpPerformanceZoom
        /// <summary>
        /// This method is used to fetch data from repository and return it to service(html)
        /// </summary>
        /// <param name="vReportDpperformenceParamSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDataForDpPerformanceZoom(ReportDpperformenceParamSC vReportDpperformenceParamSC)
        {
            ServiceResponse response = null;
            ListContainer mlistcontainer = new ListContainer();
            List<ReportDpperformanceOPENCLOSEZoomSC> vReportDpperformancezoomList = null;
            List<ReportDpperformanceALLZoomSC> vReportDpperformancezoomList1 = null;
            DataTable mDataTable1 = null;
            
            ReportDpperformenceDAL vReportDpperformenceDAL = new ReportDpperformenceDAL(CurrUserObj);

            // The fetch does not depend on coption's branch; the same call feeds both mappers, and
            // only the mapping shape changes after it.
            mDataTable1 = vReportDpperformenceDAL.GetDataForDpperformenceZoom(vReportDpperformenceParamSC);

            // Only these three exact, case-sensitive texts select the open/close shape; for
            // example "Accounts Opened" maps through fillOPENCLOSEZoomList, while "accounts
            // opened" or any other option, including null, falls to fillotherList.
            if (vReportDpperformenceParamSC.coption == "Accounts Closed" || vReportDpperformenceParamSC.coption=="Accounts Opened" || vReportDpperformenceParamSC.coption == "Accounts Opened and Active")
            {
                vReportDpperformancezoomList = fillOPENCLOSEZoomList(mDataTable1);

                mlistcontainer.Add(vReportDpperformancezoomList);
            }
            else
            {
                // Every other option is treated as a transaction drill-down with ISIN,
                // debit/credit and quantity columns.
                vReportDpperformancezoomList1 = fillotherList(mDataTable1);
                mlistcontainer.Add(vReportDpperformancezoomList1);
            }
            
            // The empty test follows the mapping, so both mappers have already read
            // mDataTable1.Rows by this point and need a table object.
            if (mDataTable1 == null || mDataTable1.Rows.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
            }

            response = BLLCompressor.Serialize(ref mlistcontainer);
            return response;
        }
        #endregion

        #region FillList

        /// <summary>
        /// This function returns ReportDpperformenceList
        /// </summary>
        private List<ReportDpperformanceOPENCLOSEZoomSC> fillOPENCLOSEZoomList(DataTable mDataTable)
        {
            List<ReportDpperformanceOPENCLOSEZoomSC> mlist = null;
            // Empty table returns null, so the container receives null for that branch.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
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
            }
            return mlist;
        }

        /// <summary>
        /// This function returns ReportDpperformenceList
        /// </summary>
        private List<ReportDpperformanceALLZoomSC> fillotherList(DataTable mDataTable)
        {
            List<ReportDpperformanceALLZoomSC> mlist = null;
            // Same empty rule; quantity and serial number are read as doubles.
            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                mlist = (from dr in mDataTable.Rows.Cast<DataRow>()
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
            }
            return mlist;
        }
        #endregion
    }
}
