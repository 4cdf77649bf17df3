/*
 * Loads net-worth figures through ReportNetworthDAL for the user passed to the constructor, maps
 * the single result row onto a ReportNetworthSC and returns it inside a ListContainer serialized
 * by BLLCompressor. The row is mapped before the no-data check, so an empty table puts a null
 * entry into the container and the no-data message is sent afterwards.
 */
using System;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    public sealed class ReportNetworthBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ReportNetworthBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataForNetworth(ReportNetworthParamSC vReportNetworthParamSC)
        {
            ServiceResponse oServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = null;

            DAL.MISReport.ReportNetworthDAL oReportNetworthDAL =
               new DAL.MISReport.ReportNetworthDAL(CurrUserObj);
            ReportNetworthSC oReportPledgeSC = null;
            mDataTable = oReportNetworthDAL.GetDataForNetworth(vReportNetworthParamSC);
            oReportPledgeSC = fillList(mDataTable, vReportNetworthParamSC);
            mListContainer.Add(oReportPledgeSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return oServiceResponse;
        }

        /// <summary>
        /// Returns null for a zero-row table, and the caller adds that null to its container as is.
        /// </summary>
        private ReportNetworthSC fillList(DataTable mDataTable, ReportNetworthParamSC vReportNetworthParamSC)
        {
            ReportNetworthSC mList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // Single() requires exactly one row, so a table with two or more rows throws
            // InvalidOperationException instead of picking one.
            mList = (from DataRow dr in mDataTable.Rows
                     select new ReportNetworthSC()
                     {
                         // Only the two percentage columns are rounded, to two decimals (12.3456
                         // becomes 12.35); the value columns pass through unchanged.
                         NCLEARMEMBERVAL = BLLConverter.GetDouble(dr, "NCLEARMEMBERVAL"),
                         NPROMOTERVAL = BLLConverter.GetDouble(dr, "NPROMOTERVAL"),
                         NBANKVAL = BLLConverter.GetDouble(dr, "NBANKVAL"),
                         NALLVAL = BLLConverter.GetDouble(dr, "NALLVAL"),
                         NHOLDPERCENTAGE = Math.Round(BLLConverter.GetDouble(dr, "NHOLDPERCENTAGE"),2),
                         NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"),
                         NPERHOLDTONETWORTH = Math.Round(BLLConverter.GetDouble(dr, "NPERHOLDTONETWORTH"),2),

                     }).Single();
            return mList;
        }

    }
}
