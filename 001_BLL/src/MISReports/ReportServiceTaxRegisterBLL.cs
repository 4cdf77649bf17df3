/*
 * Produces the service tax register for the current user as either a per-bill detail list or a
 * summary list, depending on CHKDETAIL. One DAL call returns a DataSet, and only the table for the
 * chosen mode is checked for rows and mapped. Both modes fill the same ReportServiceTaxSC type;
 * the summary leaves the client and bill fields at their defaults. The chosen list is the only
 * item placed in the container before BLLCompressor.Serialize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using Model.Authentication;
using Model.Common;
using Model.MISReports;
using Model.Reports;
using DAL;
using DAL.MISReport;


namespace BLL.MISReports
{
    /// <summary>
    /// ReportServiceTaxRegisterBLL. Class for BLL for ReportServiceTaxRegister.
    /// </summary>
    public sealed class ReportServiceTaxRegisterBLL
    {
         /// <summary>
        /// Local variable for storing the CurrUserObj
        /// </summary>
        private UserSC CurrUserObj { get; set; }

         /// <summary>
        /// Default constructor.
        /// </summary>
        public ReportServiceTaxRegisterBLL(UserSC vCurrUserObj)
        {
            // The user is passed on to the ReportServiceTaxRegisterDAL created for each request.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This methods gets the data for ServiceTaxRegister .
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetDataForServiceTax(ReportServiceTaxParamSC vReportServiceTaxParamSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportServiceTaxSC> mReportServiceTaxScList = null;
            List<ReportServiceTaxSC> mReportServiceTaxSummaryScList = null;
            DataSet mDatatable = null;
            ReportServiceTaxRegisterDAL mReportServiceTaxRegisterDAL = new ReportServiceTaxRegisterDAL(CurrUserObj);
            // The DataSet is expected to hold both TblServiceMainTax and TblServiceSummaryTax,
            // though only one is read per call.
            mDatatable = mReportServiceTaxRegisterDAL.GetDataForServiceTax(vReportServiceTaxParamSC);

                 // With CHKDETAIL true the per-bill table is used; with it false only the summary
                 // table is read, so an empty detail table does not raise a message in summary
                 // mode.
                 if(vReportServiceTaxParamSC.CHKDETAIL)
                 {
                     // The check uses only the table for the chosen mode.
                     if (mDatatable.Tables["TblServiceMainTax"].Rows.Count.Equals(0))
                        DALException.SendMessage("No Data found for this criteria.");
                     mReportServiceTaxScList = fillListDetail(mDatatable.Tables["TblServiceMainTax"]);
                     mListContainer.Add(mReportServiceTaxScList);                  
                 }
                 else
                 {
                     // Summary mode checks only the summary table; rows in the detail table do not
                     // prevent the message.
                     if (mDatatable.Tables["TblServiceSummaryTax"].Rows.Count.Equals(0))
                         DALException.SendMessage("No Data found for this criteria.");
                     mReportServiceTaxSummaryScList = fillListSummary(mDatatable.Tables["TblServiceSummaryTax"]);
                     mListContainer.Add(mReportServiceTaxSummaryScList);                
                 }
                 // The container holds exactly one list, detail or summary, and both are of type
                 // List<ReportServiceTaxSC>.
                 vServiceResponse = BLLCompressor.Serialize(ref mListContainer);                 
                return vServiceResponse;         
        }

        /// <summary>
        /// Converts the data table to List
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        private List<ReportServiceTaxSC> fillListDetail(DataTable mDataTable)
        {
            // Returns null for a table with no rows. GetDataForServiceTax checks the row count
            // itself before calling this.
            List<ReportServiceTaxSC> mReportServiceTaxScList = null;
            if (mDataTable.Rows.Count.Equals(0))
                return null;
            else
                mReportServiceTaxScList = (from DataRow dr in mDataTable.Rows
                                           select new ReportServiceTaxSC
                {
                    CCLIENTCODE = BLLConverter.GetString(dr, "CCLIENTCODE"),
                    DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                    DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                    NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                    NBILLAMTWITHOUTSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHOUTSERVICETAX"),
                    NBILLAMTWITHSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHSERVICETAX"),
                    NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                    NSERVICETAX = BLLConverter.GetNullableDouble(dr, "NSERVICETAX"),
                    NSERVICETAXII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXII"),
                    NSERVICETAXIII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIII"),
                    NSERVICETAXIV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIV"),
                    NSERVICETAXV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXV"),
                    CCLIENTBONAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                    CCLIENTSERVICESTATE = BLLConverter.GetString(dr, "CCLIENTSERVICESTATE"),
                    NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty")
                }).ToList();
            return mReportServiceTaxScList;
        }

        /// <summary>
        /// Converts the data table to List
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <returns></returns>
        private List<ReportServiceTaxSC> fillListSummary(DataTable mDataTable)
        {
            // Returns null for a table with no rows, the same as fillListDetail.
            List<ReportServiceTaxSC> mReportServiceTaxScList = null;
            if (mDataTable.Rows.Count.Equals(0))
                return null;
            else
                mReportServiceTaxScList = (from DataRow dr in mDataTable.Rows
                                           select new ReportServiceTaxSC
                {                    
                    // The summary maps only the date range, DP id, bill amounts, the five service
                    // tax parts and stamp duty. Client code, names, states, bill number and bill
                    // date stay at their defaults on these records.
                    DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                    DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                    NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                    NBILLAMTWITHOUTSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHOUTSERVICETAX"),
                    NBILLAMTWITHSERVICETAX = BLLConverter.GetNullableDouble(dr, "NBILLAMTWITHSERVICETAX"),                   
                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                    NSERVICETAX = BLLConverter.GetNullableDouble(dr, "NSERVICETAX"),
                    NSERVICETAXII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXII"),
                    NSERVICETAXIII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIII"),
                    NSERVICETAXIV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIV"),
                    NSERVICETAXV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXV"),                
                    NSTAMPDUTY = BLLConverter.GetNullableDouble(dr, "nstampduty")
                }).ToList();
            return mReportServiceTaxScList;
        }               
    }
}
