/*
 * Produces the net-worth holding report. GetDataForNetworth fetches rows through ReportNetworthDAL
 * for the calling user and maps them into a single ReportNetworthSC. The two percentages are
 * rounded to 2 decimals, and the object is returned compressed in a ListContainer.
 */
using System;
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
using Model.MISReports;
using DAL.Master;

namespace BLL.MISReports
{
    public sealed class ReportNetworthBLL
    {

        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public ReportNetworthBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        /// <summary>
        /// The result is one summary object, not a list, so the container holds either that object
        /// or null.
        /// </summary>
        public ServiceResponse GetDataForNetworth(ReportNetworthParamSC vReportNetworthParamSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer lst = new ListContainer();
            DataTable mDataTable = null;
            ReportNetworthDAL vReportNetworthDAL = new ReportNetworthDAL(CurrUserObj);
            ReportNetworthSC mReportNetworthSC = null;
            mDataTable = vReportNetworthDAL.GetDataForNetworth(vReportNetworthParamSC);
            mReportNetworthSC = fillList(mDataTable, vReportNetworthParamSC);
                                   
            lst.Add(mReportNetworthSC);
                // The empty check comes after mapping, so when no rows come back the container
                // already holds null from fillList.
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
            mServiceResponse = BLLCompressor.Serialize(ref lst);
           
            return mServiceResponse;
            }

        
        /// <summary>
        /// Turns the result table into one ReportNetworthSC. With no rows it returns null. Single
        /// requires exactly one row, so a table with two or more rows makes LINQ throw
        /// InvalidOperationException. The parameter object is accepted but not read.
        /// </summary>
        private ReportNetworthSC fillList(DataTable mDataTable, ReportNetworthParamSC vReportNetworthParamSC)
        {            
            ReportNetworthSC ReportNetworthSC = null;

            if (mDataTable.Rows.Count == 0) return null;
            ReportNetworthSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new ReportNetworthSC
                                    {
                                        NCLEARMEMBERVAL = BLLConverter.GetDouble(dr, "NCLEARMEMBERVAL"),
                                        NPROMOTERVAL = BLLConverter.GetDouble(dr, "NPROMOTERVAL"),
                                        NBANKVAL = BLLConverter.GetDouble(dr, "NBANKVAL"),
                                        NALLVAL = BLLConverter.GetDouble(dr, "NALLVAL"),
                                        NHOLDPERCENTAGE = Math.Round(BLLConverter.GetDouble(dr, "NHOLDPERCENTAGE"), 2),
                                        NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"),
                                        NPERHOLDTONETWORTH = Math.Round(BLLConverter.GetDouble(dr, "NPERHOLDTONETWORTH"), 2)
                                    }).Single();

            return ReportNetworthSC;
        }
    }
}
