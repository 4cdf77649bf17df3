/*
 * Produces the FIU transaction report by passing the criteria object to ReportFIUTransactionDAL,
 * which returns a DataTable. Each row of that table is mapped into an RptFIUTransactionSC, and the
 * resulting list is placed in a ListContainer and serialized by BLLCompressor into the
 * ServiceResponse. When the table is null or empty, the method reports "No Data Found For these
 * criteria" through DALException.SendMessage before any mapping.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using BelmeRa.Model.Authentication;
using BelmeRa.DAL;
using BelmeRa.DAL.InspectionReports;

namespace BLL.InspectionReports
{
    public sealed class ReportFIUTransactionBLL
    {
        /// <summary>
        /// Current user from the constructor, passed to the DAL constructor on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ReportFIUTransactionBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDataReportFIUTransaction(RptFIUTransactionSC vRptFIUTransactionSC)
        {
            List<RptFIUTransactionSC> mrptFIUTransactionSCList = null;
            ReportFIUTransactionDAL mReportFIUTransactionDAL = null;
            ListContainer hListContainer = new ListContainer();
            ServiceResponse hServiceResponse = null;
            DataTable mDataTable = null;
            mReportFIUTransactionDAL = new ReportFIUTransactionDAL(CurrUserObj);
            mDataTable = (mReportFIUTransactionDAL.GetDataReportFIUTransaction(vRptFIUTransactionSC));
            // A null table and a table with zero rows both lead to the message. The null test
            // comes first, so Rows is never read on a null reference.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data Found For these criteria");
            // Mapping happens only after the empty check, so FillReportFIUList's own zero-row null
            // return is reached here only if the message call returns.
            mrptFIUTransactionSCList = FillReportFIUList(mDataTable);
            // The whole list goes in through Add, whereas the other report classes here fill their
            // containers with AddCollection.
            hListContainer.Add(mrptFIUTransactionSCList);
            hServiceResponse = BLLCompressor.Serialize<ListContainer>(ref hListContainer);
            return hServiceResponse;
        }

        /// <summary>
        /// Maps rows by column name through BLLConverter, with one typed getter per property. Firm
        /// number and age use Int32; quantity, rate and transaction value use Double; transaction
        /// date and date of birth use DateTime; the rest use strings.
        /// </summary>
        private List<RptFIUTransactionSC> FillReportFIUList(DataTable mDataTable)
        {
            List<RptFIUTransactionSC> mRptFIUTransactionSCList = null;
            // Zero rows give null, not an empty list, so any caller must handle null.
            if (mDataTable.Rows.Count == 0)
                return null;
            mRptFIUTransactionSCList = (from DataRow dr in mDataTable.Rows
                                        select new RptFIUTransactionSC
                                        {
                                            // Each column string must match a column of the table
                                            // the DAL returns. The lower-case names such as
                                            // cldclientcode and citpannumber are passed exactly as
                                            // written here, so a rename on either side must be
                                            // made on both.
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
                                            CAICODE = BLLConverter.GetString(dr, "CAICODE"),
                                            ccustomeroccupation = BLLConverter.GetString(dr, "ccustomeroccupation"),
                                            ccategory = BLLConverter.GetString(dr, "ccategory"),
                                            ccategorydesc = BLLConverter.GetString(dr, "ccategorydesc")
   }).ToList();

            return mRptFIUTransactionSCList;
        }
    }
}
