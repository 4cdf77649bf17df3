/*
 * Maps the DataSets returned by ReportGlobBillDAL into typed lists for a global bill report and
 * returns them compressed as a ServiceResponse. The lists cover client header records,
 * transactions, first-page bill lines, holdings, ledger, summary, stamp duty and notes.
 * GetGlobBillReportDataPrint drives the main path: it deserializes the criteria into a copy,
 * fetches the market date and runs the report query. For email output it then adds flat vw lists
 * side by side; for every other output it builds one GlobalBillMainSC per client and hangs each
 * child list under it through FillAllClientsDetails, matched by CCLIENTBOID. Amounts become text
 * with two decimals and a Cr, Dr or NIL suffix by sign, and getemail1 masks email text unless the
 * user's CISDISABLEMASK is "Y". The transaction running quantity relies on static fields that
 * FillReportALLTranscationSC resets and getNetBalance advances row by row, so those rows must be
 * mapped in order on one thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using BelmeRa.Model;
using DAL;
using DAL.Reports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace BLL.Reports
{
    /// <summary>
    /// Instances carry only the current user, while most mapping helpers are static and work only
    /// on the DataTable or DataSet handed to them. The exceptions are the running-quantity fields
    /// used by getNetBalance and GetQuantity.
    /// </summary>
    public sealed class ReportGlobBillBLL
    {
        /// <summary>
        /// These static fields hold state between calls: the running quantity and the key of
        /// the last row seen. The running quantity and the key are kept per thread.
        /// </summary>
        [ThreadStatic]
        private static double result = 0;
        /// <summary>
        /// GetQuantity writes this field: it is zeroed at the start of each debit row and then set
        /// to that row's quantity, unless the ISIN code is made of twelve X characters. Unlike
        /// result, it carries no ThreadStatic attribute, so it holds one value for the whole
        /// process.
        /// </summary>
        private static double resultdr = 0;
        /// <summary>
        /// GetQuantity sets this to the quantity of the latest credit row whose ISIN code is not
        /// the twelve-X value. Unlike resultdr it is not zeroed first, so a twelve-X credit row
        /// leaves the earlier value in place.
        /// </summary>
        private static double resultcr = 0;

        /// <summary>
        /// A ThreadStatic initializer runs only on the first thread that touches the class, so on
        /// other threads OldName starts as null and result as 0. FillReportALLTranscationSC sets
        /// both explicitly before its query, so each non-empty run starts from an empty key and a
        /// zero total either way.
        /// </summary>
        [ThreadStatic]
        static string OldName = string.Empty;

        /// <summary>
        /// User Object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportGlobBillBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">current user object</param>
        public ReportGlobBillBLL(UserSC vCurrUserObj)
        {
            // The user is kept for the life of the instance and handed to every ReportGlobBillDAL
            // this class creates, so all queries run with this user. Its CISDISABLEMASK flag is
            // also read when the bill records are built.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Gets the Bo Glob list.
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vUsername"></param>
        /// <param name="vFinancialyear"></param>
        /// <returns></returns>
        public ServiceResponse GetBoGlobSingle(int vFirmnumber, string vUsername, string vFinancialyear)
        {
            // This starts null and stays null when the query returns no rows, because
            // FillSelectedClientSC returns null for an empty table rather than an empty list.
            List<SelectedClientSC> rList = null;
            DataTable rBoGlobList = null;

            ReportGlobBillDAL mReportGlobBillDAL = new ReportGlobBillDAL(CurrUserObj);
            // The DAL filters by firm number, user name and financial year, and each returned row
            // is mapped to one SelectedClientSC.
            rBoGlobList = mReportGlobBillDAL.GetBoGlobSingle(vFirmnumber, vUsername, vFinancialyear);
            rList = FillSelectedClientSC(rBoGlobList);

            // With no rows the method returns null instead of a serialized empty list, so callers
            // must test the response for null before deserializing it.
            if (rList != null)
                return BLLCompressor.Serialize(ref rList);
            else
                return null;
        }

        /// <summary>
        /// for Check button in Digital Bill
        /// </summary>
        /// <param name="vGlobalBillSC"></param>
        /// <returns></returns>
        public List<ReportClientListSC> GetDigitalGlobalBillClientList(GlobalBillSC vGlobalBillSC)
        {
            // Both client bounds are cleared on the caller's own object, which is a reference
            // type, so the caller sees empty CFROMCLIENTID and CTOCLIENTID after this call.
            // GetDigitalGlobalBillReportData does not clear them, so its query runs with whatever
            // range the request holds.
            vGlobalBillSC.CFROMCLIENTID = string.Empty;
            vGlobalBillSC.CTOCLIENTID = string.Empty;

            // Only the first table of the returned DataSet is used, and it must hold the client,
            // address, email and PAN columns read by FillClientListForDigital.
            DataSet Ds = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReportforDigi(vGlobalBillSC);

            // The fill yields null for an empty table; otherwise it yields a list sorted by BOID
            // whose SrNo values follow the table's original row order.
            List<ReportClientListSC> rReportGlobalBillClientListSCs = FillClientListForDigital(Ds.Tables[0]);

            // Null and empty results are both passed to DALException.SendMessage with one message
            // text.
            if (rReportGlobalBillClientListSCs == null || rReportGlobalBillClientListSCs.Count == 0)
                DALException.SendMessage("No Data Found for this criteria");

            // Each entry carries the firm number, the To, CC and BCC email addresses and the PAN
            // as read from the table, with no masking applied.
            return rReportGlobalBillClientListSCs;
        }

        /// <summary>
        /// GetGlobal Bill Report Data New
        /// </summary>
        /// <param name="vGlobalBillSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDigitalGlobalBillReportData(ServiceRequest vGlobalBillSC)
        {
            // This stays null when the request is null, so a null request yields a null response
            // without any database call.
            ServiceResponse rServiceResponse = null;

            if (vGlobalBillSC != null)
            {
                // The request payload is decompressed into a GlobalBillSC. Its from and to client
                // ids reach the DAL unchanged, unlike in GetDigitalGlobalBillClientList.
                GlobalBillSC mGlobalBillSC = BLLCompressor.DeSerialize<GlobalBillSC>(vGlobalBillSC);

                DataSet Ds = new DataSet();
                // The empty DataSet created on the line above is replaced at once by the DAL
                // result of the same digital query that the client-list method uses.
                Ds = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReportforDigi(mGlobalBillSC); //ReportGlobalBill

                // As in the client-list method, table 0 maps to a BOID-sorted list, or to null
                // when it has no rows.
                List<ReportClientListSC> rReportGlobalBillClientListSCs = FillClientListForDigital(Ds.Tables[0]);

                // An empty result is reported through SendMessage before the container is built.
                if (rReportGlobalBillClientListSCs == null || rReportGlobalBillClientListSCs.Count == 0)
                    DALException.SendMessage("No Data Found for this criteria");

                ListContainer mListContainer = new ListContainer();

                // The list goes into the container without a key name, unlike the keyed entries
                // built in GetGlobBillReportDataPrint.
                mListContainer.Add(rReportGlobalBillClientListSCs);
                // Serialize takes the container by ref, and its result is the response handed back
                // to the caller.
                rServiceResponse = BLLCompressor.Serialize(ref mListContainer);

                return rServiceResponse;
            }

            return rServiceResponse;
        }


        /// <summary>
        /// Fills the client list.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private List<ReportClientListSC> FillClientList(DataTable vDataTable)
        {
            // A null table and an empty table both give null, so callers receive null rather than
            // an empty list when there is nothing to show.
            if (vDataTable == null)
                return null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // The query captures mRowIndex and increments it as each row is projected. ToList
            // enumerates the rows once in table order, so three rows get SrNo 1, 2 and 3.
            int mRowIndex = 1;

            // Each row becomes one ReportClientListSC whose ADDRESS BLLHelper.FormatAddress builds
            // from the three address lines, the city and the PIN code.
            List<ReportClientListSC> mstmtclientlistsummarymail = (from DataRow dr in vDataTable.Rows
                                                                   select new ReportClientListSC()
                                                                   {
                                                                       SrNo = mRowIndex++,
                                                                       BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                       CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                       BRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                                       ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                            BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                            BLLConverter.GetString(dr, "CCLIENTCITY"), BLLConverter.GetString(dr, "CCLIENTPINCODE"))
                                                                   }).ToList();

            // This list feeds the ClientList entry of the print report and carries no firm number,
            // email or PAN fields.
            return mstmtclientlistsummarymail;
        }

        /// <summary>
        /// Fills the client list for Digital.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private List<ReportClientListSC> FillClientListForDigital(DataTable vDataTable)
        {
            // As in FillClientList, null and empty tables both return null.
            if (vDataTable == null)
                return null;

            if (vDataTable.Rows.Count == 0)
                return null;

            // SrNo is numbered during projection, before the OrderBy below runs, so it follows the
            // table order and not the BOID order. For example, rows for BOIDs B then A come out as
            // A with SrNo 2 followed by B with SrNo 1.
            int mRowIndex = 1;

            // Besides the fields of FillClientList, each record carries the firm number, the To,
            // CC and BCC email addresses and the PAN, copied from the table without masking.
            List<ReportClientListSC> mstmtclientlistsummarymail = (from DataRow dr in vDataTable.Rows
                                                                   select new ReportClientListSC()
                                                                   {
                                                                       SrNo = mRowIndex++,
                                                                       BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                       CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                       BRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                                       ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                            BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                            BLLConverter.GetString(dr, "CCLIENTCITY"), BLLConverter.GetString(dr, "CCLIENTPINCODE")),
                                                                       NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                                       CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                                       CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                                       CEMAILADDRESS= BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                                       CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER")

                                                                   }).OrderBy(x => x.BOID).ToList();

            // The list is sorted ascending by BOID with the default string comparer used by
            // OrderBy.
            return mstmtclientlistsummarymail;
        }





        /// <summary>
        /// Gets the GST columns.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="vWindowType">Type of the v window.</param>
        /// <param name="vDataRow">The v data row.</param>
        /// <param name="vColumnName">Name of the v column.</param>
        /// <returns></returns>
        private static T GetGSTColumns<T>(WindowType vWindowType, DataRow vDataRow, string vColumnName)
        {
            // The columns are read only for the four GST window types. For any other window type
            // every call returns default(T), which is 0 for double and long and null for string,
            // so non-GST reports get zero tax and empty GST text even when the table has those
            // columns.
            if (vWindowType == WindowType.GlobalBill_GSTCGST ||
                vWindowType == WindowType.GlobalBill_GSTIGST ||
                vWindowType == WindowType.GlobalBill_GSTSGST || 
                vWindowType == WindowType.GlobalBill_GSTUGST)
            {
                // The type switch picks the BLLConverter reader that matches T. The (dynamic) cast
                // defers the conversion to T until run time, when the value's type already matches
                // T.
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.String:
                        return (dynamic)BLLConverter.GetString(vDataRow, vColumnName);

                    case TypeCode.Double:
                        return (dynamic)BLLConverter.GetDouble(vDataRow, vColumnName);

                    case TypeCode.Int64:
                        return (dynamic)BLLConverter.GetInt64(vDataRow, vColumnName);

                    // Any T other than string, double or Int64 falls through to default(T). For
                    // example, GetGSTColumns<int> returns 0 even on a GST window.
                    default:
                        break;
                }
            }

            // This is reached both for non-GST windows and for unsupported types.
            return default(T);
        }


        /// <summary>
        /// Fills the global bill main sc.
        /// </summary>
        /// <param name="vDataSet">The data set.</param>
        /// <param name="vFinancialYear">The financial year.</param>
        /// <param name="vDataTable">The data table.</param>
        /// <param name="vWindowType">Type of the v window.</param>
        /// <param name="vUsername"></param>
        /// <returns></returns>
        private static List<GlobalBillMainSC> FillGlobalBillMainSCTest(DataSet vDataSet, string vFinancialYear, DataTable vDataTable, WindowType vWindowType, string vUsername)
        {
            // Only the client-list table is checked for rows. Table 0 of vDataSet is joined
            // without a check, so an empty table 0 produces an empty list, not null.
            if (vDataTable.Rows.Count == 0)
                return null;

            // Balance texts follow one rule: a negative amount shows its absolute value with two
            // decimals and " Cr", exactly zero shows "NIL", and a positive amount shows " Dr". For
            // example, NPREVBAL -125.5 gives "125.50 Cr". COTHERBAL uses NOTHERBAL minus
            // NBILLTOTAMT, so other 300 and bill 120 show "180.00 Dr". CTOTAL passes that
            // difference plus the bill into GetTotal, so the bill cancels: previous 100, other
            // 300, bill 120 and paid 50 give "350.00 Dr", the same figure as TOTAL.
            List<GlobalBillMainSC> mglobalbillmainsc = null;

            // This is an inner join on CCLIENTBOID between the client list (a) and table 0 (b). A
            // client missing from table 0 gets no record, and a BOID that appears twice on either
            // side produces one record per matching pair. Field<string> returns null for DBNull,
            // and Enumerable.Join skips null keys, so such rows never pair.
            mglobalbillmainsc = (from a in vDataTable.AsEnumerable()
                                 join b in vDataSet.Tables[0].AsEnumerable()
                                on a.Field<string>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                                 select
                                new GlobalBillMainSC()
                                {
                                    // Every value below, INDEX included, is read from the table-0
                                    // row b; a only supplies the join key. The email, phone/fax
                                    // and PAN fields pass through masking helpers with vUsername
                                    // as the flag, while the matching ORIGINAL fields keep the raw
                                    // column text.
                                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(b, "CCLIENTBOID"))
                                    ,
                                    NFIRMNUMBER = BLLConverter.GetInt32(b, "NFIRMNUMBER"),

                                    CCLIENTBOID = BLLConverter.GetString(b, "CCLIENTBOID"),

                                    CCLIENTNAME = BLLConverter.GetString(b, "CCLIENTNAME"),

                                    CBRANCHNAME = BLLConverter.GetString(b, "CBRANCHNAME"),

                                    CBILLCLBOID = BLLConverter.GetString(b, "CBILLCLBOID"),

                                    NBILLFIRMNUMBER = BLLConverter.GetInt32(b, "NBILLFIRMNUMBER"),

                                    CDSTARTTRANSACTIONDATE = BLLConverter.GetString(b, "CDSTARTTRANSACTIONDATE"),

                                    CDENDTRANSACTIONDATE = BLLConverter.GetString(b, "CDENDTRANSACTIONDATE"),

                                    CHOLDCLBOID = BLLConverter.GetString(b, "CHOLDCLBOID"),

                                    NHOLDFIRMNUMBER = BLLConverter.GetInt32(b, "NHOLDFIRMNUMBER"),

                                    COMITBILL = BLLConverter.GetString(b, "COMITBILL"),

                                    CFAMILYNAME = BLLConverter.GetString(b, "CFAMILYNAME"),

                                    CDPSTATUSDESCRIPTION = BLLConverter.GetString(b, "CDPSTATUSDESCRIPTION"),

                                    CPREVBAL = (BLLConverter.GetDouble(b, "NPREVBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPREVBAL"))) + " Cr" : (Math.Abs((BLLConverter.GetDouble(b, "NPREVBAL"))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPREVBAL"))) + " Dr")),

                                    NPREVBAL = BLLConverter.GetDouble(b, "NPREVBAL"),

                                    CPAYBAL = (BLLConverter.GetDouble(b, "NPAYBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL"))) + " Dr")),

                                    NPAYBAL = BLLConverter.GetDouble(b, "NPAYBAL"),

                                    COTHERBAL = (BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Dr")),

                                    NOTHERBAL = BLLConverter.GetDouble(b, "NOTHERBAL"),

                                    CBILLTOTAMT = BLLConverter.GetDouble(b, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Dr"),

                                    NBILLTOTAMT = BLLConverter.GetDouble(b, "NBILLTOTAMT"),

                                    CTOTAL = GetTotal(BLLConverter.GetDouble(b, "NPREVBAL"), BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"), BLLConverter.GetDouble(b, "NBILLTOTAMT"), BLLConverter.GetDouble(b, "NPAYBAL")),

                                    TOTAL = BLLConverter.GetDouble(b, "NPREVBAL") + BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NPAYBAL"),

                                    CFAMILYCODE = BLLConverter.GetString(b, "CFAMILYCODE"),

                                    CBRANCHCODE = BLLConverter.GetString(b, "CBRANCHCODE"),

                                    CEMAILADDRESS = getemail1(BLLConverter.GetString(b, "CEMAILADDRESS"), vUsername),
                                    CEMAILADDRESSORIGINAL =BLLConverter.GetString(b, "CEMAILADDRESS"),
                                    
                                    CCLIENTADDRESS1 = BLLConverter.GetString(b, "CCLIENTADDRESS1"),

                                    CCLIENTADDRESS2 = BLLConverter.GetString(b, "CCLIENTADDRESS2"),

                                    CCLIENTADDRESS3 = BLLConverter.GetString(b, "CCLIENTADDRESS3"),

                                    CCLIENTCITYPIN = BLLConverter.GetString(b, "CCLIENTCITYPIN"), //Combine Client City and Client Pincode

                                    CCLIENTSTATECOUNTRY = BLLConverter.GetString(b, "CCLIENTSTATECOUNTRY"), //Combine Client State and Client Country

                                    CCLIENTCITYSTATPIN = BLLConverter.GetString(b, "CCLIENTCITYSTATPIN"), //Combine of Client City , State and Pincode

                                    CCLIENTPHONEFAXNO = (ReportHoldingBLL.getmobilefax(BLLConverter.GetString(b, "CCLIENTTELEPHONENO"),BLLConverter.GetString(b, "CCLIENTFAXNO"),vUsername)), //Combine of Telephoneno and Faxno

                                    CCLIENTPHONEFAXNOORIGINAL = BLLConverter.GetString(b, "CCLIENTPHONEFAXNO"), //Combine of Telephoneno and Faxno

                                    CLDCLIENTCODE = BLLConverter.GetString(b, "CLDCLIENTCODE"),

                                    CCLIENTSHNAME = BLLConverter.GetString(b, "CCLIENTSHNAME"),

                                    CCLIENTTHNAME = BLLConverter.GetString(b, "CCLIENTTHNAME"),

                                    CCUSTOMERSTATUS = BLLConverter.GetString(b, "CCUSTOMERSTATUS"),

                                    CCUSTOMERSUBSTATUS = BLLConverter.GetString(b, "CCUSTOMERSUBSTATUS"),

                                    CDPSTATUSDESCRIPTION1 = BLLConverter.GetString(b, "CDPSTATUSDESCRIPTION1"),

                                    CGUARDIANNAME = BLLConverter.GetString(b, "CGUARDIANNAME"),

                                    CCUSTOMERCATEGORY = BLLConverter.GetString(b, "CCUSTOMERCATEGORY"),

                                    CCLIENTPOA = BLLConverter.GetString(b, "CCLIENTPOA"),

                                    CEMAILADDRESSCC = BLLConverter.GetString(b, "CEMAILADDRESSCC"),

                                    CEMAILADDRESSBCC = BLLConverter.GetString(b, "CEMAILADDRESSBCC"),

                                    CFINANCIALYEAR = vFinancialYear,

                                 CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(b, "cClientItPan"), vUsername),

                                    CITPANNUMBERORIGINAL = BLLConverter.GetString(b, "cClientItPan"),

                                    nserviceaccode = BLLConverter.GetInt64(b, "nserviceaccode"),
                                    CSACDESC = BLLConverter.GetString(b, "CSACDESC"),

                                    ReportGlobalAccountingInfo = FillReportGlobalAccountingInfo(BLLConverter.GetInt32(b, "NFIRMNUMBER"),
                                                                                                BLLConverter.GetString(b, "CCLIENTBOID"),
                                                                                                BLLConverter.GetDouble(b, "NPAYBAL"),
                                                                                                BLLConverter.GetDouble(b, "NPREVBAL"),
                                                                                                BLLConverter.GetDouble(b, "NOTHERBAL"),
                                                                                                BLLConverter.GetDouble(b, "NBILLTOTAMT")),
                                }).ToList();


            // Each record also carries a one-entry ReportGlobalAccountingInfo list and the
            // financial year passed in. FillAllClientsDetails attaches the child lists afterwards.
            return mglobalbillmainsc;
        }

        /// <summary>
        /// Fills the report A LL transcation sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportALLTranscationSC> FillReportALLTranscationSC(DataTable vDataTable)
        {
            // An empty table returns null before the running fields are reset, so OldName and
            // result keep whatever an earlier run left until the next non-empty call.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportALLTranscationSC> mreportalltranslist = null;
            // These resets must come before the query runs, because getNetBalance compares each
            // row's key with OldName and adds onto result. Without them, the first group's balance
            // would continue from the last row of an earlier report on the same thread.
            OldName = string.Empty;
            result = 0;

            // ToList runs the projection now and in table order, which getNetBalance needs.
            // TOTALQty is a running balance per BOID + ISIN + transaction type key, with debits
            // subtracted and credits added. For example, credit 100 gives 100, a following debit
            // 30 gives 70, and a row with a new key starts again from its own quantity. Rows must
            // therefore arrive grouped by that key.
            mreportalltranslist = (from DataRow dr in vDataTable.Rows
                                   select new ReportALLTranscationSC()
                                   {

                                       #region Detail
                                       
                                       // Rows whose ISIN code is the twelve-X string get a null
                                       // CISINCODE, "Additional Charges" as both short names, a
                                       // blank transaction type and TOTALQty 0. The conditional
                                       // skips getNetBalance for them, so they neither reset nor
                                       // change the running quantity. GetQuantity also returns 0
                                       // for them in NCRQTY and NDRQTY.
                                       CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                       
                                       NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                       NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),

                                       DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),

                                       CDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDTRANSACTIONDATE"),

                                       CTRANSACTIONBILLED = BLLConverter.GetString(dr, "CTRANSACTIONBILLED"),

                                       CDRCR = BLLConverter.GetString(dr, "CDRCR"),

                                       NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),

                                       CISINCODE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? null : BLLConverter.GetString(dr, "CISINCODE"),

                                       NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),

                                       NMANUALRATE = BLLConverter.GetDouble(dr, "NMANUALRATE"),

                                       NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),

                                       CISINSHORTNAME = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? "Additional Charges" : BLLConverter.GetString(dr, "CISINSHORTNAME"),

                                       CISINSHORTNAMECODE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? "Additional Charges" : BLLConverter.GetString(dr, "CISINSHORTNAME") + "-" + BLLConverter.GetString(dr, "CISINCODE"),

                                       CCDSLDESCRIPTION = GetDescription(BLLConverter.GetString(dr, "CCDSLDESCRIPTION"), BLLConverter.GetInt64(dr, "NDRNNUMBER"), BLLConverter.GetInt32(dr, "NFEESCODE")),

                                       NCDSLTRANSACTIONNO = BLLConverter.GetInt64(dr, "NCDSLTRANSACTIONNO"),

                                       NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),

                                       CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),

                                       NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),

                                       CTRANSACTIONTYPEDATA = BLLConverter.GetString(dr, "CTRANSACTIONTYPEDATA"),

                                       NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),

                                       MAINFLAG = BLLConverter.GetInt32(dr, "MAINFLAG"),

                                       CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? " " : BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),

                                       CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),

                                       NCRQTY = (BLLConverter.GetString(dr, "CDRCR") == "D") ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")),

                                       NDRQTY = (BLLConverter.GetString(dr, "CDRCR") == "C") ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")),

                                       TOTAL = BLLConverter.GetDouble(dr, "NMANUALRATE") > 0 ? BLLConverter.GetDouble(dr, "NMANUALRATE") : BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                                       
                                       TOTALQty = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? 0 : getNetBalance((BLLConverter.GetString(dr, "CDRCR") == "C") ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")), (BLLConverter.GetString(dr, "CDRCR") == "D") ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") + BLLConverter.GetString(dr, "cTransactiontype")),

                                       cfreeorder = BLLConverter.GetString(dr, "cfreeorder")

                                       #endregion

                                   }).ToList();

            // TOTAL is the manual rate when it is above 0 and the applied rate otherwise.
            // FillAllClientsDetails uses CCLIENTBOID to hand each row to its client record.
            return mreportalltranslist;
        }


        /// <summary>
        /// Insert only during printing.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <param name="vMainQuery"></param>
        /// <param name="vWindowType">Type of the v window.</param>
        /// <param name="vIsDisplayBillno"></param>
        /// <param name="mGlobalBillSC"></param>
        /// <returns></returns>
        private static List<ReportGlobalBillFirstPageSC> FillReportGlobalBillFirstPageSC(DataTable vDataTable, DataTable vMainQuery, WindowType vWindowType, bool vIsDisplayBillno, GlobalBillSC mGlobalBillSC)
        {
            // The join is deferred. It pairs each client-list row with the first-page rows of the
            // same BOID and yields those first-page rows, so it serves as a test of whether any
            // first-page row belongs to a listed client.
            var mainNewBills =
            from mainBill in vMainQuery.AsEnumerable()
            join additionalrow in vDataTable.AsEnumerable()
           on mainBill.Field<string>("CCLIENTBOID") equals additionalrow.Field<string>("CCLIENTBOID")
            select additionalrow;

            // Any runs the join first because CopyToDataTable throws InvalidOperationException on
            // an empty sequence. mainBills is then used only for the null test, and the list below
            // is built from every row of vDataTable, including rows whose BOID is not in the
            // client list.
            DataTable mainBills = !mainNewBills.Any() ? null : mainNewBills.CopyToDataTable();

            if (mainBills == null)
                return null;

            if (vDataTable.Rows.Count == 0)
                return null;


            CalculateCrDr mCalculateCrDr = new CalculateCrDr();

            List<ReportGlobalBillFirstPageSC> mglobalBillfirstpagelist = null;

            // Each first-page row maps to one record. A CBILLNUMBER of "0" is shown as a single
            // space, and the tax, state, invoice and total columns come through GetGSTColumns, so
            // they stay 0 or null outside the GST window types. Balance is read from ndiffchg, and
            // nbillnumber is 0 unless vIsDisplayBillno is true.
            mglobalBillfirstpagelist = (from DataRow dr in vDataTable.Rows
                                        select new ReportGlobalBillFirstPageSC()
                                        {

                                            #region Detail

                                            // PSIGNEDQRCODE and CACKNOWLEDGEMENTNUMBER, at the end
                                            // of the record, are read only when IsGst is set on
                                            // the request. Otherwise the QR code is null and the
                                            // acknowledgement number is a single space.
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"), //client and bill

                                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), //client and bill

                                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"), //client and bill

                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"), //client and bill

                                            NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"), //client and bill

                                            CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"), //client and bill

                                            CCLIENTBOID1 = BLLConverter.GetString(dr, "CCLIENTBOID"), //client and bill

                                            NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"), //client and bill

                                            CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER") == "0" ? " " : BLLConverter.GetString(dr, "CBILLNUMBER"), //client and bill

                                            CDBILLDATE = BLLConverter.GetString(dr, "CDBILLDATE"), //client and bill

                                            DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),

                                            CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dr, "CDSTARTTRANSACTIONDATE"), //client and bill

                                            CDENDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDENDTRANSACTIONDATE"), //client and bill

                                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"), //client and bill

                                            CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"), //client and bill

                                            CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"), //client and bill

                                            NCGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NCGSTPERCENT"),
                                            NCGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NCGSTSTAX"),
                                            NSGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSGSTPERCENT"),
                                            NSGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NSGSTSTAX"),
                                            NUGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NUGSTPERCENT"),
                                            NUGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NUGSTSTAX"),
                                            NIGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NIGSTPERCENT"),
                                            NIGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NIGSTSTAX"),
                                            CCLIENTGSTNO = GetGSTColumns<string>(vWindowType, dr, "cclientgstno"),
                                            CCLIENTSERVICESTATE = GetGSTColumns<string>(vWindowType, dr, "cclientservicestate"),
                                            cgstservicestatenumber = GetGSTColumns<string>(vWindowType, dr, "cgstservicestatenumber"),
                                            coblcclientstate = GetGSTColumns<string>(vWindowType, dr, "coblcclientstate"),
                                            ninvoicenumber = GetGSTColumns<long>(vWindowType, dr, "ninvoicenumber"),
                                            cinvoicenumber = GetGSTColumns<string>(vWindowType, dr, "cinvoicenumber"),

                                            Balance = GetGSTColumns<double>(vWindowType, dr, "ndiffchg"),
                                            ntotbill = GetGSTColumns<double>(vWindowType, dr, "ntotbill"),
                                            ntotnetbill = GetGSTColumns<double>(vWindowType, dr, "ntotnetbill"),
                                            ntotdiff = GetGSTColumns<double>(vWindowType, dr, "ntotdiff"),

                                            nbillnumber = vIsDisplayBillno ? GetGSTColumns<long>(vWindowType, dr, "nbillnumber") : 0,
                                            NSERVICETAXKERALAPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALAPERCENT"),
                                            NSERVICETAXKERALA = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALA"),
                                            NSTAMPDUTY = GetGSTColumns<double>(vWindowType, dr, "NSTAMPDUTY"),

                                            #endregion
                                            #region Require for reprint

                                            PSIGNEDQRCODE = mGlobalBillSC.IsGst ? BLLConverter.GetByte(dr, "PSIGNEDQRCODE") : null, //client and bill

                                            CACKNOWLEDGEMENTNUMBER = mGlobalBillSC.IsGst ? BLLConverter.GetString(dr, "CACKNOWLEDGEMENTNUMBER") : " " //client and bill

                                            #endregion
                                        }).ToList();


            // The records keep the table order, and FillAllClientsDetails later groups them under
            // their client.
            return mglobalBillfirstpagelist;
        }

        /// <summary>
        /// Fills the report transcation only sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportTranscationOnlySC> FillReportTranscationOnlySC(DataTable vDataTable)
        {


            // An empty table returns null, and FillAllClientsDetails then sets
            // ReportTranscationOnlySC to null for every client.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportTranscationOnlySC> mglobalBillfirstpagelist = null;

            mglobalBillfirstpagelist = (from DataRow dr in vDataTable.Rows
                                        select new ReportTranscationOnlySC()
                                        {
                                            #region Detail

                                            // GetBuySell makes CDRCR "B" for credit rows and "S"
                                            // for every other value, and null when MFLAG is 1. For
                                            // twelve-X ISIN rows the quantity is 0, the ISIN code
                                            // and short name are null, and CADDTIONALCHARGEDESC is
                                            // "Additional Charges". NCharge is the manual rate
                                            // when it is above 0 and the applied rate otherwise.
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),

                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                                            NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),

                                            DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),

                                            CDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDTRANSACTIONDATE"),

                                            CTRANSACTIONBILLED = BLLConverter.GetString(dr, "CTRANSACTIONBILLED"),

                                            CDRCR = GetBuySell(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetInt32(dr, "MFLAG")),

                                            NQUANTITY = (BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX") ? 0 : BLLConverter.GetDouble(dr, "NQUANTITY"), 

                                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? null : BLLConverter.GetString(dr, "CISINCODE"),

                                            NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),

                                            NMANUALRATE = BLLConverter.GetDouble(dr, "NMANUALRATE"),

                                            NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),

                                            CISINSHORTNAME = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? null : BLLConverter.GetString(dr, "CISINSHORTNAME"),

                                            CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),

                                            NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),

                                            CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),

                                            CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),

                                            MFLAG = BLLConverter.GetInt32(dr, "MFLAG"),

                                            NCharge = BLLConverter.GetDouble(dr, "NMANUALRATE") > 0 ? BLLConverter.GetDouble(dr, "NMANUALRATE") : BLLConverter.GetDouble(dr, "NRATEAPPLIED"),

                                            CADDTIONALCHARGEDESC = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? "Additional Charges" : null
                                            #endregion

                                        }).ToList();
            // Unlike FillReportALLTranscationSC, this list has no running quantity, so its rows
            // can be mapped in any order.
            return mglobalBillfirstpagelist;
        }

        /// <summary>
        /// Fills the report global holding sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportGlobalHoldingSC> FillReportGlobalHoldingSC(DataTable vDataTable)
        {
            // An empty table returns null, which becomes a null holding list on every client.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalHoldingSC> mreportglobalholdingsclist = null;

            mreportglobalholdingsclist = (from DataRow dr in vDataTable.Rows
                                          select new ReportGlobalHoldingSC()
                                          {

                                              #region Detail
                                              // Each column is copied one for one with no derived
                                              // values. Where in FillAllClientsDetails keeps the
                                              // table order within each client.
                                              NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                                              CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),

                                              CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),

                                              CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),

                                              CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),

                                              NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),

                                              NRATE = BLLConverter.GetDouble(dr, "NRATE"),

                                              NAMT = BLLConverter.GetDouble(dr, "NAMT"),

                                              NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),

                                              CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),

                                              DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                                              DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE")

                                              #endregion

                                          }).ToList();
            // Dates are read through BLLConverter.GetDateTime for both the holding and the market
            // date.
            return mreportglobalholdingsclist;
        }

        /// <summary>
        /// Fills the report global ledger sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportGlobalLedgerSC> FillReportGlobalLedgerSC(DataTable vDataTable)
        {
            // An empty table returns null before any CalculateCrDr work is done.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalLedgerSC> mreportgloballedgerlist = null;

            // One CalculateCrDr instance serves every row. ToList passes each row to GetBalance
            // once, in table order, together with that row's debit, credit and BOID.
            CalculateCrDr mCalculateCrDr = new CalculateCrDr();

            mreportgloballedgerlist = (from DataRow dr in vDataTable.Rows
                                       select new ReportGlobalLedgerSC()
                                       {

                                           #region Detail

                                           // CLEDGERVOUCHERNUMBER is shown through Vouchrdisp,
                                           // which turns "-A" into "OPng", while GetMode derives
                                           // Mode from the raw voucher number and CDEBITCREDIT.
                                           // NBANKRECO and NBANKLRECO are both read from the
                                           // NBANKRECO column.
                                           CDLEDGERDATE = BLLConverter.GetString(dr, "CDLEDGERDATE"),

                                           CLEDGERVOUCHERNUMBER = Vouchrdisp(BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER")),

                                           CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),

                                           CBANKCHEQUENO = BLLConverter.GetString(dr, "CBANKCHEQUENO"),

                                           CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),

                                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),

                                           NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),

                                           NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),

                                           CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"),

                                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           DDATE = BLLConverter.GetDateTime(dr, "DDATE"),

                                           NBALQTY = BLLConverter.GetInt32(dr, "NBALQTY"),

                                           NBANKRECO = BLLConverter.GetInt64(dr, "NBANKRECO"),
                                           NBANKLRECO = BLLConverter.GetInt64(dr, "NBANKRECO"),

                                           Balance = mCalculateCrDr.GetBalance(BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"), BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"), BLLConverter.GetString(dr, "CCLIENTBOID")),

                                           Mode = GetMode(BLLConverter.GetString(dr, "CDEBITCREDIT"), BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER"))
                                        #endregion

                                       }).ToList();


            // The ledger rows keep the table order, and FillAllClientsDetails relies on that when
            // it filters them per client.
            return mreportgloballedgerlist;
        }

        /// <summary>
        /// Fills the report global summary sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportGlobalSummarySC> FillReportGlobalSummarySC(DataTable vDataTable)
        {
            // An empty table returns null, giving every client a null summary list.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalSummarySC> mglobalbillsummarylist = null;

            mglobalbillsummarylist = (from DataRow dr in vDataTable.Rows
                                      select new ReportGlobalSummarySC()
                                      {

                                          #region Detail
                                          // Bill number and transaction dates are copied as text,
                                          // and DBILLDATE as a DateTime.
                                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                          CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                          DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),

                                          CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),

                                          CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dr, "CDSTARTTRANSACTIONDATE"),

                                          CDENDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDENDTRANSACTIONDATE"),

                                          NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT")


                                          #endregion

                                      }).ToList();
            // Each row stands for one bill line of one client, keyed by firm and BOID.
            return mglobalbillsummarylist;
        }

        /// <summary>
        /// Fills the report global stamp duty sc.
        /// </summary>
        /// <param name="vDataTable">The data table.</param>
        /// <returns></returns>
        private static List<ReportGlobalStampDutySC> FillReportGlobalStampDutySC(DataTable vDataTable)
        {
            // An empty table returns null, giving every client a null stamp-duty list.
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalStampDutySC> mglobalbillstampdutylist = null;

            mglobalbillstampdutylist = (from DataRow dr in vDataTable.Rows
                                        select new ReportGlobalStampDutySC()
                                        {

                                            #region Detail

                                            // NCDSLTRANSACTIONNO is read as a double here, while
                                            // the transaction list reads the same-named column as
                                            // Int64.
                                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),

                                            DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),

                                            CTRANTYPEDESCRIPTION = BLLConverter.GetString(dr, "CTRANTYPEDESCRIPTION"),

                                            NCDSLTRANSACTIONNO = BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),

                                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),

                                            NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),

                                            NCONSIDERATIONAMT = BLLConverter.GetDouble(dr, "NCONSIDERATIONAMT"),

                                            NSTAMPDUTY = BLLConverter.GetDouble(dr, "NSTAMPDUTY"),

                                            NSTAMPDUTYPERCENTAGE = BLLConverter.GetDouble(dr, "NSTAMPDUTYPERCENTAGE")

                                            #endregion

                                        }).ToList();
            // The rows keep the table order within each client after they are attached.
            return mglobalbillstampdutylist;
        }

        /// <summary>
        /// Fills the SC.
        /// </summary>
        /// <param name="vGlobalBillMainSC">The v global bill main sc.</param>
        /// <param name="vReportALLTranscationSC">The v report A LL transcation sc.</param>
        /// <param name="vReportGlobalBillFirstPageSC">The v report global bill first page sc.</param>
        /// <param name="vReportTranscationOnlySC">The v report transcation only sc.</param>
        /// <param name="vReportGlobalHoldingSC">The v report global holding sc.</param>
        /// <param name="vReportGlobalLedgerSC">The v report global ledger sc.</param>
        /// <param name="vReportGlobalSummarySC">The v report global summary sc.</param>
        /// <param name="vReportGlobalStampDutySC">The v report global stamp duty sc.</param>
        /// <returns></returns>
        private List<GlobalBillMainSC> FillAllClientsDetails(
                        List<GlobalBillMainSC> vGlobalBillMainSC,
            List<ReportALLTranscationSC> vReportALLTranscationSC,
            List<ReportGlobalBillFirstPageSC> vReportGlobalBillFirstPageSC,
            List<ReportTranscationOnlySC> vReportTranscationOnlySC,
            List<ReportGlobalHoldingSC> vReportGlobalHoldingSC,
            List<ReportGlobalLedgerSC> vReportGlobalLedgerSC,
            List<ReportGlobalSummarySC> vReportGlobalSummarySC,
            List<ReportGlobalStampDutySC> vReportGlobalStampDutySC)
        {
            // This runs once per main record, in list order. For each of the seven child lists it
            // takes the rows whose CCLIENTBOID matches and then removes them from the source list.
            // The lists passed in are therefore consumed: after the call they hold only rows whose
            // BOID matched no main record.
            vGlobalBillMainSC.ForEach(x =>
            {
                // A child list that is null or already empty gives null, not an empty list. With
                // main records A, A, B and transactions A1, A2, B1, the first A gets A1 and A2,
                // the second A gets an empty list, and B gets B1. With main order A, B, A the list
                // is already empty by the second A, which therefore gets null.
                x.ReportALLTranscationSC = (vReportALLTranscationSC == null || vReportALLTranscationSC.Count == 0) ? null : vReportALLTranscationSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                // RemoveAll after the filter keeps later scans short and stops a duplicate BOID
                // from receiving the same rows twice.
                if (vReportALLTranscationSC != null && vReportALLTranscationSC.Count > 0)
                    vReportALLTranscationSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                
                // First-page rows follow the same take-then-remove pattern as the transactions
                // above.
                x.ReportGlobalBillFirstPageSC = (vReportGlobalBillFirstPageSC == null || vReportGlobalBillFirstPageSC.Count == 0) ? null : vReportGlobalBillFirstPageSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalBillFirstPageSC != null && vReportGlobalBillFirstPageSC.Count > 0)
                    vReportGlobalBillFirstPageSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);



                // Transaction-only rows are taken and removed the same way.
                x.ReportTranscationOnlySC = (vReportTranscationOnlySC == null || vReportTranscationOnlySC.Count == 0) ? null : vReportTranscationOnlySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportTranscationOnlySC != null && vReportTranscationOnlySC.Count > 0)
                    vReportTranscationOnlySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
                

                // Holdings follow the same pattern, so a list emptied by earlier clients gives
                // null to the remaining ones.
                x.ReportGlobalHoldingSC = (vReportGlobalHoldingSC == null || vReportGlobalHoldingSC.Count == 0) ? null : vReportGlobalHoldingSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalHoldingSC != null && vReportGlobalHoldingSC.Count > 0)
                    vReportGlobalHoldingSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);




                // Ledger rows keep their table order in each client's list, since Where preserves
                // order.
                x.ReportGlobalLedgerSC = (vReportGlobalLedgerSC == null || vReportGlobalLedgerSC.Count == 0) ? null : vReportGlobalLedgerSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalLedgerSC != null && vReportGlobalLedgerSC.Count > 0)
                    vReportGlobalLedgerSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
            
                // Summary rows are attached the same way.
                x.ReportGlobalSummarySC = (vReportGlobalSummarySC == null || vReportGlobalSummarySC.Count == 0) ? null : vReportGlobalSummarySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalSummarySC != null && vReportGlobalSummarySC.Count > 0)
                    vReportGlobalSummarySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);



                // Stamp-duty rows are the last child list handled for each client.
                x.ReportGlobalStampDutySC = (vReportGlobalStampDutySC == null || vReportGlobalStampDutySC.Count == 0) ? null : vReportGlobalStampDutySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalStampDutySC != null && vReportGlobalStampDutySC.Count > 0)
                    vReportGlobalStampDutySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
            });

            // The same list instance comes back, now with its child lists set. Each child list is
            // a new list from ToList and is independent of the consumed inputs.
            return vGlobalBillMainSC;
        }

        /// <summary>
        /// Fills the global bill main sc.
        /// </summary>
        /// <param name="vDataSet">The data set.</param>
        /// <param name="vFinancialYear">The financial year.</param>
        /// <param name="vDataTable">The data table.</param>
        /// <param name="vReportoutput">The vReportoutput.</param>
        /// <param name="vWindowType">Type of the v window.</param>
        /// <param name="vUsername"></param>
        /// <returns></returns>
        public static List<GlobalBillMainSC> FillGlobalBillMainSC(DataSet vDataSet, string vFinancialYear, DataTable vDataTable, string vReportoutput, WindowType vWindowType, string vUsername)
        {
            // Unlike FillGlobalBillMainSCTest, this version checks table 0 of vDataSet for rows,
            // not the client-list table, and returns null when table 0 is empty.
            List<GlobalBillMainSC> mglobalbillmainsc = null;

            if (vDataSet.Tables[0].Rows.Count == 0)
                return null;

            // This is the same inner join on CCLIENTBOID as in FillGlobalBillMainSCTest, with the
            // same one-record-per-matching-pair result for duplicate BOIDs.
            mglobalbillmainsc = (from a in vDataTable.AsEnumerable()
                                 join b in vDataSet.Tables[0].AsEnumerable()
                                on a.Field<string>("CCLIENTBOID") equals b.Field<string>("CCLIENTBOID")
                                 select
                                new GlobalBillMainSC()
                                {
                                    // These records carry no INDEX, no ReportGlobalAccountingInfo
                                    // and no financial year. GetGlobBillReportDataPrint calls this
                                    // method in its Email branch.
                                    NFIRMNUMBER = BLLConverter.GetInt32(b, "NFIRMNUMBER"),
                                    CCLIENTBOID = BLLConverter.GetString(b, "CCLIENTBOID"),
                                    CCLIENTNAME = BLLConverter.GetString(b, "CCLIENTNAME"),
                                    CBRANCHNAME = BLLConverter.GetString(b, "CBRANCHNAME"),
                                    CBILLCLBOID = BLLConverter.GetString(b, "CBILLCLBOID"),
                                    NBILLFIRMNUMBER = BLLConverter.GetInt32(b, "NBILLFIRMNUMBER"),
                                    CDSTARTTRANSACTIONDATE = BLLConverter.GetString(b, "CDSTARTTRANSACTIONDATE"),
                                    CDENDTRANSACTIONDATE = BLLConverter.GetString(b, "CDENDTRANSACTIONDATE"),
                                    CHOLDCLBOID = BLLConverter.GetString(b, "CHOLDCLBOID"),
                                    NHOLDFIRMNUMBER = BLLConverter.GetInt32(b, "NHOLDFIRMNUMBER"),
                                    COMITBILL = BLLConverter.GetString(b, "COMITBILL"),
                                    CFAMILYNAME = BLLConverter.GetString(b, "CFAMILYNAME"),
                                    CDPSTATUSDESCRIPTION = BLLConverter.GetString(b, "CDPSTATUSDESCRIPTION"),

                                    CPREVBAL = (BLLConverter.GetDouble(b, "NPREVBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPREVBAL"))) + " Cr" : (Math.Abs((BLLConverter.GetDouble(b, "NPREVBAL"))) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPREVBAL"))) + " Dr")),
                                    
                                    NPREVBAL = BLLConverter.GetDouble(b, "NPREVBAL"),

                                    CPAYBAL = (BLLConverter.GetDouble(b, "NPAYBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NPAYBAL"))) + " Dr")),
                                   
                                    NPAYBAL = BLLConverter.GetDouble(b, "NPAYBAL"),

                                    COTHERBAL = (BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Dr")),

                                    NOTHERBAL = BLLConverter.GetDouble(b, "NOTHERBAL"),

                                    CBILLTOTAMT = BLLConverter.GetDouble(b, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Cr" : (Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(b, "NBILLTOTAMT"))) + " Dr"),
                                    NBILLTOTAMT = BLLConverter.GetDouble(b, "NBILLTOTAMT"),
                                    CTOTAL = string.Format("{0:0.00}", GetTotal(BLLConverter.GetDouble(b, "NPREVBAL"), BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NBILLTOTAMT"), BLLConverter.GetDouble(b, "NBILLTOTAMT"), BLLConverter.GetDouble(b, "NPAYBAL"))),
                                    TOTAL = BLLConverter.GetDouble(b, "NPREVBAL") + BLLConverter.GetDouble(b, "NOTHERBAL") - BLLConverter.GetDouble(b, "NPAYBAL"),
                                    CFAMILYCODE = BLLConverter.GetString(b, "CFAMILYCODE"),
                                    CBRANCHCODE = BLLConverter.GetString(b, "CBRANCHCODE"),
                                    CEMAILADDRESS = getemail1(BLLConverter.GetString(b, "CEMAILADDRESS"), vUsername),
                                    CEMAILADDRESSORIGINAL = BLLConverter.GetString(b, "CEMAILADDRESS"),
                                    CCLIENTADDRESS1 = BLLConverter.GetString(b, "CCLIENTADDRESS1"),
                                    CCLIENTADDRESS2 = BLLConverter.GetString(b, "CCLIENTADDRESS2"),
                                    CCLIENTADDRESS3 = BLLConverter.GetString(b, "CCLIENTADDRESS3"),
                                    CCLIENTCITYPIN = BLLConverter.GetString(b, "CCLIENTCITYPIN"), //Combine Client City and Client Pincode
                                    CCLIENTSTATECOUNTRY = BLLConverter.GetString(b, "CCLIENTSTATECOUNTRY"), //Combine Client State and Client Country
                                    CCLIENTCITYSTATPIN = BLLConverter.GetString(b, "CCLIENTCITYSTATPIN"), //Combine of Client City , State and Pincode
                                    CCLIENTPHONEFAXNO = (ReportHoldingBLL.getmobilefax(BLLConverter.GetString(b, "CCLIENTTELEPHONENO"),BLLConverter.GetString(b, "CCLIENTFAXNO"),vUsername)), //Combine of Telephoneno and Faxno
                                    CCLIENTPHONEFAXNOORIGINAL = BLLConverter.GetString(b, "CCLIENTPHONEFAXNO"), //Combine of Telephoneno and Faxno
                                    CLDCLIENTCODE = BLLConverter.GetString(b, "CLDCLIENTCODE"),
                                    CCLIENTSHNAME = BLLConverter.GetString(b, "CCLIENTSHNAME"),
                                    CCLIENTTHNAME = BLLConverter.GetString(b, "CCLIENTTHNAME"),
                                    CCUSTOMERSTATUS = BLLConverter.GetString(b, "CCUSTOMERSTATUS"),
                                    CCUSTOMERSUBSTATUS = BLLConverter.GetString(b, "CCUSTOMERSUBSTATUS"),
                                    CDPSTATUSDESCRIPTION1 = BLLConverter.GetString(b, "CDPSTATUSDESCRIPTION1"),
                                    CGUARDIANNAME = BLLConverter.GetString(b, "CGUARDIANNAME"),
                                    CCUSTOMERCATEGORY = BLLConverter.GetString(b, "CCUSTOMERCATEGORY"),
                                    CCLIENTPOA = BLLConverter.GetString(b, "CCLIENTPOA"),
                                    CEMAILADDRESSCC = BLLConverter.GetString(b, "CEMAILADDRESSCC"),
                                    CEMAILADDRESSBCC = BLLConverter.GetString(b, "CEMAILADDRESSBCC"),
                                    CITPANNUMBER = ReportHoldingBLL.getpan (BLLConverter.GetString(b, "cClientItPan"), vUsername),

                                    CITPANNUMBERORIGINAL = BLLConverter.GetString(b, "cClientItPan"),

                                    nserviceaccode = BLLConverter.GetInt64(b, "nserviceaccode"),
                                    CSACDESC = BLLConverter.GetString(b, "CSACDESC")

                                }).ToList();


            // CTOTAL differs from the Test version: string.Format with a string argument returns
            // that text unchanged and turns null into an empty string. A zero total therefore
            // shows as empty text here and as null there.
            return mglobalbillmainsc;
        }

        /// <summary>
        /// Gets the total.
        /// </summary>
        /// <param name="vPREVBAL">The v PREVBAL.</param>
        /// <param name="vOTHERBAL">The v OTHERBAL.</param>
        /// <param name="vBILLTOTAMT">The v BILLTOTAMT.</param>
        /// <param name="vPAYBAL">The v PAYBAL.</param>
        /// <returns></returns>
        private static string GetTotal(double vPREVBAL, double vOTHERBAL, double vBILLTOTAMT, double vPAYBAL)
        {
            string mcTotal;
            // The total adds the previous balance, the other charges and the bill total, then
            // subtracts payments. For example, 100 + 180 + 120 - 50 gives 350 and the text "350.00
            // Dr".
            var mTotal = vPREVBAL + vOTHERBAL + vBILLTOTAMT - vPAYBAL;
            // Negative totals are credits, so -42.5 gives "42.50 Cr". A zero total returns null,
            // not the "NIL" used for the other balance texts.
            if (mTotal < 0)
                return mcTotal = string.Format("{0:0.00}", Math.Abs(mTotal)) + " Cr";
            else if (mTotal > 0)
                return mcTotal = string.Format("{0:0.00}", Math.Abs(mTotal)) + " Dr";
            else
                return null;
        }

        /// <summary>
        /// For calculating Cr/Dr
        /// </summary>
        /// <param name="vNFIRMNUMBER">The v NFIRMNUMBER.</param>
        /// <param name="vCCLIENTBOID">The v CCLIENTBOID.</param>
        /// <param name="vNPAYBAL">The v NPAYBAL.</param>
        /// <param name="vNPREVBAL">The v NPREVBAL.</param>
        /// <param name="vNOTHERBAL">The v NOTHERBAL.</param>
        /// <param name="vTotalBillAmt">The v total bill amt.</param>
        /// <returns></returns>
        private static List<ReportGlobalAccountingInfo> FillReportGlobalAccountingInfo(int vNFIRMNUMBER, string vCCLIENTBOID, double vNPAYBAL, double vNPREVBAL, double vNOTHERBAL, double vTotalBillAmt)
        {
            // The list always holds exactly one entry per client.
            List<ReportGlobalAccountingInfo> mReportGlobalAccountingInfo = new List<ReportGlobalAccountingInfo>();

            // NTOTAL and CTOTALBAL use previous + other + bill - paid. COTHERBAL here formats
            // NOTHERBAL alone, while the main record's COTHERBAL formats NOTHERBAL minus
            // NBILLTOTAMT. For example, other 300 and bill 120 give "300.00 Dr" here and "180.00
            // Dr" there. A zero total shows "NIL" here, where GetTotal returns null.
            mReportGlobalAccountingInfo.Add(new ReportGlobalAccountingInfo()
            {
                NFIRMNUMBER = vNFIRMNUMBER,

                CCLIENTBOID = vCCLIENTBOID,


                NOTHERBAL = vNOTHERBAL,

                NPAYBAL = vNPAYBAL,

                NPREVBAL = vNPREVBAL,

                NTOTAL = vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL,

                CPREVBAL = (vNPREVBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPREVBAL)) + " Cr" : (Math.Abs(vNPREVBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPREVBAL)) + " Dr")),

                CPAYBAL = (vNPAYBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPAYBAL)) + " Cr" : (Math.Abs(vNPAYBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPAYBAL)) + " Dr")),

                COTHERBAL = vNOTHERBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNOTHERBAL)) + " Cr" : (Math.Abs(vNOTHERBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNOTHERBAL)) + " Dr"),

                CTOTALBAL = (vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL)) + " Cr" : (Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL)) + " Dr")),
            });

            // The caller stores this list on the matching GlobalBillMainSC as
            // ReportGlobalAccountingInfo.
            return mReportGlobalAccountingInfo;
        }



        /// <summary>
        /// Return Buy or Sell
        /// </summary>
        /// <param name="vDRCR"></param>
        /// <param name="vMFLAG"></param>
        /// <returns></returns>
        private static string GetBuySell(string vDRCR, int vMFLAG)
        {
            // MFLAG 1 gives null, leaving the buy/sell column blank. Otherwise "C" maps to "B",
            // and every other value, null and "D" included, maps to "S".
            if (vMFLAG == 1)
                return null;
            else
                return vDRCR == "C" ? "B" : "S";
        }

        /// <summary>
        /// Return Ledger Mode
        /// </summary>
        /// <param name="vCreditDebit"></param>
        /// <param name="vVoucherNo"></param>
        /// <returns></returns>
        private static string GetMode(string vCreditDebit, string vVoucherNo)
        {
            // Mode starts empty, so a non-"A" row with a null or empty voucher number gets an
            // empty Mode.
            string mMode = string.Empty;

            // A debit/credit flag of "A" gives "Opng" whatever the voucher number is.
            if (vCreditDebit == "A")
                mMode = "Opng";
            else
            {
                if (!string.IsNullOrEmpty(vVoucherNo))
                {
                    mMode = "Bill";

                    // A one-character voucher number keeps "Bill".
                    if (vVoucherNo.Length >= 2)
                    {
                        // The first two characters are matched exactly and case-sensitively. For
                        // example, "PY00012" gives "Pymt", "jv1" gives "Bill", and "-A" with a
                        // non-"A" debit/credit flag also gives "Bill".
                        string mDebitCredit = vVoucherNo.Substring(0, 2);
                        switch (mDebitCredit)
                        {
                            case "JV":
                                mMode = "Jrnl";
                                break;
                            case "PY":
                                mMode = "Pymt";
                                break;
                            case "RE":
                                mMode = "Rcpt";
                                break;
                            case "OP":
                                mMode = "Opng";
                                break;
                            default:
                                mMode= "Bill";
                                break;
                        }
                    }
                }
            }
            // The result is one of "Opng", "Bill", "Jrnl", "Pymt", "Rcpt" or empty.
            return mMode;
        }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <param name="vCRDR">The v CRDR.</param>
        /// <param name="vISINCODE">The v ISINCODE.</param>
        /// <param name="vQty">The v qty.</param>
        /// <returns></returns>
        private static double GetQuantity(string vCRDR, string vISINCODE, double vQty)
        {
            // The quantity comes back only for "D" or "C" rows whose ISIN is not the twelve-X
            // string; any other flag, null or lowercase included, gives 0. Callers already force
            // one side to 0, so for a credit row NDRQTY never calls this method.
            if (vCRDR == "D")
            {
                // resultdr is zeroed before the ISIN test, so a twelve-X debit row leaves it at 0.
                resultdr = 0;
                if (vISINCODE != "XXXXXXXXXXXX")
                {
                    resultdr = vQty;
                    return vQty;
                }
                else
                {
                    return 0;
                }
            }
            else if (vCRDR == "C")
            {
                if (vISINCODE != "XXXXXXXXXXXX")
                {
                    // resultcr keeps the latest credit quantity and is not cleared between rows.
                    resultcr = vQty;
                    return vQty;
                }

                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the quantity.
        /// </summary>
        /// <param name="debit">The debit.</param>
        /// <param name="credit">The credit.</param>
        /// <param name="NewName">The new name.</param>
        /// <returns></returns>
        public static double getNetBalance(double debit, double credit, string NewName)
        {
            // Keeps a running quantity in the static fields result and OldName, so the value
            // carries over from one call to the next. Rows must arrive grouped by the key, because
            // the total restarts at zero whenever the key differs from the previous call's key.
            // The fields are thread-static, so every caller on the same thread shares one
            // running total.
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }

            // A nonzero debit takes priority and the credit is ignored. Callers pass 0 on one side
            // for each row, so each row moves the total one way only: debit 30 after a total of
            // 100 leaves 70.
            if (debit != 0)
                result = result - debit;
            else
                result = result + credit;

            // Only the returned value is rounded to three decimals, while result itself is stored
            // unrounded for the next row. For example, a total of 0.1 + 0.2 returns 0.3.
            if (result != 0)
            {
                return Math.Round(result, 3);
            }
            else
            {
                // A zero total returns plain 0 without rounding.
                return 0;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="vCDSLDESC">The v CDSL desc.</param>
        /// <param name="vNDRNNUMBER">The v NDRN number.</param>
        /// <param name="vNFEESCODE">The v NFEES code.</param>
        /// <returns></returns>
        private static string GetDescription(string vCDSLDESC, long vNDRNNUMBER, int vNFEESCODE)
        {
            // Fee code 38 gives "Demat Setup " and code 27 gives "Demat Rejection ", each followed
            // by the raw DRN number, and the CDSL description is ignored.
            if (vNFEESCODE == 38)
            {
                return "Demat Setup " + vNDRNNUMBER;
            }
            else if (vNFEESCODE == 27)
            {
                return "Demat Rejection " + vNDRNNUMBER;
            }
            else
            {
                // Other fees append the DRN through the three-section format "0.000;-0.000; ". For
                // example, 1234 gives "Desc , 1234.000" and -5 gives "Desc , -5.000", while 0
                // selects the zero section, so "Desc" is followed by two spaces.
                return vCDSLDESC + (vNDRNNUMBER == 0 ? " " : " , ") + string.Format("{0:0.000;-0.000; }", vNDRNNUMBER);
            }
        }

        /// <summary>
        /// A flag of "Y" returns the address untouched, as does null, empty or whitespace input.
        /// The second parameter is the user's mask flag, even though callers name it vUsername.
        /// </summary>
        public static string getemail1(string cemail, string ISDISABLEMASK)
        {
            string mEmail = cemail;
            string mcEmail = string.Empty;

            if (ISDISABLEMASK == "Y")
                return cemail;
            else if (string.IsNullOrWhiteSpace(cemail))
                return cemail;

            // Addresses of four characters or fewer come back unchanged, so "a@bc" is not masked.
            if (mEmail.Length > 4)
            {
                try
                {
                    if (mEmail.Contains("@"))
                    {
                        if (mEmail.IndexOf('@') < 3)
                        {
                            mcEmail = "".PadLeft(mEmail.IndexOf('@'), '*') + mEmail.Substring(mEmail.IndexOf('@'));
                        }
                        else
                        {
                            mcEmail = mEmail.Substring(0, 2) + "".PadLeft(mEmail.IndexOf('@') - 2, '*') + mEmail.Substring(mEmail.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // Without '@', the first two characters are kept, followed by stars to the
                        // original length. For example, "abcdef" becomes "ab****".
                        mcEmail = mEmail.Length > 2 ? mEmail.Substring(0, 2) + "".PadRight(mEmail.Length - 2, '*') : "".PadRight(mEmail.Length, '*');
                    }
                }
                catch (Exception)
                {
                }
            }
            else
                mcEmail = cemail;

            // Callers store this text in CEMAILADDRESS and keep the raw address in
            // CEMAILADDRESSORIGINAL.
            return mcEmail;
        }

        #region Global Bill For Print

        /// <summary>
        /// Gets the global bill report data for print.
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetGlobBillReportDataPrint(ServiceRequest vServiceRequest)
        {
            // The request payload is decompressed into the print criteria.
            GlobalBillSC mGlobalBillSC = BLLCompressor.DeSerialize<GlobalBillSC>(vServiceRequest);
            // All later changes, such as the market date and the CODE flag, are made on this copy,
            // so mGlobalBillSC stays as received. The copy is what the DAL sees and what goes back
            // in the response.
            GlobalBillSC ntestglobal = mGlobalBillSC.CreateCopy() as GlobalBillSC;

            ListContainer rListContainer = null;

            // Email output builds flat vw lists, one per table, with no per-client nesting. Every
            // other output type takes the else branch, which nests the child lists under each
            // client record.
            if (ntestglobal.REPORTOUTPUTTYPE == ReportOutputType.Email)
            {
                rListContainer = new ListContainer();
                DataSet rDataSet = new DataSet();
                DataSet rDataSetmarketdate = new DataSet();
                List<GlobalBillMainSC> rGlobalBillMainSC = null;
                List<vwRptGlobBillFirstPageSC> rvwGlobBillFirstPageSC = null;
                List<vwRptGlobBillTranAllSC> rvwGlobBillTranAllSC = null;
                List<vwRptGlobBillTranOnlySC> rvwGlobBillTranOnlySC = null;
                List<vwRptGlobBillLedgerSC> rvwGlobBillLedgerSC = null;
                List<vwRptGlobBillSummarySC> rvwGlobBillSummarySC = null;
                List<vwRptReportNoteSC> rvwRptReportNoteSC = new List<vwRptReportNoteSC>();
                List<vwRptClHoldingReportSC> rvwRptClHoldingReportSC = null;
                List<vwRptReportNoteSC> greportnote = null;
                List<vwRptGlobBillClientListSC> rvwRptClBillClientListSC = new List<vwRptGlobBillClientListSC>();
                string filenamedata = string.Empty;
                // The market-date query takes the firm, the start and end dates as dd/MM/yyyy
                // text, and the form name. It must return at least one row, because Rows[0] below
                // throws IndexOutOfRangeException on an empty table.
                rDataSetmarketdate = new ReportGlobBillDAL(CurrUserObj).GetGlobMarketdate(ntestglobal.NFIRMNUMBER, ntestglobal.DLDSTARTDATE.ToString("dd/MM/yyyy"), ntestglobal.DLDENDDATE.ToString("dd/MM/yyyy"), ntestglobal.Formnm.ToString());
                // The closing-rate date is stored twice on the copy: as text in p_cMarketDate and
                // as a DateTime in DMARKETDATE. Both are set before the main report query below,
                // which receives the copy.
                ntestglobal.p_cMarketDate = BLLConverter.GetString(rDataSetmarketdate.Tables[0].Rows[0], "cclosingratedate"); // Added for MarketDate
                ntestglobal.DMARKETDATE = Convert.ToDateTime(BLLConverter.GetDateTime(rDataSetmarketdate.Tables[0].Rows[0], "cclosingratedate"));
                // The DAL returns a DataSet whose tables are fetched by name below.
                rDataSet = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReport(ntestglobal, out filenamedata); //ReportGlobalBill
                // The user's CISDISABLEMASK goes in the vUsername slot, so emails are masked
                // unless the flag is "Y".
                rGlobalBillMainSC = FillGlobalBillMainSC(rDataSet, " ", rDataSet.Tables["TblClientList"], ReportOutputType.Email.ToString(), ntestglobal.CurrWindowType, CurrUserObj.CISDISABLEMASK);
                // GST columns and bill numbers follow the window type and the IsDisplayBillNo flag
                // on the copy.
                rvwGlobBillFirstPageSC = FillvwGlobBillFirstPageSC(rDataSet.Tables["TblBillfirstpage"], ntestglobal.CurrWindowType, ntestglobal.IsDisplayBillNo);
                rvwGlobBillTranAllSC = FillvwGlobBillTranAllSC(rDataSet.Tables["TblAllTran"]);
                rvwGlobBillTranOnlySC = FillvwGlobBillTranOnlySC(rDataSet.Tables["TblOnlytranchg"]);
                // ReportHoldingBLL.FillvwClHoldingReportSC maps the holdings.
                rvwRptClHoldingReportSC = ReportHoldingBLL.FillvwClHoldingReportSC(rDataSet.Tables["TblHold"]);
                rvwGlobBillLedgerSC = FillvwGlobBillLedgerSC(rDataSet.Tables["TBLCDSLLEDGER"]);
                // FillvwGlobBillSummarySC returns null for an empty table, while the other vw
                // fills here return empty lists.
                rvwGlobBillSummarySC = FillvwGlobBillSummarySC(rDataSet.Tables["TBLCDSLBILLSUMMARY"]);
                // greportnote is null, and both note fills ignore the list they receive and build
                // a new one. Bill, holding and transaction notes are then joined in that order
                // into one list, and only the bill notes get the payment due date.
                rvwRptReportNoteSC.AddRange(FillvwGlobRptBillReportNote(rDataSet.Tables["TBLCDSLREPORTnoteBill"], ntestglobal.PaymentDueDate.ToString("dd/MM/yyyy"), greportnote));
                rvwRptReportNoteSC.AddRange(FillvwGlobRptReportNote(rDataSet.Tables["TBLCDSLREPORTnoteHold"], greportnote));
                rvwRptReportNoteSC.AddRange(FillvwGlobRptReportNote(rDataSet.Tables["TBLCDSLREPORTnoteTran"], greportnote));

                // FillvwGlobBillClientListSC also ignores its list argument, so passing
                // rvwRptClBillClientListSC does not make it append to itself, and its rows are
                // added once.
                rvwRptClBillClientListSC.AddRange(FillvwGlobBillClientListSC(rDataSet.Tables["TblClientList"], rvwRptClBillClientListSC));

                // Every list goes in without a key and in this order, with the modified copy
                // ntestglobal last.
                rListContainer.AddCollection(rGlobalBillMainSC, rvwGlobBillFirstPageSC,
                                                   rvwGlobBillTranAllSC,
                                                   rvwGlobBillTranOnlySC,
                                                   rvwRptClHoldingReportSC,
                                                   rvwGlobBillLedgerSC,
                                                   rvwGlobBillSummarySC,
                                                   rvwRptReportNoteSC,
                                                   rvwRptClBillClientListSC,
                                                   ntestglobal);

                // The empty check runs only after every list has been filled and added.
                if (rGlobalBillMainSC == null || rGlobalBillMainSC.Count == 0)
                    DALException.SendMessage("No data found for this criteria.");
            }
            else
            {
                //setup List Contaiuner comminicate with Report
                rListContainer = new ListContainer()
                {
                    AllowIndexing = true
                };

                string vFilename = string.Empty;

                try
                {
                    // Digital output sets CODE on the copy before the report query, so the DAL
                    // receives the flag.
                    if (ntestglobal.REPORTOUTPUTTYPE == ReportOutputType.Digital)
                    {
                        ntestglobal.CODE = true;
                    }


                    DataSet rDataSet = new DataSet();

                    // This is the same market-date query as in the Email branch, with the same
                    // need for at least one row.
                    rDataSet = new ReportGlobBillDAL(CurrUserObj).GetGlobMarketdate(ntestglobal.NFIRMNUMBER, ntestglobal.DLDSTARTDATE.ToString("dd/MM/yyyy"), ntestglobal.DLDENDDATE.ToString("dd/MM/yyyy"), ntestglobal.Formnm.ToString());
                    ntestglobal.p_cMarketDate = BLLConverter.GetString(rDataSet.Tables[0].Rows[0], "cclosingratedate"); // Added for MarketDate
                    ntestglobal.DMARKETDATE = Convert.ToDateTime(BLLConverter.GetDateTime(rDataSet.Tables[0].Rows[0], "cclosingratedate"));

                    // The market-date DataSet is dropped here, and the variable is reused for the
                    // main report.
                    rDataSet = new DataSet();

                    rDataSet = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReport(ntestglobal, out vFilename); //ReportGlobalBill


                    // Main records come from the Test variant here, which adds INDEX, the
                    // financial year and the accounting info, and the user's CISDISABLEMASK again
                    // drives masking.
                    List<GlobalBillMainSC> mglobalbillmainsc1 = FillGlobalBillMainSCTest(rDataSet, ntestglobal.FinancialYear, rDataSet.Tables["TblClientList"], ntestglobal.CurrWindowType, CurrUserObj.CISDISABLEMASK);

                    // The empty check runs before any child list is built.
                    if (mglobalbillmainsc1 == null || mglobalbillmainsc1.Count == 0)
                        DALException.SendMessage("No Data Found for this criteria");

                    // Each fill below returns null for an empty table, which FillAllClientsDetails
                    // turns into null child lists. This fill resets the running-quantity fields
                    // itself before mapping.
                    List<ReportALLTranscationSC> mreportalltranslist = FillReportALLTranscationSC(rDataSet.Tables["TblAllTran"]);

                    // The client list is passed in only so that the first-page fill can return
                    // null when no first-page row belongs to a listed client.
                    List<ReportGlobalBillFirstPageSC> mglobalBillfirstpagelist = FillReportGlobalBillFirstPageSC(rDataSet.Tables["TblBillfirstpage"], rDataSet.Tables["TblClientList"], ntestglobal.CurrWindowType, ntestglobal.IsDisplayBillNo, ntestglobal);

                    List<ReportTranscationOnlySC> mglobalBillTranOnlyfirstpagelist = FillReportTranscationOnlySC(rDataSet.Tables["TblOnlytranchg"]);

                    List<ReportGlobalHoldingSC> mreportglobalholdingsclist = FillReportGlobalHoldingSC(rDataSet.Tables["TblHold"]);

                    List<ReportGlobalLedgerSC> mreportgloballedgerlist = FillReportGlobalLedgerSC(rDataSet.Tables["TBLCDSLLEDGER"]);

                    List<ReportGlobalSummarySC> mglobalbillsummarylist = FillReportGlobalSummarySC(rDataSet.Tables["TBLCDSLBILLSUMMARY"]);

                    // Stamp duty is read from TblStampduty, and the Email branch has no stamp-duty
                    // list.
                    List<ReportGlobalStampDutySC> mglobalbillstampdutylist = FillReportGlobalStampDutySC(rDataSet.Tables["TblStampduty"]);

                    // After this call the seven child lists no longer hold rows of the listed
                    // clients, because FillAllClientsDetails removes rows as it attaches them.
                    mglobalbillmainsc1 = FillAllClientsDetails(mglobalbillmainsc1, mreportalltranslist, mglobalBillfirstpagelist, mglobalBillTranOnlyfirstpagelist, mreportglobalholdingsclist, mreportgloballedgerlist, mglobalbillsummarylist, mglobalbillstampdutylist);

                    // BLLHelper.GetReportsNotes turns the notes into plain strings, and only the
                    // bill notes receive the payment due date.
                    string mBillReportNote = BLLHelper.GetReportsNotes(rDataSet.Tables["TBLCDSLREPORTnoteBill"], ntestglobal.PaymentDueDate.ToString("dd/MM/yyyy"));
                    // The table is looked up as TBLCDSLREPORTNoteHold, while the Email branch uses
                    // TBLCDSLREPORTnoteHold. DataTableCollection lookups ignore case when only one
                    // table matches, so both reach the same table.
                    string mHoldingReportNote = BLLHelper.GetReportsNotes(rDataSet.Tables["TBLCDSLREPORTNoteHold"], "");
                    string mTransactionReportNote = BLLHelper.GetReportsNotes(rDataSet.Tables["TBLCDSLREPORTNoteTran"], "");

                    // The client list gets running serial numbers in table order and no BOID sort.
                    List<ReportClientListSC> rReportGlobalBillClientListSCs = FillClientList(rDataSet.Tables["TblClientList"]);

                    // Entries are keyed by name, with AllowIndexing set on the container above,
                    // and the modified copy goes in as Data.
                    rListContainer.Add("GlobalBill", mglobalbillmainsc1);
                    rListContainer.Add("BillReportNote", mBillReportNote);
                    rListContainer.Add("HoldingReportNote", mHoldingReportNote);
                    rListContainer.Add("TransactionReportNote", mTransactionReportNote);
                    rListContainer.Add("ClientList", rReportGlobalBillClientListSCs);
                    rListContainer.Add("Data", ntestglobal);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            // Both branches serialize through the same call, passing the container by ref.
            return BLLCompressor.Serialize(ref rListContainer);
        }
        #endregion


        public string SaveLayoutDetails(string vReportCode, string vReportName, string vfile)
        {
            String mstatus = null;
            // The DAL's status string comes back unchanged, and the code, name and file text are
            // passed through without checks here.
            mstatus = new ReportGlobBillDAL(CurrUserObj).SaveLayoutDetails(vReportCode, vReportName, vfile);
            return mstatus;
        }

        public ServiceResponse GetLayoutDetails(int vFirmNumber)
        {
            ServiceResponse rServiceResponse = null;
            ListContainer rListContainer = null;

            DataTable dataTable = new DataTable();
            List<LayoutImageSC> rlayoutImageSC = new List<LayoutImageSC>();

            rListContainer = new ListContainer();

            ReportGlobBillDAL mReportGlobBillDAL = new ReportGlobBillDAL(CurrUserObj);
            // The empty DataTable created above is replaced by the DAL result for the firm.
            dataTable = mReportGlobBillDAL.GetLayoutDetails(vFirmNumber);

            // An empty table leaves rlayoutImageSC as the empty list created above, so the
            // response holds an empty collection rather than null.
            if (dataTable.Rows.Count > 0)
            {
                rlayoutImageSC = FillLayoutImages(dataTable);
            }

            // The list is added as a single collection and serialized by ref.
            rListContainer.AddCollection(rlayoutImageSC);

            rServiceResponse = BLLCompressor.Serialize(ref rListContainer);
            return rServiceResponse;
        }

        private static List<LayoutImageSC> FillLayoutImages(DataTable mDbDataReader)
        {
            List<LayoutImageSC> rLayoutImageSC1 = null;

            // ImageData falls back to an empty byte array for DBNull, and any other value must be
            // a byte[] or the cast throws InvalidCastException. ReportCode comes from NREPORTID
            // and PBLOBSTRING is copied as text.
            rLayoutImageSC1 = (from DataRow dr in mDbDataReader.Rows
                               select new LayoutImageSC()
                               {
                                   ReportCode = BLLConverter.GetInt32(dr, "NREPORTID"),
                                   ReportName = BLLConverter.GetString(dr, "CREPORTNAME"),
                                   ImageData = dr["PBLOBIMAGE"] != DBNull.Value ? (byte[])dr["PBLOBIMAGE"] : new byte[0],
                                   PBLOBSTRING = BLLConverter.GetString(dr, "PBLOBSTRING")

                               }).ToList();

            return rLayoutImageSC1;
        }


        /// <summary>
        /// Fills the selected client sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <returns></returns>
        private static List<SelectedClientSC> FillSelectedClientSC(DataTable vDataTable)
        {
            // The new list here is discarded: an empty table returns null, and otherwise the query
            // result replaces it.
            List<SelectedClientSC> rSelectedClientSC = new List<SelectedClientSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            // The group code is read from the lowercase column cgroupcode, and the omit and
            // digital-status flags are copied as text.
            rSelectedClientSC = (from DataRow dr in vDataTable.Rows
                                 select new SelectedClientSC()
                                 {
                                     nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                     cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                     cClientName = BLLConverter.GetString(dr, "cClientName"),
                                     cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                     cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                     cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                                     cPClientAddress1 = BLLConverter.GetString(dr, "cPClientAddress1"),
                                     cEasiFacility = BLLConverter.GetString(dr, "cEasiFacility"),
                                     cEasiestFacility = BLLConverter.GetString(dr, "cEasiestFacility"),
                                     cOmittransactionstatement = BLLConverter.GetString(dr, "cOmittransactionstatement"),
                                     cOmitBoHoldingStatement = BLLConverter.GetString(dr, "cOmitBoHoldingStatement"),
                                     cOmitBill = BLLConverter.GetString(dr, "cOmitBill"),
                                     cOmitTranstmtWhileBillPrn = BLLConverter.GetString(dr, "cOmitTranstmtWhileBillPrn"),
                                     cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus")


                                 }).ToList();

            return rSelectedClientSC;
        }

        #region vw List
        /// <summary>
        /// Fills the global bill sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <param name="vWindowType">Type of the v window.</param>
        /// <param name="vDisplayBillNo">The v display bill no.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillFirstPageSC> FillvwGlobBillFirstPageSC(DataTable vDataTable, WindowType vWindowType, bool vDisplayBillNo)
        {
            // There is no empty check, so zero rows give an empty list, not null. The GST fields
            // go through GetGSTColumns, so they are 0 or null outside the GST windows, and
            // nbillnumber is 0 unless vDisplayBillNo is true.
            List<vwRptGlobBillFirstPageSC> mRptGlobBillFirstPageList = new List<vwRptGlobBillFirstPageSC>();

            mRptGlobBillFirstPageList = (from DataRow dr in vDataTable.Rows
                                         select new vwRptGlobBillFirstPageSC()
                                         {
                                             // cClientBoId1 repeats the BOID and dBilldate is kept
                                             // as text. cBillnumber is copied as is, without the
                                             // "0"-to-space rule of
                                             // FillReportGlobalBillFirstPageSC.
                                             nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                             cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                             cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                             cClientName = BLLConverter.GetString(dr, "cClientName"),
                                             nFeescode = BLLConverter.GetInt32(dr, "nFeescode"),
                                             cFeesDescription = BLLConverter.GetString(dr, "cFeesDescription"),
                                             cClientBoId1 = BLLConverter.GetString(dr, "cClientBoId"),
                                             nBillvalue = BLLConverter.GetDouble(dr, "nBillvalue"),
                                             cBillnumber = BLLConverter.GetString(dr, "cBillnumber"),
                                             cDBilldate = BLLConverter.GetString(dr, "cDBilldate"),
                                             dBilldate = BLLConverter.GetString(dr, "dBilldate"),
                                             cDStartTransactionDate = BLLConverter.GetString(dr, "cdStartTransactionDate"),
                                             cDEndTransactionDate = BLLConverter.GetString(dr, "cdEndTransactionDate"),
                                             nBillAmount = BLLConverter.GetDouble(dr, "nBillAmount"),
                                             cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                                             cDpStatusDescription = BLLConverter.GetString(dr, "cDpStatusDescription"),
                                             nDiffChg = BLLConverter.GetDouble(dr, "nDiffChg"),
                                             cFamilyName = BLLConverter.GetString(dr, "cFamilyName"),
                                             NCGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NCGSTSTAX"),
                                             NSGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NSGSTSTAX"),
                                             NIGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NIGSTSTAX"),
                                             NUGSTSTAX = GetGSTColumns<double>(vWindowType, dr, "NUGSTSTAX"),
                                             NCGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NCGSTPERCENT"),
                                             NSGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSGSTPERCENT"),
                                             NIGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NIGSTPERCENT"),
                                             NUGSTPERCENT = GetGSTColumns<double>(vWindowType, dr, "NUGSTPERCENT"),
                                             CCLIENTGSTNO = GetGSTColumns<string>(vWindowType, dr, "cclientgstno"),
                                             cgstservicestatenumber = GetGSTColumns<string>(vWindowType, dr, "cgstservicestatenumber"),
                                             CCLIENTSERVICESTATE = GetGSTColumns<string>(vWindowType, dr, "cclientservicestate"),
                                             coblcclientstate = GetGSTColumns<string>(vWindowType, dr, "coblcclientstate"),
                                             ninvoicenumber = GetGSTColumns<long>(vWindowType, dr, "ninvoicenumber"),
                                             cinvoicenumber = GetGSTColumns<string>(vWindowType, dr, "cinvoicenumber"),
                                             nbillnumber = vDisplayBillNo ? GetGSTColumns<long>(vWindowType, dr, "nbillnumber") : 0,
                                             NSERVICETAXKERALAPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALAPERCENT"),
                                             NSERVICETAXKERALA = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALA"),
                                             NSTAMPDUTY = GetGSTColumns<double>(vWindowType, dr, "NSTAMPDUTY"),

                                         }).ToList();

            return mRptGlobBillFirstPageList;
        }

        /// <summary>
        /// Fills the v GLOB bill tran all sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillTranAllSC> FillvwGlobBillTranAllSC(DataTable vDataTable)
        {
            // There is no empty check, so zero rows give an empty list.
            List<vwRptGlobBillTranAllSC> mRptGlobBillTranAllSC = new List<vwRptGlobBillTranAllSC>();

            mRptGlobBillTranAllSC = (from DataRow dr in vDataTable.Rows
                                     select new vwRptGlobBillTranAllSC()
                                     {
                                         // Rates are read through GetNullableDouble, unlike the
                                         // GetDouble used in FillReportALLTranscationSC. Twelve-X
                                         // ISIN rows get "Add. Chg." as their transaction type but
                                         // keep their ISIN code, and no running quantity is
                                         // computed here.
                                         nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                         cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                         nBillnumber = BLLConverter.GetDouble(dr, "nBillnumber"),
                                         dTransactiondate = BLLConverter.GetString(dr, "dTransactiondate"),
                                         cdTransactiondate = BLLConverter.GetString(dr, "cdTransactiondate"),
                                         cTransactionbilled = BLLConverter.GetString(dr, "cTransactionbilled"),
                                         cDrCr = BLLConverter.GetString(dr, "cDrCr"),
                                         nQuantity = BLLConverter.GetDouble(dr, "nQuantity"),
                                         cIsincode = BLLConverter.GetString(dr, "cIsincode"),
                                         nRateApplied = BLLConverter.GetNullableDouble(dr, "nRateApplied"),
                                         nManualRate = BLLConverter.GetNullableDouble(dr, "nManualRate"),
                                         nCdslRateApplicable = BLLConverter.GetDouble(dr, "nCdslRateApplicable"),
                                         cIsinShortname = BLLConverter.GetString(dr, "cIsinShortname"),
                                         cCdslDescription = BLLConverter.GetString(dr, "cCdslDescription"),
                                         nCdslTransactionNo = BLLConverter.GetInt64(dr, "nCdslTransactionNo"),
                                         nFeescode = BLLConverter.GetInt32(dr, "nFeescode"),
                                         cFeesDescription = BLLConverter.GetString(dr, "cFeesDescription"),
                                         nFlag = BLLConverter.GetInt32(dr, "nFlag"),
                                         cTransactionTypedata = BLLConverter.GetString(dr, "cTransactionTypedata"),
                                         nDrnNumber = BLLConverter.GetInt64(dr, "nDrnNumber"),
                                         Mainflag = BLLConverter.GetInt32(dr, "Mainflag"),
                                         cTransactiontype = BLLConverter.GetString(dr, "cIsincode") == "XXXXXXXXXXXX" ? "Add. Chg." : BLLConverter.GetString(dr, "cTransactiontype"),

                                     }).ToList();

            return mRptGlobBillTranAllSC;
        }

        /// <summary>
        /// Fills the v glob bill tran only sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillTranOnlySC> FillvwGlobBillTranOnlySC(DataTable vDataTable)
        {
            // Zero rows give an empty list.
            List<vwRptGlobBillTranOnlySC> mRptGlobBillTranOnlySC = new List<vwRptGlobBillTranOnlySC>();

            mRptGlobBillTranOnlySC = (from DataRow dr in vDataTable.Rows
                                      select new vwRptGlobBillTranOnlySC()
                                      {
                                          // cDrCr is null when mflag is 1 and otherwise the raw
                                          // column value, not the B/S letters from GetBuySell.
                                          // Mainflag is read from the same mflag column.
                                          nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                          cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                          cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                          cClientName = BLLConverter.GetString(dr, "cClientName"),
                                          nBillnumber = BLLConverter.GetDouble(dr, "nBillnumber"),
                                          dTransactiondate = BLLConverter.GetDateTime(dr, "dTransactiondate"),
                                          cDTransactiondate = BLLConverter.GetString(dr, "cDTransactiondate"),
                                          cTransactionbilled = BLLConverter.GetString(dr, "cTransactionbilled"),
                                          cDrCr = BLLConverter.GetInt32(dr, "mflag") == 1 ? null : BLLConverter.GetString(dr, "cDrCr"),
                                          nQuantity = BLLConverter.GetDouble(dr, "nQuantity"),
                                          cIsincode = BLLConverter.GetString(dr, "cIsincode"),
                                          nRateApplied = BLLConverter.GetDouble(dr, "nRateApplied"),
                                          nManualRate = BLLConverter.GetDouble(dr, "nManualRate"),
                                          nCdslRateApplicable = BLLConverter.GetDouble(dr, "nCdslRateApplicable"),
                                          cIsinShortname = BLLConverter.GetString(dr, "cIsinShortname"),
                                          cCdslDescription = BLLConverter.GetString(dr, "cCdslDescription"),
                                          nFeescode = BLLConverter.GetInt32(dr, "nFeescode"),
                                          cFeesDescription = BLLConverter.GetString(dr, "cFeesDescription"),

                                          Mainflag = BLLConverter.GetInt32(dr, "mflag"),

                                      }).ToList();

            return mRptGlobBillTranOnlySC;
        }

        /// <summary>
        /// Fills the v glob bill ledger sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillLedgerSC> FillvwGlobBillLedgerSC(DataTable vDataTable)
        {
            // Zero rows give an empty list.
            List<vwRptGlobBillLedgerSC> mRptGlobBillLedgerSC = new List<vwRptGlobBillLedgerSC>();

            mRptGlobBillLedgerSC = (from DataRow dr in vDataTable.Rows
                                    select new vwRptGlobBillLedgerSC()
                                    {
                                        // Voucher numbers go through Vouchrdisp. nbankreco is 1
                                        // when the trimmed voucher is shorter than two characters,
                                        // when it is "-A", or when it starts with anything other
                                        // than "RE" or "PY"; for "RE" and "PY" vouchers it takes
                                        // the nbankreco column. For example, "RE0045" with
                                        // nbankreco 0 gives 0 and "JV12" gives 1. The prefix is
                                        // taken from the untrimmed text, so " RE1" gives 1.
                                        nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                        cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                        cDLedgerDate = BLLConverter.GetString(dr, "cDLedgerDate"),

                                        cLedgerVoucherNumber = Vouchrdisp(BLLConverter.GetString(dr, "cLedgerVoucherNumber")),

                                        cBankCode = BLLConverter.GetString(dr, "cBankCode"),
                                        cBankChequeNo = BLLConverter.GetString(dr, "cBankChequeNo"),
                                        cLedgerNarration = BLLConverter.GetString(dr, "cLedgerNarration"),
                                        nLedgerDebitAmt = BLLConverter.GetNullableDouble(dr, "nLedgerDebitAmt"),
                                        nLedgerCreditAmt = BLLConverter.GetNullableDouble(dr, "nLedgerCreditAmt"),
                                        dDate = BLLConverter.GetString(dr, "dDate"),
                                        nBalqty = BLLConverter.GetDouble(dr, "nBalqty"),
                                        nbankreco = BLLConverter.GetString(dr, "cLedgerVoucherNumber").Trim().Length < 2 ? 1 : BLLConverter.GetString(dr, "cLedgerVoucherNumber") == "-A" ? 1 : (BLLConverter.GetString(dr, "cLedgerVoucherNumber").Substring(0, 2) == "RE" || BLLConverter.GetString(dr, "cLedgerVoucherNumber").Substring(0, 2) == "PY") ? BLLConverter.GetInt32(dr, "nbankreco") : 1

                                    }).ToList();
            return mRptGlobBillLedgerSC;
        }

        public static string Vouchrdisp(string vLedgerVoucherNumber)
        {
            // Only an exact ordinal match counts: "-A" becomes "OPng", while "-a", " -A" or null
            // pass through unchanged.
            if (string.CompareOrdinal(vLedgerVoucherNumber, "-A") == 0)
            {
                vLedgerVoucherNumber = "OPng";
            }

            return vLedgerVoucherNumber;
        }

        /// <summary>
        /// Fills the v glob bill summary sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillSummarySC> FillvwGlobBillSummarySC(DataTable vDataTable)
        {
            List<vwRptGlobBillSummarySC> mRptGlobBillSummarySC = null;

            // Unlike the other vw fills, an empty table returns null.
            if (vDataTable.Rows.Count == 0)
                return null;

            mRptGlobBillSummarySC = (from DataRow dr in vDataTable.Rows
                                     select new vwRptGlobBillSummarySC()
                                     {
                                         nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                         cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),

                                         dBillDate = BLLConverter.GetDateTime(dr, "dBillDate"),
                                         cBillNumber = BLLConverter.GetString(dr, "cBillNumber"),
                                         cDStartTransactionDate = BLLConverter.GetString(dr, "cDStartTransactionDate"),
                                         cDEndTransactionDate = BLLConverter.GetString(dr, "cDEndTransactionDate"),
                                         nBillAmount = BLLConverter.GetNullableDouble(dr, "nBillAmount")
                                     }).ToList();
            return mRptGlobBillSummarySC;
        }

        /// <summary>
        /// Fills the v glob RPT report note.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <param name="mGlobRptReportNote">The m glob RPT report note.</param>
        /// <returns></returns>
        public static List<vwRptReportNoteSC> FillvwGlobRptReportNote(DataTable vDataTable, List<vwRptReportNoteSC> mGlobRptReportNote)
        {
            // The incoming list is replaced at once, so its contents never reach the result, and
            // zero rows give an empty list.
            mGlobRptReportNote = new List<vwRptReportNoteSC>();

            mGlobRptReportNote = (from DataRow dr in vDataTable.Rows
                                  select new vwRptReportNoteSC()
                                  {
                                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                      nCode = BLLConverter.GetInt32(dr, "nCode"),
                                      cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                      cNotes2 = BLLConverter.GetString(dr, "cNotes2"),
                                      cNotes3 = BLLConverter.GetString(dr, "cNotes3"),
                                      cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                      cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                      cNotes6 = BLLConverter.GetString(dr, "cNotes6"),

                                  }).ToList();
            return mGlobRptReportNote;
        }

        /// <summary>
        /// Fills the v glob RPT report note.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <param name="payduedate"></param>
        /// <param name="mGlobRptReportNote">The m glob RPT report note.</param>
        /// <returns></returns>
        public static List<vwRptReportNoteSC> FillvwGlobRptBillReportNote(DataTable vDataTable, string payduedate, List<vwRptReportNoteSC> mGlobRptReportNote)
        {
            // The incoming list is replaced here too. A "*" in cNotes2 or cNotes3 is replaced by
            // fixed wording, and the cNotes3 text embeds payduedate as given; other values and the
            // other notes are copied unchanged.
            mGlobRptReportNote = new List<vwRptReportNoteSC>();

            mGlobRptReportNote = (from DataRow dr in vDataTable.Rows
                                  select new vwRptReportNoteSC()
                                  {
                                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                      nCode = BLLConverter.GetInt32(dr, "nCode"),
                                      cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                      cNotes2 = BLLConverter.GetString(dr, "cNotes2") == "*" ? "Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order " : BLLConverter.GetString(dr, "cNotes2"),
                                      cNotes3 = BLLConverter.GetString(dr, "cNotes3") == "*" ? "Please make the above payments before " + payduedate + " ,please ignore the bill if you have already paid  " : BLLConverter.GetString(dr, "cNotes3"),
                                      cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                      cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                      cNotes6 = BLLConverter.GetString(dr, "cNotes6")

                                  }).ToList();
            return mGlobRptReportNote;
        }

        /// <summary>
        /// Fills the v glob bill client list sc.
        /// </summary>
        /// <param name="vDataTable">The v data table.</param>
        /// <param name="mRptGlobBillClientListSC">The m RPT glob bill client list sc.</param>
        /// <returns></returns>
        public static List<vwRptGlobBillClientListSC> FillvwGlobBillClientListSC(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            // As in the note fills, the passed list is replaced, so a caller that AddRanges the
            // result into that same list gets each row once.
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();

            mRptGlobBillClientListSC = (from DataRow dr in vDataTable.Rows
                                        select new vwRptGlobBillClientListSC()
                                        {
                                            // State, country, telephone and fax are kept as
                                            // separate fields here rather than combined as in
                                            // GlobalBillMainSC.
                                            nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                            cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                            cClientName = BLLConverter.GetString(dr, "cClientName"),
                                            cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                                            cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                                            cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                                            cClientCity = BLLConverter.GetString(dr, "cClientCity"),
                                            cClientState = BLLConverter.GetString(dr, "cClientState"),
                                            cClientCountry = BLLConverter.GetString(dr, "cClientCountry"),
                                            cClientPinCode = BLLConverter.GetString(dr, "cClientPinCode"),
                                            cClientTelePhoneno = BLLConverter.GetString(dr, "cClientTelePhoneno"),
                                            cClientFaxno = BLLConverter.GetString(dr, "cClientFaxno"),
                                            cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                            cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                            cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                                            cFamilyName = BLLConverter.GetString(dr, "cFamilyName"),
                                        }).ToList();
            return mRptGlobBillClientListSC;
        }

        #endregion

        /// <summary>
        /// Appends one line to a daily log file under log\Err in the application base directory,
        /// named SendMailMessageLog + lcFileCode + the day as ddMMyyyy + .log. The line is
        /// lcExchange followed directly by "Date : ", the dd/MM/yyyy date, the time and the
        /// message. FileMode.Append creates a missing file but not a missing folder, in which case
        /// File.Open throws to the caller. It returns "OK" whenever it completes.
        /// </summary>
        public static string WriteMessageLogEmailBill(string lcExchange, string lcFileCode, string lcMessage)
        {
            string vLogLine, vLocFileName;
            // The time uses hh, a 12-hour clock with no AM/PM marker, so morning and evening
            // entries can show the same time text.
            vLogLine = lcExchange +
            "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") +
                " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") +
                " Message : " + lcMessage;

            // Both date strings round-trip through DateTime.ToString and Convert.ToDateTime with
            // the current culture before the fixed formats are applied.
            vLocFileName = AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\SendMailMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileShare.ReadWrite lets other readers and writers keep the file open at the same
            // time. Disposing the StreamWriter also closes this FileStream.
            FileStream mFileStream = System.IO.File.Open(vLocFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter mFileLogWriter = new StreamWriter(mFileStream))
            {
                // WriteLine adds the platform newline, so each call appends one line.
                mFileLogWriter.WriteLine(vLogLine);

                // Close flushes the line and closes the FileStream, so the using block's Dispose
                // afterwards has nothing left to release.
                mFileLogWriter.Close();
            }
            return "OK";
        }
    }
}
