/*
 * Builds the AMC history report: the DAL returns a DataTable for the given criteria, each row is
 * mapped to an AMCHistoryReportSC, and the resulting list is wrapped in a ListContainer and
 * serialized by BLLCompressor into a ServiceResponse. The user passed to the constructor is handed
 * on to the DAL for the query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model;
using DAL;
using BelmeRa.DAL.InspectionReports;

namespace BLL.InspectionReports
{
    public sealed class AMCHistoryReportBLL
    {
        /// <summary>
        /// Kept from construction and passed to each AMCHistoryReportDAL this class creates.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public AMCHistoryReportBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GeneratedAMCReport(AMCHistoryReportSC vAMCHistoryReportSC)
        {
            List<AMCHistoryReportSC> mAMCReaportSC = null;
            AMCHistoryReportDAL mAMCReaportDAL = new AMCHistoryReportDAL(CurrUserObj);
            ServiceResponse mServiceResponse = null;
            DataTable mDataTable = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            mDataTable = mAMCReaportDAL.GeneratedAMCReport(vAMCHistoryReportSC);
            // A null or empty table is reported through DALException.SendMessage with a no-data
            // message before any mapping is attempted.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found For these criteria");
            mAMCReaportSC = FillAMCDetails(mDataTable);
            mListContainer.Add(mAMCReaportSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        private List<AMCHistoryReportSC> FillAMCDetails(DataTable mDataTable)
        {
            List<AMCHistoryReportSC> mDPTransactionReportSC = null;
            // Returns null rather than an empty list when the table has no rows.
            if (mDataTable.Rows.Count == 0) return null;
            // Each DataRow becomes one report entry. Values are read by column name through
            // BLLConverter, with the two charge columns as doubles and the bill date as a
            // DateTime.
            mDPTransactionReportSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new AMCHistoryReportSC
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                NAMCCHG = BLLConverter.GetDouble(dr, "NAMCCHG"),
                NADDAMC = BLLConverter.GetDouble(dr, "NADDAMC"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                CCUSTSTATUS = BLLConverter.GetString(dr, "CCUSTSTATUS"),
                CCUSTSUBSTASTUS = BLLConverter.GetString(dr, "CCUSTSUBSTASTUS")

            }).ToList();
            return mDPTransactionReportSC;
        }
    }
}
