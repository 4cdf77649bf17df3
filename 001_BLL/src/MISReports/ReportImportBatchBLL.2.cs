/*
 * Produces the import batch report. ReportImportBatchDAL is queried under the user given at
 * construction, and the empty-result message is sent before mapping. Each row then becomes a
 * ReportImportBatchSC, and the list is serialized inside a ListContainer through BLLCompressor.
 */
using System;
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
    public sealed class ReportImportBatchBLL
    {
        #region Public Methods 

        #region Constructor Region


        /// <summary>
        /// User supplied at construction and handed to the DAL on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportImportBatchBLL(UserSC vCurrUserObject)
        {
            this.CurrUserObj = vCurrUserObject;
        }
        #endregion

        public ServiceResponse GetDataForImportBatchReport(ReportImportBatchParamSC vReportImportBatchParamSC)
        {
            ListContainer vListContainer = new ListContainer();
            ReportImportBatchDAL mReportImportBatchDAL = new ReportImportBatchDAL(this.CurrUserObj);
            DataTable mDataTable = mReportImportBatchDAL.GetDataForImportBatch(vReportImportBatchParamSC);
            // This check runs before mapping. FillImportBatchDetails has no row check of its own,
            // so a zero-row table becomes an empty list here rather than the null the other report
            // mappers in this namespace return.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            List<ReportImportBatchSC> mReportImportBatchlst = FillImportBatchDetails(mDataTable);

            vListContainer.Add(mReportImportBatchlst);
                       
            return BLLCompressor.Serialize(ref vListContainer);
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Convert datatable into list.
        /// Import Batch report
        /// //return : List<ReportImportBatchSC>
        /// //input  : DataTable
        /// </summary>
        private List<ReportImportBatchSC> FillImportBatchDetails(DataTable vDataTable)
        {
            List<ReportImportBatchSC> mReportIMPEXPRecordsSClst = null;

            // Reads Rows directly, so the table passed in must not be null. NDPID is read as
            // Int64, while batch number and instruction count are Int32, and all eight columns use
            // non-nullable readers.
            mReportIMPEXPRecordsSClst = (from dr in vDataTable.Rows.Cast<DataRow>()
                                         select new ReportImportBatchSC()
                                         {
                                             NDPID = BLLConverter.GetInt64(dr, "NDPID"),

                                             DIMPORTDATE = BLLConverter.GetDateTime(dr, "DIMPORTDATE"),

                                             CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),

                                             NIMPBATCHNO = BLLConverter.GetInt32(dr, "NIMPBATCHNO"),

                                             NNOOFINSTRUCTIONS = BLLConverter.GetInt32(dr, "NNOOFINSTRUCTIONS"),

                                             CBATCHTYPE = BLLConverter.GetString(dr, "CBATCHTYPE"),

                                             CBATCHSTATUS = BLLConverter.GetString(dr, "CBATCHSTATUS"),

                                             CIMPORTFORMAT = BLLConverter.GetString(dr, "CIMPORTFORMAT")

                                         }).ToList();

            return mReportIMPEXPRecordsSClst;
            
            
        }
        #endregion
    }
}
