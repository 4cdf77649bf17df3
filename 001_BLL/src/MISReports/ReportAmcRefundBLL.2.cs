/*
 * Builds the AMC refund register for the current user. GetDataReportAmcRefund passes the caller's
 * parameters unchanged to ReportAmcRefundDAL, maps the returned table through fillList into
 * ReportAmcRefundSC rows, and adds that list to a ListContainer. The container is serialized only
 * when the table has rows; otherwise the no-data message is sent and the response variable stays
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Masters;


namespace BLL.MISReports
{
    /// <summary>
    /// Unlike the other register classes, this one does not stamp branch, financial year or user
    /// name onto the parameter object; the user reaches the query only through the DAL constructor.
    /// </summary>
    public sealed class ReportAmcRefundBLL
    {
        #region Private Properties

        /// <summary>
        /// Property to keep CurrUserObj Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">User Object</param>
        public ReportAmcRefundBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        } 

        #endregion

        #region Public method to get data for AMC Refund Register

        /// <summary>
        /// This function builds Data for AMC Refund Register
        /// </summary>
        /// <param name="vReportAmcRefundParamSC">Parameter Object</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDataReportAmcRefund(ReportAmcRefundParamSC vReportAmcRefundParamSC)
        {
            // This stays null unless the non-empty branch below serializes the container.
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            List<ReportAmcRefundSC> mReportAmcRefundSC = null;
            DataTable mAmcRefundTable = null;

            DAL.MISReport.ReportAmcRefundDAL mAmcRefundDAL = new DAL.MISReport.ReportAmcRefundDAL(CurrUserObj);
            mAmcRefundTable = mAmcRefundDAL.GetDataReportAmcRefund(vReportAmcRefundParamSC);			

            // Mapping runs before the empty check, which works because fillList returns null for
            // both a null table and an empty one, so a null entry may be added to the container.
            mReportAmcRefundSC = fillList(mAmcRefundTable);
            mListContainer.Add(mReportAmcRefundSC);

            // An empty or null table triggers the no-data message and serialization is skipped;
            // any rows lead to serialization and a non-null response.
            if (mAmcRefundTable == null || mAmcRefundTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            else mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        #endregion

        #region Private method to create List SC

        /// <summary>
        /// Method to create an AMC Refund SC list
        /// </summary>
        /// <param name="mDataTable">datatable</param>
        /// <returns>List </returns>
        private List<ReportAmcRefundSC> fillList(DataTable mDataTable)
        {
            // Returns null for a null or empty table, and otherwise one ReportAmcRefundSC per row
            // in table order.
            List<ReportAmcRefundSC> mReportAmcRefundSC = null;
            if (mDataTable == null || mDataTable.Rows.Count == 0) return null;


            // The AMC amount and refund use the nullable double getter, while the closing, AMC and
            // transaction dates use the non-nullable date getter, and the firm, fee code, bill
            // number and period are read as Int32.
            mReportAmcRefundSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                  select new ReportAmcRefundSC
                                  {
                                      CCLIENTBOID=BLLConverter.GetString(dr,"CCLIENTBOID"),
                                      CCLIENTNAME=BLLConverter.GetString(dr,"CCLIENTNAME"),
                                      cldclientcode=BLLConverter.GetString(dr, "cldclientcode"),
                                      CFEESMAINCODE=BLLConverter.GetString(dr,"CFEESMAINCODE"),
                                      CSTATUS=BLLConverter.GetString(dr,"CSTATUS"),
                                      DACCOUNTCLOSINGDATE=BLLConverter.GetDateTime(dr, "DACCOUNTCLOSINGDATE"),
                                      DAMCDATE=BLLConverter.GetDateTime(dr,"DAMCDATE"),
                                      DTRANSACTIONDATE=BLLConverter.GetDateTime(dr,"DTRANSACTIONDATE"),
                                      NFIRMNUMBER=BLLConverter.GetInt32(dr,"NFIRMNUMBER"),
                                      NFEESCODE=BLLConverter.GetInt32(dr,"NFEESCODE"),
                                      NBILLNUMBER=BLLConverter.GetInt32(dr,"NBILLNUMBER"),
                                      NAMCAMT=BLLConverter.GetNullableDouble(dr,"NAMCAMT"),
                                      NAMCPERIOD=BLLConverter.GetInt32(dr,"NAMCPERIOD"),
                                      NAMCREFUND=BLLConverter.GetNullableDouble(dr,"NAMCREFUND")
                                  }).ToList<ReportAmcRefundSC>();

            return mReportAmcRefundSC;
        } 

        #endregion
    }
}
