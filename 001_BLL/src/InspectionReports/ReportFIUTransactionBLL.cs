/*
 * Produces the FIU transaction report. GetDataReportFIUTransaction builds a
 * ReportFIUTransactionDAL for the user stored by the constructor and fetches a DataTable for the
 * supplied RptFIUTransactionSC criteria. FillReportFIUList converts every row into an
 * RptFIUTransactionSC, and the list is returned inside a ListContainer serialized by
 * BLLCompressor. The same type therefore serves as the filter on the way in and as a row on the
 * way out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Authentication;
using System.Data;
using Model;
using Model.InspectionReports;

namespace BLL.InspectionReports
{
    public sealed class ReportFIUTransactionBLL
    {
        /// <summary>
        /// User given to the DAL object built for each report request; set once in the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReportFIUTransactionBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDataReportFIUTransaction(RptFIUTransactionSC vRptFIUTransactionSC)
        {
            List<RptFIUTransactionSC> vList = null;
            BelmeRa.DAL.InspectionReports.ReportFIUTransactionDAL vBLL = null;
            ListContainer vListContainer = new ListContainer();
            ServiceResponse vServiceResponse = null;

            DataTable vDataTable = null;
            vBLL = new BelmeRa.DAL.InspectionReports.ReportFIUTransactionDAL(this.CurrUserObj);
            // The DAL receives the criteria object exactly as the caller sent it.
            vDataTable = vBLL.GetDataReportFIUTransaction(vRptFIUTransactionSC);

            // A null table or one without rows is reported through DALException.SendMessage with a
            // fixed text before any mapping is tried.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found For these criteria");
            vList = FillReportFIUList(vDataTable);
            // The response wraps a container whose single entry is the full transaction list.
            vListContainer.Add(vList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        private List<RptFIUTransactionSC> FillReportFIUList(DataTable mDataTable)
        {
            List<RptFIUTransactionSC> vList = null;
            // No rows gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;

            // Creates one RptFIUTransactionSC per DataRow, keeping the table's row order.
            vList = (from dr in mDataTable.Rows.Cast<DataRow>()
                     select new RptFIUTransactionSC()
                     {
                         // Counts and codes (firm number, age, NAICODE, occupation number) come
                         // through GetInt32, amounts through GetDouble, dates through GetDateTime,
                         // and the rest as strings. Every name must match a column the DAL
                         // returns. CCUSTOMEROCCUPATIONTYPE and ccustomeroccupationtype use names
                         // differing only in case, so which column each receives depends on how
                         // BLLConverter resolves names.
                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                         NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                         NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                         NTRANVALUE = BLLConverter.GetDouble(dr, "NTRANVALUE"),
                         CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                         CCDSLDESC = BLLConverter.GetString(dr, "CCDSLDESC"),
                         CDISREFNO = BLLConverter.GetString(dr, "CDISREFNO"),
                         CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                         CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                         CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                         CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                         CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                         CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                         CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                         CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                         CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                         CCUSTOMEROCCUPATIONTYPE = BLLConverter.GetString(dr, "CCUSTOMEROCCUPATIONTYPE"),
                         DDATEOFBIRTH = BLLConverter.GetDateTime(dr, "DDATEOFBIRTH"),
                         NAGENOW = BLLConverter.GetInt32(dr, "NAGENOW"),
                         cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                         citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                         NAICODE = BLLConverter.GetInt32(dr, "NAICODE"),
                         ncustomeroccupation = BLLConverter.GetInt32(dr, "ncustomeroccupation"),
                         ccustomeroccupationtype = BLLConverter.GetString(dr, "ccustomeroccupationtype"),
                         ccategory = BLLConverter.GetString(dr, "ccategory"),
                         ccategorydesc = BLLConverter.GetString(dr, "ccategorydesc")

                     }).ToList();

            // The list holds client, address, ISIN, transaction and category fields side by side
            // for each row.
            return vList;
        }
    }
}
