/*
 * Builds the income report from a DataTable that the DAL returns for the given criteria.
 * FillDpIncomeList maps each row to a DpIncomeReportSC, and the list is added to a ListContainer
 * before the row count is checked. A compressed ServiceResponse is built only when the table has
 * rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BLL;
using Model;
using Model.Authentication;
using Model.MISReports;
using DAL;

namespace BLL.MISReports
{
    public sealed class DpIncomeReportBLL
    {
        #region "Private Member Variable"

        /// <summary>
        /// User context set once in the constructor and passed to every DAL object this class
        /// creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region "Constructor"
        public DpIncomeReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region "Public Methods"

        public ServiceResponse GetDpIncomeReport(DpIncomeReportSC vDpIncomeReportSC)
        {
            ServiceResponse DpIncomeReportResponse = null;
            ListContainer DpIncomeReportListContainer = new ListContainer();
            List<Model.MISReports.DpIncomeReportSC> DPIncomeReportResult = null;
            DataTable DpIncomeReportdataTable = null;

            BelmeRa.DAL.MISReport.DpIncomeReportDAL DpIncomeReportDALObj = new BelmeRa.DAL.MISReport.DpIncomeReportDAL(CurrUserObj);
            // The DAL object is created per call with the stored user context and is not kept
            // between calls.
            DpIncomeReportdataTable = DpIncomeReportDALObj.GetDataForDpIncome(vDpIncomeReportSC);

            DPIncomeReportResult = FillDpIncomeList(DpIncomeReportdataTable);
            DpIncomeReportListContainer.Add(DPIncomeReportResult);

            // With no rows, the no-data message is sent and DpIncomeReportResponse is never
            // assigned, so it stays null. With rows, the whole container goes through
            // BLLCompressor.
            if (DpIncomeReportdataTable == null || DpIncomeReportdataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            else
                DpIncomeReportResponse = BLLCompressor.Serialize<ListContainer>(ref DpIncomeReportListContainer);
            return DpIncomeReportResponse;
        }

        #endregion

        #region "Private Method"

        private List<Model.MISReports.DpIncomeReportSC> FillDpIncomeList(DataTable mDataTable)
        {

            List<Model.MISReports.DpIncomeReportSC> vDpReportList = null;


            // An empty table gives null rather than an empty list, so the container then holds
            // null.
            if (mDataTable.Rows.Count == 0)
                return null;
             // Some quoted column names differ from the property names; for example, NTOTALSLIP is
             // read from NTOTSLIP. The quoted names must match the DAL's result columns. ToList
             // runs the projection at once.
             vDpReportList = mDataTable.Rows.Cast<DataRow>().Select
                                    (dr => new Model.MISReports.DpIncomeReportSC()
                                    {
                                        CTYPE = BLLConverter.GetString(dr, "CTYPE"),
                                        NVAL = BLLConverter.GetDouble(dr, "NVAL"),
                                        NCOUNT = BLLConverter.GetDouble(dr, "NCOUNT"),
                                        NTOTALSLIP = BLLConverter.GetDouble(dr, "NTOTSLIP"),
                                        NBILLAMT = BLLConverter.GetDouble(dr, "NBILLAMT"),

                                    }).ToList<Model.MISReports.DpIncomeReportSC>();
            return vDpReportList;
        }
        #endregion
    }
}
