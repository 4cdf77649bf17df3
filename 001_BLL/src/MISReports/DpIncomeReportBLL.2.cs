/*
 * Fetches DP income figures through DpIncomeReportDAL, maps each row into DpIncomeReportSC with
 * FillDpIncomeList, and serializes the list in a ListContainer when rows came back.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
using DAL;
using System.Text;
using System.Data.Common;
using System.ServiceModel;
using System.Xml.Serialization;
using BelmeRa.DAL.MISReport;

namespace BLL.MISReports
{
    public sealed class DpIncomeReportBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj
        { get; set; }

        public DpIncomeReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDpIncomeReport(DpIncomeReportSC vDpIncomeReportSC)
        {
            ServiceResponse vResponse = null;
            ListContainer mResultContainer = new ListContainer();
            List<DpIncomeReportSC> mListBO = null;
            DataTable mBoMaster = null;

            DpIncomeReportDAL mObjSlipReport = new DpIncomeReportDAL(CurrUserObj);
            mBoMaster = mObjSlipReport.GetDataForDpIncome(vDpIncomeReportSC);
            // Mapping runs before the empty check, and only the else branch serializes, so the
            // no-data path returns null unless the message call leaves the method.
            mListBO = FillDpIncomeList(mBoMaster);
            mResultContainer.Add(mListBO);
            if (mBoMaster == null || mBoMaster.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            else
            {
                vResponse = BLLCompressor.Serialize(ref mResultContainer);
            }
            return vResponse;
        }
        /// <summary>
        /// Returns null for an empty table, otherwise one DpIncomeReportSC per row in table order.
        /// </summary>
        private List<DpIncomeReportSC> FillDpIncomeList(DataTable mDataTable)
        {

            List<DpIncomeReportSC> mListResult = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            mListResult = (from DataRow dr in mDataTable.Rows
                           select new DpIncomeReportSC
                           {
                               // CTYPE is read from CFEESDESCRIPTION and NTOTALSLIP from NTOTSLIP,
                               // so these two properties do not match their column names; the
                               // other four map to same-named columns.
                               CTYPE = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                               NVAL = BLLConverter.GetDouble(dr, "NVAL"),
                               NCOUNT = BLLConverter.GetDouble(dr, "NCOUNT"),
                               NTOTALSLIP = BLLConverter.GetDouble(dr, "NTOTSLIP"),
                               NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),
                               ntransactions = BLLConverter.GetDouble(dr, "ntransactions")
                           }
                 ).ToList();

            return mListResult;
        }
    }
}
