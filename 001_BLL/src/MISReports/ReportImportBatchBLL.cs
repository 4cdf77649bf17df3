/*
 * Produces the import batch report. GetDataForImportBatchReport fetches batch rows through
 * ReportImportBatchDAL for the calling user and maps each row into a ReportImportBatchSC. It then
 * returns the list inside a compressed ListContainer.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.AccountsManagement;
using DAL.ClientManagement;
using DAL.SecurityManagement;
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Master;
using Model.PaginateParams;
using Gen = General;
using Model.Reports;
using DAL.MISReport;
using DAL.Master;
using Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportImportBatchBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        public ReportImportBatchBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

    
        /// <summary>
        /// Runs the empty-result check before mapping. Because FillImportBatchDetails has no empty
        /// guard, a table with no rows is sent back as an empty list, not as null.
        /// </summary>
        public ServiceResponse GetDataForImportBatchReport(ReportImportBatchParamSC vReportImportBatchParamSC)
        {
            ListContainer lst = new ListContainer();
            ReportImportBatchDAL vReportImportBatchDAL = new ReportImportBatchDAL(CurrUserObj);

            DataTable mDataTable = vReportImportBatchDAL.GetDataForImportBatch(vReportImportBatchParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            List<ReportImportBatchSC> mReportImportBatchSC = FillImportBatchDetails(mDataTable);
         
                lst.Add(mReportImportBatchSC);
         
            return BLLCompressor.Serialize(ref lst);
            }

        
        /// <summary>
        /// Maps every row to one ReportImportBatchSC in table order, converting the numeric columns
        /// to int and the import date to DateTime. When there are no rows, ToList yields an empty
        /// list.
        /// </summary>
        private List<ReportImportBatchSC> FillImportBatchDetails(DataTable vDataTable)
        {
            
            List<ReportImportBatchSC> mReportImportBatchSC = null;

            mReportImportBatchSC = (from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new ReportImportBatchSC
                                    {
                                        NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                                        DIMPORTDATE = BLLConverter.GetDateTime(dr, "DIMPORTDATE"),
                                        CFILETYPE = BLLConverter.GetString(dr, "CFILETYPE"),
                                        NIMPBATCHNO = BLLConverter.GetInt32(dr, "NIMPBATCHNO"),
                                        NNOOFINSTRUCTIONS = BLLConverter.GetInt32(dr, "NNOOFINSTRUCTIONS"),
                                        CBATCHTYPE = BLLConverter.GetString(dr, "CBATCHTYPE"),
                                        CBATCHSTATUS = BLLConverter.GetString(dr, "CBATCHSTATUS"),
                                        CIMPORTFORMAT = BLLConverter.GetString(dr, "CIMPORTFORMAT"),

                                    }).ToList();
            return mReportImportBatchSC;
        }

       
    }
}
