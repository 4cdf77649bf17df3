/*
 * Builds the AMC history report for the current user. GeneratedAMCReport passes the criteria to
 * AMCHistoryReportDAL, which is created with the user given to the constructor. FillAMCDetails
 * then turns each returned row into an AMCHistoryReportSC, and the list goes back inside a
 * ListContainer as the ServiceResponse from BLLCompressor.Serialize.
 */
using Model.Authentication;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Model;
using Model.InspectionReports;

namespace BLL.InspectionReports
{
    public sealed class AMCHistoryReportBLL
    {
        /// <summary>
        /// User handed to the DAL object built in GeneratedAMCReport.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public AMCHistoryReportBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GeneratedAMCReport(AMCHistoryReportSC vAMCHistoryReportSC)
        {
            List<AMCHistoryReportSC> vList = null;
            BelmeRa.DAL.InspectionReports.AMCHistoryReportDAL vBLL = new BelmeRa.DAL.InspectionReports.AMCHistoryReportDAL(this.CurrUserObj);
            ServiceResponse vServiceResponse = null;
            DataTable vDataTable = null;
            ListContainer vListContainer = new ListContainer();

            vDataTable = vBLL.GeneratedAMCReport(vAMCHistoryReportSC);
            // A null or row-less table is reported through DALException.SendMessage with a fixed
            // text before any mapping is tried.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found For these criteria");

            vList = FillAMCDetails(vDataTable);
            // The response carries a one-element container whose single entry is the whole list.
            vListContainer.Add(vList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        private List<AMCHistoryReportSC> FillAMCDetails(DataTable mDataTable)
        {
            List<AMCHistoryReportSC> vList = null;
            // No rows gives null, not an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;

            // One object per DataRow, in table order. Each column name passed to BLLConverter must
            // match a column produced by the DAL query.
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new AMCHistoryReportSC()
                     {
                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                         CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                         NAMCCHG = BLLConverter.GetDouble(dr, "NAMCCHG"),
                         NADDAMC = BLLConverter.GetDouble(dr, "NADDAMC"),
                         CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                         CCUSTSTATUS = BLLConverter.GetString(dr, "CCUSTSTATUS"),
                         CCUSTSUBSTASTUS = BLLConverter.GetString(dr, "CCUSTSUBSTASTUS"),
                     }).ToList();
            return vList;
        }
    }
}
