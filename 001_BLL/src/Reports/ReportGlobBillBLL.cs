/*
 * Turns the bill data sets returned by ReportGlobBillDAL into report objects, and most methods
 * return them compressed through BLLCompressor. GetGlobBillReportDataPrint is the main path. It
 * first reads the closing-rate market date, then fetches the named tables of the bill data set.
 * For Print it fills flat view lists in a fixed order. For every other output it builds one
 * GlobalBillMainSC per client and moves that client's transactions, first page, holdings, ledger
 * and summary onto it through FillAllClientsDetails. The running quantity in transaction rows
 * depends on static fields that persist between calls, so rows must arrive grouped by client, ISIN
 * and transaction type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using Model;
using Model.Reports;
using DAL.Reports;
using Model.Authentication;
using Ionic.Zip;
using System.IO;
using Ionic.Zlib;
using System.Web;
using System.Net.Sockets;
using System.Net.Mail;
using System.Text;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Security.Authentication;


namespace BLL.Reports
{
    public sealed class ReportGlobBillBLL
    {
        /// <summary>
        /// User context handed to every ReportGlobBillDAL this class creates. Its CISDISABLEMASK
        /// value is passed down as the switch that decides whether client e-mail, phone and PAN
        /// values are masked in the bill records.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ReportGlobBillBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Loads the selectable clients for one firm, user and financial year and returns them
        /// compressed. An empty result table makes FillSelectedClientSC return null, and this
        /// method then returns null instead of a ServiceResponse, so callers must check for null.
        /// </summary>
        public ServiceResponse GetBoGlobSingle(int vFirmnumber, string vUsername, string vFinancialyear)
        {
            List<SelectedClientSC> mSelctedclient = null;
            DataTable mDataTable = null;
            ReportGlobBillDAL mReportDAL = new ReportGlobBillDAL(CurrUserObj);
            mDataTable = mReportDAL.GetBoGlobSingle(vFirmnumber, vUsername, vFinancialyear);
            mSelctedclient = FillSelectedClientSC(mDataTable);
            if (mSelctedclient != null)
            return BLLCompressor.Serialize(ref mSelctedclient);
            else return null;
        }

        /// <summary>
        /// Returns the client list used to pick recipients for digital bills, uncompressed and
        /// sorted by BOID. It blanks CFROMCLIENTID and CTOCLIENTID on the caller's own object
        /// before the query, so the caller sees those fields cleared afterwards. An empty result is
        /// reported through DALException.SendMessage.
        /// </summary>
        public List<ReportClientListSC> GetDigitalGlobalBillClientList(GlobalBillSC vGlobalBillSC)
        {
            vGlobalBillSC.CFROMCLIENTID = String.Empty;
            vGlobalBillSC.CTOCLIENTID = String.Empty;
            DataSet ds = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReportforDigi(vGlobalBillSC);
            var mEnumReportClientListSC = FillClientListForDigital(ds.Tables[0]);
            if (mEnumReportClientListSC == null || mEnumReportClientListSC.Count == 0)
                DAL.DALException.SendMessage("No Data Found for this criteria");
            return mEnumReportClientListSC;
        }

        /// <summary>
        /// Compressed form of the digital client list. It deserializes the GlobalBillSC from the
        /// request and keeps its client-id range as sent, unlike GetDigitalGlobalBillClientList. It
        /// then wraps the sorted list as the single item of an unindexed ListContainer. A null
        /// request yields a null response without touching the database.
        /// </summary>
        public ServiceResponse GetDigitalGlobalBillReportData(ServiceRequest vGlobalBillSC)
        {
            ServiceResponse mServiceResponse = null;
            if (vGlobalBillSC != null)
            {
                GlobalBillSC mGlobalBillSC = BLLCompressor.DeSerialize<GlobalBillSC>(vGlobalBillSC);
                DataSet ds = new DataSet();
                ds = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReportforDigi(mGlobalBillSC);
                var mEnumReportClientListSC = FillClientListForDigital(ds.Tables[0]);
                if (mEnumReportClientListSC == null || mEnumReportClientListSC.Count == 0)
                    DAL.DALException.SendMessage("No Data Found for this criteria");
                ListContainer mListContainer = new ListContainer();
                mListContainer.Add(mEnumReportClientListSC);
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
                return mServiceResponse;
            }
            return mServiceResponse;
        }

        /// <summary>
        /// Builds the numbered client list for the e-mail and digital path, and returns null for
        /// null or empty input. SrNo comes from a counter captured by the query and advanced once
        /// per row as ToList enumerates, so the numbers run 1..n in table order. The address is one
        /// string that BLLHelper.FormatAddress assembles from three address lines, the city and the
        /// pin code.
        /// </summary>
        private List<ReportClientListSC> FillClientList(DataTable vDataTable)
        {
            List<ReportClientListSC> x;
            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count == 0)
                return null;

            int i = 1;

            x = (from DataRow dr in vDataTable.Rows
                 select new ReportClientListSC()
                 {
                     SrNo = i++,
                     BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     BRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"), BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"), BLLConverter.GetString(dr, "CCLIENTCITY"), BLLConverter.GetString(dr, "CCLIENTPINCODE"))
                 }).ToList();
            return x;
        }

        /// <summary>
        /// Same mapping as FillClientList, plus the firm number, e-mail, CC, BCC and PAN columns,
        /// which are copied as stored with no masking. The counter advances while OrderBy reads the
        /// source, so SrNo keeps table order and is not renumbered after sorting. For example,
        /// table rows B then A come out as A with SrNo 2, then B with SrNo 1.
        /// </summary>
        private List<ReportClientListSC> FillClientListForDigital(DataTable vDataTable)
        {
            List<ReportClientListSC> x;
            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count == 0)
                return null;
            int i = 1;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportClientListSC()
                 {
                     SrNo = i++,
                     BOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     CLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     BRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"), BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"), BLLConverter.GetString(dr, "CCLIENTCITY"), BLLConverter.GetString(dr, "CCLIENTPINCODE")),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                     CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                     CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                     CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER")
                 }).OrderBy(client => client.BOID).ToList();
            return x;
        }

        /// <summary>
        /// Reads a tax column only for the three GST window types. For any other window, and for
        /// any T other than string, double or long, it returns default(T), so callers get 0 or null
        /// without the column being read. The dynamic cast lets one generic method return each
        /// converter's result as T. Example: for BillGST and T double, NCGSTPERCENT is read, while
        /// for a non-GST window the same call gives 0.
        /// </summary>
        private static T GetGSTColumns<T>(WindowType vWindowType, DataRow vDataRow, string vColumnName)
        {
            if (vWindowType == WindowType.BillGST || vWindowType == WindowType.BillGSTComposite || vWindowType == WindowType.BillGSTServiceTax)
            {
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.String:
                        return (dynamic)BLLConverter.GetString(vDataRow, vColumnName);
                    case TypeCode.Double:
                        return (dynamic)BLLConverter.GetDouble(vDataRow, vColumnName);
                    case TypeCode.Int64:
                        return (dynamic)BLLConverter.GetInt64(vDataRow, vColumnName);
                }
            }
            return default(T);
        }

        /// <summary>
        /// Builds the header records for the e-mail and digital bills, one per client, with each
        /// record's accounting section filled in. The mask flag travels in the vUsername argument:
        /// GetGlobBillReportDataPrint passes the user's CISDISABLEMASK there, not a user name.
        /// </summary>
        private static List<GlobalBillMainSC> FillGlobalBillMainSCTest(DataSet vDataSet, string vFinancialYear, DataTable vDataTable, WindowType vWindowType, string vUsername)
        {
            List<GlobalBillMainSC> x;
            // Only the client list is checked for rows. An empty Tables[0] just yields an empty
            // list, not null.
            if (vDataTable.Rows.Count == 0)
                return null;

            x = null;
            
            // Inner join on CCLIENTBOID, so a client missing from either table produces no record,
            // and a BOID repeated on both sides produces one record per matching pair.
            // Field<string> needs CCLIENTBOID to be a string column in both tables.
            x = (from data in vDataTable.AsEnumerable()
                 join dbquery in vDataSet.Tables[0].AsEnumerable() on data.Field<string>("CCLIENTBOID") equals dbquery.Field<string>("CCLIENTBOID")
                 select new GlobalBillMainSC
                 {
                     // Each balance is stored twice: as the raw number, and as a string holding
                     // the absolute value with Cr for a negative amount, NIL for zero and Dr for a
                     // positive one. COTHERBAL is built from NOTHERBAL minus NBILLTOTAMT. CTOTAL
                     // passes that difference and NBILLTOTAMT separately to GetTotal, so the bill
                     // amount cancels and the string reflects NPREVBAL + NOTHERBAL − NPAYBAL.
                     // TOTAL is the same sum as a number. The ORIGINAL fields
                     // keep the unmasked column values.
                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dbquery, "CCLIENTBOID")),
                     NFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NFIRMNUMBER"),
                     CCLIENTBOID = BLLConverter.GetString(dbquery, "CCLIENTBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dbquery, "CCLIENTNAME"),
                     CBRANCHNAME = BLLConverter.GetString(dbquery, "CBRANCHNAME"),
                     CBILLCLBOID = BLLConverter.GetString(dbquery, "CBILLCLBOID"),
                     NBILLFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NBILLFIRMNUMBER"),
                     CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dbquery, "CDSTARTTRANSACTIONDATE"),
                     CDENDTRANSACTIONDATE = BLLConverter.GetString(dbquery, "CDENDTRANSACTIONDATE"),
                     CHOLDCLBOID = BLLConverter.GetString(dbquery, "CHOLDCLBOID"),
                     NHOLDFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NHOLDFIRMNUMBER"),
                     COMITBILL = BLLConverter.GetString(dbquery, "COMITBILL"),
                     CFAMILYNAME = BLLConverter.GetString(dbquery, "CFAMILYNAME"),
                     CDPSTATUSDESCRIPTION = BLLConverter.GetString(dbquery, "CDPSTATUSDESCRIPTION"),
                     CPREVBAL = BLLConverter.GetDouble(dbquery, "NPREVBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL"))) + " Dr",
                     NPREVBAL = BLLConverter.GetDouble(dbquery, "NPREVBAL"),
                     CPAYBAL = BLLConverter.GetDouble(dbquery, "NPAYBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL"))) + " Dr",
                     NPAYBAL = BLLConverter.GetDouble(dbquery, "NPAYBAL"),
                     COTHERBAL = BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Dr",
                     NOTHERBAL = BLLConverter.GetDouble(dbquery, "NOTHERBAL"),
                     CBILLTOTAMT = BLLConverter.GetDouble(dbquery, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Dr",
                     NBILLTOTAMT = BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"),
                     CTOTAL = GetTotal(BLLConverter.GetDouble(dbquery, "NPREVBAL"), BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"), BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"), BLLConverter.GetDouble(dbquery, "NPAYBAL")),
                     TOTAL = BLLConverter.GetDouble(dbquery, "NPREVBAL") + BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NPAYBAL"),
                     CFAMILYCODE = BLLConverter.GetString(dbquery, "CFAMILYCODE"),
                     CBRANCHCODE = BLLConverter.GetString(dbquery, "CBRANCHCODE"),
                     CEMAILADDRESS = getemail1(BLLConverter.GetString(dbquery, "CEMAILADDRESS"), vUsername),
                     CEMAILADDRESSORIGINAL = BLLConverter.GetString(dbquery, "CEMAILADDRESS"),
                     CCLIENTADDRESS1 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS1"),
                     CCLIENTADDRESS2 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS2"),
                     CCLIENTADDRESS3 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS3"),
                     CCLIENTCITYPIN = BLLConverter.GetString(dbquery, "CCLIENTCITYPIN"),
                     CCLIENTSTATECOUNTRY = BLLConverter.GetString(dbquery, "CCLIENTSTATECOUNTRY"),
                     CCLIENTCITYSTATPIN = BLLConverter.GetString(dbquery, "CCLIENTCITYSTATPIN"),
                     CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobilefax(BLLConverter.GetString(dbquery, "CCLIENTTELEPHONENO"), BLLConverter.GetString(dbquery, "CCLIENTFAXNO"), vUsername),
                     CCLIENTPHONEFAXNOORIGINAL = BLLConverter.GetString(dbquery, "CCLIENTPHONEFAXNO"),
                     CLDCLIENTCODE = BLLConverter.GetString(dbquery, "CLDCLIENTCODE"),
                     CCLIENTSHNAME = BLLConverter.GetString(dbquery, "CCLIENTSHNAME"),
                     CCLIENTTHNAME = BLLConverter.GetString(dbquery, "CCLIENTTHNAME"),
                     CCUSTOMERSTATUS = BLLConverter.GetString(dbquery, "CCUSTOMERSTATUS"),
                     CCUSTOMERSUBSTATUS = BLLConverter.GetString(dbquery, "CCUSTOMERSUBSTATUS"),
                     CDPSTATUSDESCRIPTION1 = BLLConverter.GetString(dbquery, "CDPSTATUSDESCRIPTION1"),
                     CGUARDIANNAME = BLLConverter.GetString(dbquery, "CGUARDIANNAME"),
                     CCUSTOMERCATEGORY = BLLConverter.GetString(dbquery, "CCUSTOMERCATEGORY"),
                     CCLIENTPOA = BLLConverter.GetString(dbquery, "CCLIENTPOA"),
                     CEMAILADDRESSCC = BLLConverter.GetString(dbquery, "CEMAILADDRESSCC"),
                     CEMAILADDRESSBCC = BLLConverter.GetString(dbquery, "CEMAILADDRESSBCC"),
                     CFINANCIALYEAR = vFinancialYear,
                     CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dbquery, "cClientItPan"), vUsername),
                     CITPANNUMBERORIGINAL = BLLConverter.GetString(dbquery, "cClientItPan"),
                     nserviceaccode = BLLConverter.GetInt64(dbquery, "nserviceaccode"),
                     CSACDESC = BLLConverter.GetString(dbquery, "CSACDESC"),
                     ReportGlobalAccountingInfo = FillReportGlobalAccountingInfo(BLLConverter.GetInt32(dbquery, "NFIRMNUMBER"), BLLConverter.GetString(dbquery, "CCLIENTBOID"), BLLConverter.GetDouble(dbquery, "NPAYBAL"), BLLConverter.GetDouble(dbquery, "NPREVBAL"), BLLConverter.GetDouble(dbquery, "NOTHERBAL"), BLLConverter.GetDouble(dbquery, "NBILLTOTAMT")),
                 }).ToList();

            return x;
        }


        /// <summary>
        /// Maps every row of the all-transactions table for the e-mail and digital path; an empty
        /// table gives null. Rows whose ISIN is the twelve-X code are labelled Additional Charges
        /// and get a null ISIN, a blank transaction type and a zero running quantity. Quantities
        /// are split into NCRQTY for C rows and NDRQTY for D rows. TOTAL takes the manual rate when
        /// it is positive, otherwise the applied rate.
        /// </summary>
        private static List<ReportALLTranscationSC> FillReportALLTranscationSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportALLTranscationSC> x = null;
            OldName = string.Empty;
            result = 0;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportALLTranscationSC()
                 {
                     // TOTALQty is a running figure kept by getNetBalance and keyed on BOID + ISIN
                     // + transaction type. It restarts at zero whenever the key differs from the
                     // previous row's, so each key's rows must be listed together and in the
                     // wanted order. The credit quantity is passed first, so a C row lowers the
                     // figure and a D row raises it. Example: D 10 then C 4 on one key give 10,
                     // then 6. Additional-charge rows never call getNetBalance.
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
                     NTRANSACTIONTYPE = BLLConverter.GetInt32(dr, "NTRANSACTIONTYPE"),
                     NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                     MAINFLAG = BLLConverter.GetInt32(dr, "MAINFLAG"),
                     CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? " " : BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                     CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                     NCRQTY = BLLConverter.GetString(dr, "CDRCR") == "D" ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")),
                     NDRQTY = BLLConverter.GetString(dr, "CDRCR") == "C" ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")),
                     TOTAL = BLLConverter.GetDouble(dr, "NMANUALRATE") > 0 ? BLLConverter.GetDouble(dr, "NMANUALRATE") : BLLConverter.GetDouble(dr, "NRATEAPPLIED"),

                     TOTALQty = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? 0 : getNetBalance(BLLConverter.GetString(dr, "CDRCR") == "C" ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY")),
                                             BLLConverter.GetString(dr, "CDRCR") == "D" ? 0 : GetQuantity(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetString(dr, "CISINCODE"), BLLConverter.GetDouble(dr, "NQUANTITY"))
                                             , BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode") + BLLConverter.GetString(dr, "cTransactiontype")),
                     cfreeorder = BLLConverter.GetString(dr, "cfreeorder")
                 }).ToList<ReportALLTranscationSC>();
            return x;
        }

        /// <summary>
        /// Builds first-page fee lines for the e-mail and digital path. The join with the client
        /// list only decides whether to go on: if no first-page row has a BOID in vMainQuery, the
        /// method returns null. Checking Any() first also avoids CopyToDataTable, which throws on
        /// an empty sequence. When at least one row matches, the list is built from every row of
        /// vDataTable.
        /// </summary>
        private static List<ReportGlobalBillFirstPageSC> FillReportGlobalBillFirstPageSC(DataTable vDataTable, DataTable vMainQuery, WindowType vWindowType,bool vIsDisplayBillno)
        {
            var CheckRecord = from data in vMainQuery.AsEnumerable()
                              join SelectData in vDataTable.AsEnumerable() on data.Field<string>("CCLIENTBOID") equals SelectData.Field<string>("CCLIENTBOID")
                              select SelectData;
            
            DataTable vMainTable = CheckRecord.Any() ? CheckRecord.CopyToDataTable() : null;
             if (vMainTable == null) return null;
             
             if(vDataTable.Rows.Count == 0)
                return null;

            CalculateCrDr obj = new CalculateCrDr();
            List<ReportGlobalBillFirstPageSC> x = null;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportGlobalBillFirstPageSC()
                 {
                     // A bill number of "0" is shown as a single space. The GST, Kerala
                     // service-tax and stamp-duty fields are read only for GST windows and are
                     // otherwise 0 or null. Balance repeats ndiffchg for those windows.
                     // nbillnumber is read only when vIsDisplayBillno is true and the window is a
                     // GST one; otherwise it is 0.
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                     CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                     CCLIENTBOID1 = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"),
                     CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER") == "0" ? " " : BLLConverter.GetString(dr, "CBILLNUMBER"),
                     CDBILLDATE = BLLConverter.GetString(dr, "CDBILLDATE"),
                     DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                     CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dr, "CDSTARTTRANSACTIONDATE"),
                     CDENDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDENDTRANSACTIONDATE"),
                     NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT"),
                     CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                     CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                     NDIFFCHG = BLLConverter.GetDouble(dr, "NDIFFCHG"),
                     CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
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
                     nbillnumber= vIsDisplayBillno==true? GetGSTColumns<long>(vWindowType, dr, "nbillnumber"):0,
                     NSERVICETAXKERALAPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALAPERCENT"),
                     NSERVICETAXKERALA = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALA"),
                     NSTAMPDUTY = GetGSTColumns<double>(vWindowType, dr, "NSTAMPDUTY"),
                 }).ToList();
            return x;
        }

        /// <summary>
        /// Maps the charge-only transaction table; empty input gives null. For twelve-X ISIN rows
        /// the quantity becomes 0, the ISIN and short name become null, and CADDTIONALCHARGEDESC
        /// reads Additional Charges; other rows leave that text null. CDRCR is turned into B or S
        /// by GetBuySell, or into null when MFLAG is 1. NCharge takes the manual rate when it is
        /// positive, otherwise the applied rate.
        /// </summary>
        private static List<ReportTranscationOnlySC> FillReportTranscationOnlySC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportTranscationOnlySC> x = null;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportTranscationOnlySC
                 {
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                     NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                     DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                     CDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDTRANSACTIONDATE"),
                     CTRANSACTIONBILLED = BLLConverter.GetString(dr, "CTRANSACTIONBILLED"),
                     CDRCR = GetBuySell(BLLConverter.GetString(dr, "CDRCR"), BLLConverter.GetInt32(dr, "MFLAG")),
                     NQUANTITY = (BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? 0 : BLLConverter.GetDouble(dr, "NQUANTITY")),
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
                 }).ToList<ReportTranscationOnlySC>();
            return x;
        }

        /// <summary>
        /// Copies the holdings table column by column for the e-mail and digital path. An empty
        /// table gives null, and no filtering or totals are applied here.
        /// </summary>
        private static List<ReportGlobalHoldingSC> FillReportGlobalHoldingSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalHoldingSC> x = null;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportGlobalHoldingSC
                 {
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
                 }).ToList<ReportGlobalHoldingSC>();
            return x;
        }

        /// <summary>
        /// Maps ledger rows; empty input gives null. The voucher number is displayed through
        /// Vouchrdisp, so an opening entry "-A" reads OPng, while Mode is worked out by GetMode
        /// from the raw value. NBANKRECO and NBANKLRECO are both read from the NBANKRECO column.
        /// </summary>
        private static List<ReportGlobalLedgerSC> FillReportGlobalLedgerSC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalLedgerSC> x = null;
            // One CalculateCrDr instance computes Balance for every row from the debit, the credit
            // and the BOID. Rows reach it in table order, so anything it carries from row to row
            // follows that order.
            CalculateCrDr mCalculateCrDr = new CalculateCrDr();
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportGlobalLedgerSC
                 {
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

                 }).ToList<ReportGlobalLedgerSC>();
            return x;
        }

        /// <summary>
        /// Copies the bill summary rows (bill date, number, transaction period and amount); empty
        /// input gives null.
        /// </summary>
        private static List<ReportGlobalSummarySC> FillReportGlobalSummarySC(DataTable vDataTable)
        {
            if (vDataTable.Rows.Count == 0)
                return null;

            List<ReportGlobalSummarySC> x = null;
            x = (from DataRow dr in vDataTable.Rows
                 select new ReportGlobalSummarySC
                 {
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                     DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                     CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                     CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dr, "CDSTARTTRANSACTIONDATE"),
                     CDENDTRANSACTIONDATE = BLLConverter.GetString(dr, "CDENDTRANSACTIONDATE"),
                     NBILLAMOUNT = BLLConverter.GetDouble(dr, "NBILLAMOUNT")
                 }).ToList<ReportGlobalSummarySC>();
            return x;
        }

        /// <summary>
        /// Hands each client its share of the flat detail lists. For every main record it takes the
        /// rows with the same BOID from each list and then removes them, which empties the caller's
        /// lists as a side effect. A null or already-empty list yields null; otherwise a client
        /// without rows gets an empty list. Example, clients A then B: ledger rows only for B give
        /// A an empty list; rows only for A leave B with null. A repeated BOID gets its rows only
        /// on the first record.
        /// </summary>
        private List<GlobalBillMainSC> FillAllClientsDetails(List<GlobalBillMainSC> vGlobalBillMainSC, List<ReportALLTranscationSC> vReportALLTranscationSC, List<ReportGlobalBillFirstPageSC> vReportGlobalBillFirstPageSC, List<ReportTranscationOnlySC> vReportTranscationOnlySC, List<ReportGlobalHoldingSC> vReportGlobalHoldingSC, List<ReportGlobalLedgerSC> vReportGlobalLedgerSC, List<ReportGlobalSummarySC> vReportGlobalSummarySC)
        {
            vGlobalBillMainSC.ForEach(x =>
            {
                x.ReportALLTranscationSC = vReportALLTranscationSC == null || vReportALLTranscationSC.Count == 0 ? null : vReportALLTranscationSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                // Removal comes after ToList has copied the matching rows, so the client keeps its
                // rows once they are deleted from the source list.
                if (vReportALLTranscationSC != null && vReportALLTranscationSC.Count > 0)
                    vReportALLTranscationSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
                

                x.ReportGlobalBillFirstPageSC = vReportGlobalBillFirstPageSC == null || vReportGlobalBillFirstPageSC.Count == 0 ? null : vReportGlobalBillFirstPageSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalBillFirstPageSC != null && vReportGlobalBillFirstPageSC.Count > 0)
                    vReportGlobalBillFirstPageSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);


                x.ReportTranscationOnlySC = vReportTranscationOnlySC == null || vReportTranscationOnlySC.Count == 0 ? null : vReportTranscationOnlySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportTranscationOnlySC != null && vReportTranscationOnlySC.Count > 0)
                    vReportTranscationOnlySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);


                x.ReportGlobalHoldingSC = vReportGlobalHoldingSC == null || vReportGlobalHoldingSC.Count == 0 ? null : vReportGlobalHoldingSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalHoldingSC != null && vReportGlobalHoldingSC.Count > 0)
                    vReportGlobalHoldingSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportGlobalLedgerSC = vReportGlobalLedgerSC == null || vReportGlobalLedgerSC.Count == 0 ? null : vReportGlobalLedgerSC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalLedgerSC != null && vReportGlobalLedgerSC.Count > 0)
                    vReportGlobalLedgerSC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);

                x.ReportGlobalSummarySC = vReportGlobalSummarySC == null || vReportGlobalSummarySC.Count == 0 ? null : vReportGlobalSummarySC.Where(p => p.CCLIENTBOID == x.CCLIENTBOID).ToList();

                if (vReportGlobalSummarySC != null && vReportGlobalSummarySC.Count > 0)
                    vReportGlobalSummarySC.RemoveAll(p => p.CCLIENTBOID == x.CCLIENTBOID);
            });
            return vGlobalBillMainSC;
        }

        /// <summary>
        /// Builds the header records for the print path with the same inner join and balance
        /// strings as FillGlobalBillMainSCTest. It does not set INDEX, CFINANCIALYEAR or
        /// ReportGlobalAccountingInfo. Its CTOTAL is GetTotal's string passed through
        /// string.Format.
        /// </summary>
        public static List<GlobalBillMainSC> FillGlobalBillMainSC(DataSet vDataSet, string vFinancialYear, DataTable vDataTable, string vReportoutput, WindowType vWindowType,string vUsername)
        {
            List<GlobalBillMainSC> x;
            x = null;

            // The empty check here is on the data set's first table. An empty client list with
            // rows in Tables[0] gives an empty list.
            if (vDataSet.Tables[0].Rows.Count == 0)
                return null;

            x = (from data in vDataTable.AsEnumerable()
                 join dbquery in vDataSet.Tables[0].AsEnumerable() on data.Field<string>("CCLIENTBOID") equals dbquery.Field<string>("CCLIENTBOID")
                      select new GlobalBillMainSC
                      {
                          // getemail1, getmobilefax and getpan receive vUsername, which
                          // GetGlobBillReportDataPrint fills with the user's disable-mask flag.
                          // The unmasked e-mail, phone and PAN column values stay in the ORIGINAL
                          // fields.
                          NFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NFIRMNUMBER"),
                          CCLIENTBOID = BLLConverter.GetString(dbquery, "CCLIENTBOID"),
                          CCLIENTNAME = BLLConverter.GetString(dbquery, "CCLIENTNAME"),
                          CBRANCHNAME = BLLConverter.GetString(dbquery, "CBRANCHNAME"),
                          CBILLCLBOID = BLLConverter.GetString(dbquery, "CBILLCLBOID"),
                          NBILLFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NBILLFIRMNUMBER"),
                          CDSTARTTRANSACTIONDATE = BLLConverter.GetString(dbquery, "CDSTARTTRANSACTIONDATE"),
                          CDENDTRANSACTIONDATE = BLLConverter.GetString(dbquery, "CDENDTRANSACTIONDATE"),
                          CHOLDCLBOID = BLLConverter.GetString(dbquery, "CHOLDCLBOID"),
                          NHOLDFIRMNUMBER = BLLConverter.GetInt32(dbquery, "NHOLDFIRMNUMBER"),
                          COMITBILL = BLLConverter.GetString(dbquery, "COMITBILL"),
                          CFAMILYNAME = BLLConverter.GetString(dbquery, "CFAMILYNAME"),
                          CDPSTATUSDESCRIPTION = BLLConverter.GetString(dbquery, "CDPSTATUSDESCRIPTION"),
                          CPREVBAL = BLLConverter.GetDouble(dbquery, "NPREVBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPREVBAL"))) + " Dr",
                          NPREVBAL = BLLConverter.GetDouble(dbquery, "NPREVBAL"),
                          CPAYBAL = BLLConverter.GetDouble(dbquery, "NPAYBAL") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NPAYBAL"))) + " Dr",
                          NPAYBAL = BLLConverter.GetDouble(dbquery, "NPAYBAL"),
                          COTHERBAL = BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Dr",
                          NOTHERBAL = BLLConverter.GetDouble(dbquery, "NOTHERBAL"),
                          CBILLTOTAMT = BLLConverter.GetDouble(dbquery, "NBILLTOTAMT") < 0 ? string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Cr" : Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT")) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"))) + " Dr",
                          NBILLTOTAMT = BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"),
                          CTOTAL = string.Format("{0:0.00}", GetTotal(BLLConverter.GetDouble(dbquery, "NPREVBAL"), BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"), BLLConverter.GetDouble(dbquery, "NBILLTOTAMT"), BLLConverter.GetDouble(dbquery, "NPAYBAL"))),
                          TOTAL = BLLConverter.GetDouble(dbquery, "NPREVBAL") + BLLConverter.GetDouble(dbquery, "NOTHERBAL") - BLLConverter.GetDouble(dbquery, "NPAYBAL"),
                          CFAMILYCODE = BLLConverter.GetString(dbquery, "CFAMILYCODE"),
                          CBRANCHCODE = BLLConverter.GetString(dbquery, "CBRANCHCODE"),
                          CEMAILADDRESS = getemail1(BLLConverter.GetString(dbquery, "CEMAILADDRESS"), vUsername),
                          CEMAILADDRESSORIGINAL = BLLConverter.GetString(dbquery, "CEMAILADDRESS"),
                          CCLIENTADDRESS1 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS1"),
                          CCLIENTADDRESS2 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS2"),
                          CCLIENTADDRESS3 = BLLConverter.GetString(dbquery, "CCLIENTADDRESS3"),
                          CCLIENTCITYPIN = BLLConverter.GetString(dbquery, "CCLIENTCITYPIN"),
                          CCLIENTSTATECOUNTRY = BLLConverter.GetString(dbquery, "CCLIENTSTATECOUNTRY"),
                          CCLIENTCITYSTATPIN = BLLConverter.GetString(dbquery, "CCLIENTCITYSTATPIN"),
                          CCLIENTPHONEFAXNO = ReportHoldingBLL.getmobilefax(BLLConverter.GetString(dbquery, "CCLIENTTELEPHONENO"), BLLConverter.GetString(dbquery, "CCLIENTFAXNO"), vUsername),
                          CCLIENTPHONEFAXNOORIGINAL = BLLConverter.GetString(dbquery, "CCLIENTPHONEFAXNO"),
                          CLDCLIENTCODE = BLLConverter.GetString(dbquery, "CLDCLIENTCODE"),
                          CCLIENTSHNAME = BLLConverter.GetString(dbquery, "CCLIENTSHNAME"),
                          CCLIENTTHNAME = BLLConverter.GetString(dbquery, "CCLIENTTHNAME"),
                          CCUSTOMERSTATUS = BLLConverter.GetString(dbquery, "CCUSTOMERSTATUS"),
                          CCUSTOMERSUBSTATUS = BLLConverter.GetString(dbquery, "CCUSTOMERSUBSTATUS"),
                          CDPSTATUSDESCRIPTION1 = BLLConverter.GetString(dbquery, "CDPSTATUSDESCRIPTION1"),
                          CGUARDIANNAME = BLLConverter.GetString(dbquery, "CGUARDIANNAME"),
                          CCUSTOMERCATEGORY = BLLConverter.GetString(dbquery, "CCUSTOMERCATEGORY"),
                          CCLIENTPOA = BLLConverter.GetString(dbquery, "CCLIENTPOA"),
                          CEMAILADDRESSCC = BLLConverter.GetString(dbquery, "CEMAILADDRESSCC"),
                          CEMAILADDRESSBCC = BLLConverter.GetString(dbquery, "CEMAILADDRESSBCC"),
                          CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dbquery, "cClientItPan"), vUsername),
                          CITPANNUMBERORIGINAL = BLLConverter.GetString(dbquery, "cClientItPan"),
                          nserviceaccode = BLLConverter.GetInt64(dbquery, "nserviceaccode"),
                          CSACDESC = BLLConverter.GetString(dbquery, "CSACDESC"),
                      }).ToList();
            return x;
        }

        /// <summary>
        /// Formats prev + other + bill − pay with two decimals and a side. Example: 100, 20 and 30
        /// with pay 200 give −50, returned as "50.00 Cr"; a net of 120 returns "120.00 Dr". An
        /// exact zero returns null rather than NIL.
        /// </summary>
        private static string GetTotal(double vPREVBAL, double vOTHERBAL, double vBILLTOTAMT, double vPAYBAL)
        {
            string x;
            double vTotal = vPREVBAL + vOTHERBAL + vBILLTOTAMT - vPAYBAL;
            if (vTotal < 0)
                return x = string.Format("{0:0.00}", Math.Abs(vTotal)) + " Cr";
            else if (vTotal > 0)
                return x = string.Format("{0:0.00}", Math.Abs(vTotal)) + " Dr";
            else
                return null;
        }

        /// <summary>
        /// Wraps one client's balances in a single-element list for the bill's accounting section.
        /// NTOTAL and CTOTALBAL use prev + other + bill total − pay. Each string field holds the
        /// absolute value with Cr for negative, NIL for zero and Dr for positive. Here COTHERBAL is
        /// built from NOTHERBAL alone. FillGlobalBillMainSCTest calls this once for each joined
        /// row.
        /// </summary>
        private static List<ReportGlobalAccountingInfo> FillReportGlobalAccountingInfo(int vNFIRMNUMBER, string vCCLIENTBOID, double vNPAYBAL, double vNPREVBAL, double vNOTHERBAL, double vTotalBillAmt)
        {
            DAL.Analyser.AnalyseStartTime();
            return new List<ReportGlobalAccountingInfo>
                        {
                            new ReportGlobalAccountingInfo
                            {
                                NFIRMNUMBER = vNFIRMNUMBER,
                                CCLIENTBOID = vCCLIENTBOID,
                                NOTHERBAL = vNOTHERBAL,
                                NPAYBAL = vNPAYBAL,
                                NPREVBAL = vNPREVBAL,
                                NTOTAL = vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL,
                                CPREVBAL = vNPREVBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPREVBAL)) + " Cr" : Math.Abs(vNPREVBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPREVBAL)) + " Dr",
                                CPAYBAL = vNPAYBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPAYBAL)) + " Cr" : Math.Abs(vNPAYBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPAYBAL)) + " Dr",
                                COTHERBAL = vNOTHERBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNOTHERBAL)) + " Cr" : Math.Abs(vNOTHERBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNOTHERBAL)) + " Dr",
                                CTOTALBAL = vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL < 0 ? string.Format("{0:0.00}", Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL)) + " Cr" : Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL) == 0 ? "NIL" : string.Format("{0:0.00}", Math.Abs(vNPREVBAL + vNOTHERBAL + vTotalBillAmt - vNPAYBAL)) + " Dr" 
                            }
                        };
        }

        //set B/S Header for Buy and Sell in transaction and settlement
        private static string GetBuySell(string vDRCR, int vMFLAG)
        {
            // For MFLAG 1 no label is returned. Otherwise C maps to B, and every other value,
            // including empty or null, maps to S.
            if (vMFLAG == 1)
                return null;

            return vDRCR == "C" ? "B" : "S";
        }

        /// <summary>
        /// Derives the ledger mode label. CDEBITCREDIT "A" always gives Opng. Otherwise a null or
        /// empty voucher gives an empty string, a one-character voucher gives Bill, and longer
        /// vouchers are classified by their first two characters. Examples: "PY123" gives Pymt,
        /// "RE9" gives Rcpt, and "XY1" falls back to Bill. The prefix test is case-sensitive and
        /// runs on the untrimmed value.
        /// </summary>
        private static string GetMode(string vCreditDebit, string vVoucherNo)
        {
            string Mode = string.Empty;
            if (vCreditDebit == "A")
                Mode = "Opng";
            else
            {
                if (!string.IsNullOrEmpty(vVoucherNo))
                {
                    Mode = "Bill";
                    // Guards Substring(0, 2), which would throw for a voucher shorter than two
                    // characters; such vouchers keep the Bill label set just above.
                    if (!(vVoucherNo.Length < 2))
                    {
                        string vVoucherType = vVoucherNo.Substring(0, 2);
                        switch (vVoucherType)
                        {
                            case "JV":
                                Mode = "Jrnl";
                                break;
                            case "PY":
                                Mode = "Pymt";
                                break;
                            case "RE":
                                Mode = "Rcpt";
                                break;
                            case "OP":
                                Mode = "Opng";
                                break;
                            default:
                                Mode = "Bill";
                                break;
                        }
                    }
                }
            }

            return Mode;
        }

        /// <summary>
        /// Running quantity that getNetBalance updates and returns. Being thread-static, it is shared
        /// by every call made on the same thread and lasts as long as that thread.
        /// </summary>
        [ThreadStatic]
        static double result = 0;

        static double resultdr = 0;
        static double resultcr = 0;

        /// <summary>
        /// Returns the quantity for D and C rows, and 0 for any other side or for the twelve-X ISIN
        /// code, so additional charges never add to the quantity columns. Example: ("C", a normal
        /// ISIN, 25) returns 25, while ("D", the twelve-X code, 25) returns 0. As a side effect it
        /// records the value in resultdr or resultcr.
        /// </summary>
        private static double GetQuantity(string vCRDR, string vISINCODE, double vQty)
        {
            if (vCRDR == "D")
            {
                resultdr = 0;
                if (vISINCODE != "XXXXXXXXXXXX")
                {
                    resultdr = vQty;
                    return vQty;
                }
                return 0;
            }
            else if (vCRDR == "C")
            {
                if (vISINCODE != "XXXXXXXXXXXX")
                {
                    resultcr = vQty;
                    return vQty;
                }
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Key of the group whose total is held in result. It is thread-static like result, so a
        /// call on the same thread that starts with the key the previous call ended on continues
        /// that total instead of restarting at zero.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        /// <summary>
        /// Updates the shared running total for the group named by NewName and returns it rounded
        /// to three decimals. A key that differs from the last one resets the total first, so rows
        /// of one group must be consecutive. A non-zero first argument is subtracted; the second is
        /// added only when the first is 0, and two zeros leave the total unchanged. Example with
        /// one key: (0, 5) returns 5, then (2, 0) returns 3.
        /// </summary>
        public static double getNetBalance(double debit, double credit, string NewName)
        {
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }
                if (debit != 0)
                    result -= debit;
                else
                    result += credit;
               
                if (result != 0)
                    return Math.Round(result, 3);
                else
                    return 0;
             
        }

        //set Description for Demat Setup and Demat Rejection in transaction
        private static string GetDescription(string vCDSLDESC, Int64 vNDRNNUMBER, int vNFEESCODE)
        {
            // Fees code 38 gives "Demat Setup " plus the DRN, and 27 gives "Demat Rejection " plus
            // the DRN. Any other code returns the stored description, then " , " and the DRN with
            // three decimals, so a DRN of 12 adds " , 12.000". A zero DRN uses the format's third
            // section, a space, so the text ends in two spaces.
            if (vNFEESCODE == 38)
                return "Demat Setup " + vNDRNNUMBER;
            else if (vNFEESCODE == 27)
                return "Demat Rejection " + vNDRNNUMBER;
            else
                return vCDSLDESC + (vNDRNNUMBER != 0 ? " , " : " ") + String.Format("{0:0.000;-0.000; }", vNDRNNUMBER);
        }

        /// <summary>
        /// Masks an e-mail value for display unless the second argument is "Y"; callers here fill
        /// that argument with the disable-mask flag. Null, blank and values of four characters or
        /// fewer come back unchanged. With an @, the first two characters are kept and the rest of
        /// the local part becomes asterisks, so a local part "abcd" becomes "ab**" before the @ and
        /// domain. Without an @, two characters are kept and the rest starred. If masking throws,
        /// the error is logged and the empty string is returned.
        /// </summary>
        public static string getemail1(string cemail, string ISDISABLEMASK)
        {


            string cEmails = cemail;
            string cEmail = string.Empty;

            // Every call appends a line to the e-mail bill log through WriteMessageLogEmailBill.
            // This call sits outside the try block, so a failure to open the log file ends the
            // call with that exception.
            BLL.Reports.ReportGlobBillBLL.WriteMessageLogEmailBill("WPF", "bill", "get email 1");

            // Masking is skipped only for exactly "Y"; any other flag, including null or "y",
            // leads to masking.
            if (ISDISABLEMASK == "Y")

                return cemail;

            else if (string.IsNullOrWhiteSpace(cemail))
                return cemail;


            // Only values of five or more characters are masked, which also gives the Substring(0,
            // 2) calls below the two characters they take.
            if (cEmails.Length > 4)
            {
                try
                {
                    if (cEmails.Contains("@"))
                    {
                        // An @ at index 0, 1 or 2 means the local part is shorter than three
                        // characters, so all of it is replaced; for example, "ab" before the @
                        // becomes "**".
                        if (cEmails.IndexOf('@') < 3)
                        {
                            cEmail = cEmail + "".PadLeft(cEmails.IndexOf('@'), '*') + cEmails.Substring(cEmails.IndexOf('@'));
                        }
                        else
                        {
                            // The first two characters stay and index − 2 asterisks fill the rest
                            // of the local part, so the masked value keeps the original length.
                            cEmail = cEmails.Substring(0, 2) + "".PadLeft(cEmails.IndexOf('@')-2, '*') + cEmails.Substring(cEmails.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // With no @, two characters are kept and the remainder starred, so
                        // "abcdef" becomes "ab****".
                        cEmail = cEmails.Length > 2 ? cEmails.Substring(0, 2) + "".PadRight(cEmails.Length - 2, '*') : "".PadRight(cEmails.Length, '*');
                    }
                }
                catch (Exception)
                {
                    BLL.Reports.ReportGlobBillBLL.WriteMessageLogEmailBill("WPF", "bill", "err email 2 " + cEmails);
                }
            }
            else
                cEmail = cemail;
            return cEmail;
        }

        /// <summary>
        /// Main entry point for bill data. The request is deserialized and copied with CreateCopy,
        /// and every change below goes to the copy, which is returned inside the container. Print
        /// output gets flat view lists in a fixed positional order; every other output gets
        /// per-client GlobalBillMainSC trees under named keys. Both paths read the market date from
        /// Rows[0], so an empty market-date result fails with an index exception.
        /// </summary>
        public ServiceResponse GetGlobBillReportDataPrint(ServiceRequest vServiceRequest)
        {
            GlobalBillSC mGlobalBillSCTarget = BLLCompressor.DeSerialize<GlobalBillSC>(vServiceRequest);
            GlobalBillSC mGlobalBillSC = mGlobalBillSCTarget.CreateCopy() as GlobalBillSC;
            ListContainer mListContainer = null;
            string ErrorNode = string.Empty;
            if (mGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.Print)
            {

                mListContainer = new ListContainer();



                DataSet mDataSet = new DataSet();

                IEnumerable<GlobalBillMainSC> mEnumGlobalBillMainSC = null;
                IEnumerable<vwRptGlobBillFirstPageSC> mEnumvwGlobBillFirstPageSC = null;
                IEnumerable<vwRptGlobBillTranAllSC> mEnumvwGlobBillTranAllSC = null;
                IEnumerable<vwRptGlobBillTranOnlySC> mEnumvwGlobBillTranOnlySC = null;
                IEnumerable<vwRptGlobBillLedgerSC> mEnumvwGlobBillLedgerSC = null;
                IEnumerable<vwRptGlobBillSummarySC> mEnumvwGlobBillSummarySC = null;
                IEnumerable<vwRptGlobBillClientListSC> mEnumvwRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
                List<vwRptClHoldingReportSC> mRptPrintMasterSC = null;

                List<vwRptReportNoteSC> mGlobRptReportNote = null;
                List<vwRptReportNoteSC> mRptRestReportNote = new List<vwRptReportNoteSC>();

                mDataSet = new DataSet();
                // The closing-rate date is stored on the request copy as text and as a DateTime
                // before GetGolbalBillReport receives that same object. Start and end dates are
                // sent as dd/MM/yyyy strings.
                mDataSet = new ReportGlobBillDAL(CurrUserObj).GetGlobMarketdate(mGlobalBillSC.NFIRMNUMBER, mGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"), mGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"), mGlobalBillSC.Formnm.ToString());
                mGlobalBillSC.p_cMarketDate = BLLConverter.GetString(mDataSet.Tables[0].Rows[0], "cclosingratedate");
                mGlobalBillSC.DMARKETDATE = Convert.ToDateTime(BLLConverter.GetDateTime(mDataSet.Tables[0].Rows[0], "cclosingratedate"));
                
                mDataSet = new DataSet();
                ReportGlobBillDAL mReportDAL = new ReportGlobBillDAL(CurrUserObj);
                mDataSet = mReportDAL.GetGolbalBillReport(mGlobalBillSC, ref ErrorNode);
               
                // Print header records come from FillGlobalBillMainSC. Its last argument is the
                // user's disable-mask flag, which acts as the masking switch for e-mail, phone and
                // PAN.
                mEnumGlobalBillMainSC = FillGlobalBillMainSC(mDataSet, mGlobalBillSC.FinancialYear, mDataSet.Tables["TblClientList"], ReportOutputType.Print.ToString(), mGlobalBillSC.CurrWindowType,CurrUserObj.CISDISABLEMASK);
               
                // First-page lines use the GST columns only for GST windows, and show the bill
                // number only when IsDisplayBillNo is set.
                mEnumvwGlobBillFirstPageSC = FillvwGlobBillFirstPageSC(mDataSet.Tables["TblBillfirstpage"], mGlobalBillSC.CurrWindowType , mGlobalBillSC.IsDisplayBillNo);
                
                mEnumvwGlobBillTranAllSC = FillvwGlobBillTranAllSC(mDataSet.Tables["TblAllTran"]);
                
                mEnumvwGlobBillTranOnlySC = FillvwGlobBillTranOnlySC(mDataSet.Tables["TblOnlytranchg"]);

                // Print holdings reuse ReportHoldingBLL's mapping of the TblHold table.
                mRptPrintMasterSC = ReportHoldingBLL.FillvwClHoldingReportSC(mDataSet.Tables["TblHold"]);
                
                mEnumvwGlobBillLedgerSC = FillvwGlobBillLedgerSC(mDataSet.Tables["Tblledger"]);
                
                mEnumvwGlobBillSummarySC = FillvwGlobBillSummarySC(mDataSet.Tables["TblBillsummary"]);
                
                // mGlobRptReportNote is null here, and each Fill method builds and returns its own
                // list, so the variable stays null. Bill, holding and transaction notes are
                // appended to one list in that order. Only the bill notes get the payment due date
                // and the "*" substitutions.
                mRptRestReportNote.AddRange(FillvwGlobRptBillReportNote(mDataSet.Tables["TblReportnoteBill"], mGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"), mGlobRptReportNote));
               
                mRptRestReportNote.AddRange(FillvwGlobRptReportNote(mDataSet.Tables["TblReportnoteHold"], mGlobRptReportNote));
                
                mRptRestReportNote.AddRange(FillvwGlobRptReportNote(mDataSet.Tables["TblReportnoteTran"], mGlobRptReportNote));
                
                // The print client list is copied without masking, numbering or sorting.
                mEnumvwRptGlobBillClientListSC = FillvwGlobBillClientListSC(mDataSet.Tables["TblClientList"], mEnumvwRptGlobBillClientListSC.ToList());
                
                // The print container holds its items by position, in this order: main records,
                // first page, all transactions, charge transactions, holdings, ledger, summary,
                // notes, client list and the request copy. Inserting or moving an item shifts the
                // position of every item after it.
                mListContainer.AddCollection(new object[]{ mEnumGlobalBillMainSC,
                                                        mEnumvwGlobBillFirstPageSC,
                                                        mEnumvwGlobBillTranAllSC,
                                                        mEnumvwGlobBillTranOnlySC,
                                                        mRptPrintMasterSC,
                                                        mEnumvwGlobBillLedgerSC,
                                                        mEnumvwGlobBillSummarySC,
                                                        mRptRestReportNote,
                                                        mEnumvwRptGlobBillClientListSC,
                                                        mGlobalBillSC});

                // The no-data message is raised only after the container is filled, and it checks
                // only the main records. Detail rows without header records therefore still count
                // as no data.
                if (mEnumGlobalBillMainSC == null || mEnumGlobalBillMainSC.Count() == 0)
                    DAL.DALException.SendMessage("No data found for this criteria.");

            }
            else
            {
                // Every output type other than Print takes this branch and stores its results
                // under names, with AllowIndexing set on the container before any Add.
                mListContainer = new ListContainer();
                mListContainer.AllowIndexing = true;
                
                ErrorNode = string.Empty;
                try
                {
                    // Only e-mail output sets CODE on the request copy. It is set before the DAL
                    // query, which receives the copy.
                    if (mGlobalBillSC.REPORTOUTPUTTYPE == ReportOutputType.Email)
                    {
                        mGlobalBillSC.CODE = true;
                    }
                    DataSet ds = new DataSet();
                    ds = new ReportGlobBillDAL(CurrUserObj).GetGlobMarketdate(mGlobalBillSC.NFIRMNUMBER,mGlobalBillSC.DLDSTARTDATE.ToString("dd/MM/yyyy"),mGlobalBillSC.DLDENDDATE.ToString("dd/MM/yyyy"),mGlobalBillSC.Formnm.ToString());
                    mGlobalBillSC.p_cMarketDate = BLLConverter.GetString(ds.Tables[0].Rows[0], "cclosingratedate");
                    mGlobalBillSC.DMARKETDATE = Convert.ToDateTime(BLLConverter.GetDateTime(ds.Tables[0].Rows[0], "cclosingratedate"));
                    ds = new DataSet();
                    ds = new ReportGlobBillDAL(CurrUserObj).GetGolbalBillReport(mGlobalBillSC,ref ErrorNode);
                    // Header records for this path come from FillGlobalBillMainSCTest, which also
                    // fills INDEX, the financial year and the accounting info. The mask flag again
                    // travels in the vUsername argument.
                    List<GlobalBillMainSC> gMainDbList = FillGlobalBillMainSCTest(ds, mGlobalBillSC.FinancialYear, ds.Tables["TblClientList"], mGlobalBillSC.CurrWindowType,CurrUserObj.CISDISABLEMASK);
//if global bill is empty then throw exception
                    if (gMainDbList == null || gMainDbList.Count == 0)
                        DAL.DALException.SendMessage("No Data Found for this criteria");

                    // The detail lists are mapped in full first and then handed to
                    // FillAllClientsDetails, which moves each client's rows onto its header record
                    // and empties these lists as it goes. A list for an empty table is null, and
                    // that section is then null on every client.
                    List<ReportALLTranscationSC> AllTranscation = FillReportALLTranscationSC(ds.Tables["TblAllTran"]);
                    List<ReportGlobalBillFirstPageSC> GlobalBillFirstPage = FillReportGlobalBillFirstPageSC(ds.Tables["TblBillfirstpage"], ds.Tables["TblClientList"], mGlobalBillSC.CurrWindowType,mGlobalBillSC.IsDisplayBillNo);
                    List<ReportTranscationOnlySC> TranscationOnly = FillReportTranscationOnlySC(ds.Tables["TblOnlytranchg"]);
                    List<ReportGlobalHoldingSC> GlobalHolding = FillReportGlobalHoldingSC(ds.Tables["TblHold"]);
                    List<ReportGlobalLedgerSC> GlobalLedger = FillReportGlobalLedgerSC(ds.Tables["Tblledger"]);
                    List<ReportGlobalSummarySC> GlobalSummary = FillReportGlobalSummarySC(ds.Tables["TblBillsummary"]);
                    gMainDbList = FillAllClientsDetails(gMainDbList, AllTranscation, GlobalBillFirstPage, TranscationOnly, GlobalHolding, GlobalLedger, GlobalSummary);
                    // Report notes come from BLLHelper.GetReportsNotes. Only the bill notes
                    // receive the payment due date, formatted dd/MM/yyyy.
                    var BillReportNote = BLLHelper.GetReportsNotes(ds.Tables["TblReportnoteBill"], mGlobalBillSC.PaymentDueDate.ToString("dd/MM/yyyy"));
                    // These names differ only in case from the print path's TblReportnoteHold and
                    // TblReportnoteTran. DataSet name lookup falls back to a case-insensitive
                    // match, which works while the set holds just one table of that name ignoring
                    // case.
                    var HoldingReportNote = BLLHelper.GetReportsNotes(ds.Tables["TblReportNoteHold"], "");
                    var TransactionReportNote = BLLHelper.GetReportsNotes(ds.Tables["TblReportNoteTran"], "");

                    // This client list is the numbered, address-formatted one from FillClientList,
                    // and it is null when the table is empty.
                    var ClientList = FillClientList(ds.Tables["TblClientList"]);
                    // The result is stored under the keys GlobalBill, BillReportNote,
                    // HoldingReportNote, TransactionReportNote, ClientList and Data. Renaming one
                    // changes the key a reader must look up.
                    mListContainer.Add("GlobalBill", gMainDbList);
                    mListContainer.Add("BillReportNote", BillReportNote);
                    mListContainer.Add("HoldingReportNote", HoldingReportNote);
                    mListContainer.Add("TransactionReportNote", TransactionReportNote);
                    mListContainer.Add("ClientList", ClientList);
                    mListContainer.Add("Data", mGlobalBillSC);
                }
                catch (Exception ex)
                {
                    // Failures are logged with this class name, the label GetGlobalBillReportData
                    // and code Gl001. A bare throw then rethrows the exception with its original
                    // stack trace.
                    DAL.CommonException.LogException(this.GetType().ToString(), "GetGlobalBillReportData", "Gl001", ex.Message);
                    throw;
                }
            }

            // Both branches end here: the container is serialized and compressed by BLLCompressor.
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }
       

        /// <summary>
        /// Passes the layout code, name and file content straight to the DAL and returns its status
        /// string unchanged.
        /// </summary>
        public string SaveLayoutDetails(string vReportCode, string vReportName, string vfile)
        {
            string status = null;
            status = new ReportGlobBillDAL(CurrUserObj).SaveLayoutDetails(vReportCode, vReportName, vfile);
            return status; 
        }
        /// <summary>
        /// Loads the layout images for a firm. When the DAL returns no rows, the container still
        /// holds one item, an empty list, so position 0 is always present.
        /// </summary>
        public ServiceResponse GetLayoutDetails(Int32 vFirmNumber)
        {

            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            DataTable mDataReader = new DataTable();
            List<LayoutImageSC> mLogoContainer = new List<LayoutImageSC>();
            mListContainer = new ListContainer();


            ReportGlobBillDAL mReportDAL = new ReportGlobBillDAL(CurrUserObj);


            mDataReader = mReportDAL.GetLayoutDetails(vFirmNumber);
            if (mDataReader.Rows.Count > 0)
            {
                mLogoContainer = FillLayoutImages(mDataReader);
            }
            mListContainer.AddCollection(new object[] { mLogoContainer });
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
            
        }
        /// <summary>
        /// Maps layout rows to LayoutImageSC. PBLOBIMAGE is read with a direct byte[] cast rather
        /// than through BLLConverter, so every row must hold binary data in that column.
        /// PBLOBSTRING is read as text beside it.
        /// </summary>
        private static List<LayoutImageSC> FillLayoutImages(DataTable mDbDataReader)
        {
            List<LayoutImageSC> x = null;
            x = (from DataRow dr in mDbDataReader.Rows
                   select new LayoutImageSC
                   {
                       ReportCode = BLLConverter.GetInt32(dr, "NREPORTID"),
                       ReportName = BLLConverter.GetString(dr, "CREPORTNAME"),
                       ImageData = (byte[])dr["PBLOBIMAGE"],
                       PBLOBSTRING = BLLConverter.GetString(dr, "PBLOBSTRING")
                   }).ToList();
            return x;
        }

        /// <summary>
        /// Maps the selectable-client rows; an empty table returns null, which GetBoGlobSingle
        /// turns into a null response. The omit and digital-status flags are copied as stored
        /// strings.
        /// </summary>
        private static List<SelectedClientSC> FillSelectedClientSC(DataTable vDataTable)
        {
            List<SelectedClientSC> x = new List<SelectedClientSC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            x = (from DataRow dr in vDataTable.Rows

                 select new SelectedClientSC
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
            return x;
        }

        /// <summary>
        /// Print mapping of first-page rows. It never returns null: an empty table gives an empty
        /// list. dBilldate is kept as a string here. The GST, Kerala tax and stamp-duty fields
        /// follow GetGSTColumns, so they are 0 or null outside GST windows. nbillnumber is 0 unless
        /// vDisplayBillNo is true.
        /// </summary>
        public static List<vwRptGlobBillFirstPageSC> FillvwGlobBillFirstPageSC(DataTable vDataTable, WindowType vWindowType, bool vDisplayBillNo)
        {
            List<vwRptGlobBillFirstPageSC> x;
            x = new List<vwRptGlobBillFirstPageSC>();
            x = (from DataRow dr in vDataTable.Rows
                 select new vwRptGlobBillFirstPageSC
                 {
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
                     ninvoicenumber = GetGSTColumns<Int64>(vWindowType, dr, "ninvoicenumber"),
                     cinvoicenumber = GetGSTColumns<String>(vWindowType, dr, "cinvoicenumber"),
                     nbillnumber = vDisplayBillNo == true ? GetGSTColumns<Int64>(vWindowType, dr, "nbillnumber") : 0,
                     NSERVICETAXKERALAPERCENT = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALAPERCENT"),
                     NSERVICETAXKERALA = GetGSTColumns<double>(vWindowType, dr, "NSERVICETAXKERALA"),
                     NSTAMPDUTY = GetGSTColumns<double>(vWindowType, dr, "NSTAMPDUTY"),
                 }).ToList<vwRptGlobBillFirstPageSC>();
            return x;
        }
        
        /// <summary>
        /// Print mapping of all transactions; empty input gives an empty list. Rates are nullable
        /// here. Rows with the twelve-X ISIN code show the transaction type "Add. Chg." and keep
        /// their ISIN and quantity as stored. No running quantity is computed on this path.
        /// </summary>
        public static List<vwRptGlobBillTranAllSC> FillvwGlobBillTranAllSC(DataTable vDataTable)
        {
            List<vwRptGlobBillTranAllSC> x = new List<vwRptGlobBillTranAllSC>();
            x = (from DataRow dr in vDataTable.Rows

                 select new vwRptGlobBillTranAllSC
                 {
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
                     nTransactionType = BLLConverter.GetInt32(dr, "nTransactionType"),
                     nDrnNumber = BLLConverter.GetInt64(dr, "nDrnNumber"),
                     Mainflag = BLLConverter.GetInt32(dr, "Mainflag"),
                     cTransactiontype = BLLConverter.GetString(dr, "cIsincode") == "XXXXXXXXXXXX" ? "Add. Chg." : BLLConverter.GetString(dr, "cTransactiontype")
                 }).ToList<vwRptGlobBillTranAllSC>();
            return x;
        }

        
        /// <summary>
        /// Print mapping of charge-only transactions; empty input gives an empty list. cDrCr is
        /// null when mflag is 1 and otherwise the raw stored value, with no B/S conversion.
        /// Mainflag repeats mflag.
        /// </summary>
        public static List<vwRptGlobBillTranOnlySC> FillvwGlobBillTranOnlySC(DataTable vDataTable)
        {
            List<vwRptGlobBillTranOnlySC> x;
            x = new List<vwRptGlobBillTranOnlySC>();
            x = (from DataRow dr in vDataTable.Rows
                 select new vwRptGlobBillTranOnlySC
                 {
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
                     Mainflag = BLLConverter.GetInt32(dr, "mflag")
                 }).ToList<vwRptGlobBillTranOnlySC>();
            return x;
        }

        
        /// <summary>
        /// Print mapping of ledger rows; empty input gives an empty list. The voucher number passes
        /// through Vouchrdisp for display.
        /// </summary>
        public static List<vwRptGlobBillLedgerSC> FillvwGlobBillLedgerSC(DataTable vDataTable)
        {
            List<vwRptGlobBillLedgerSC> x = new List<vwRptGlobBillLedgerSC>();
            x = (from DataRow dr in vDataTable.Rows
                 select new vwRptGlobBillLedgerSC
                 {
                     // nbankreco is 1 except for receipts and payments. A trimmed voucher shorter
                     // than two characters gives 1, "-A" gives 1, a voucher starting RE or PY
                     // takes the nbankreco column, and any other voucher gives 1. For example,
                     // "PY045" with nbankreco 0 gives 0, and "JV12" gives 1. The length test runs
                     // before Substring, which would throw on a shorter string.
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
                     nbankreco = Convert.ToInt64(BLLConverter.GetString(dr, "cLedgerVoucherNumber").Trim().Length < 2 ? 1 : BLLConverter.GetString(dr, "cLedgerVoucherNumber") == "-A" ? 1 : ((BLLConverter.GetString(dr, "cLedgerVoucherNumber").Substring(0, 2) == "RE") || (BLLConverter.GetString(dr, "cLedgerVoucherNumber").Substring(0, 2) == "PY")) ? BLLConverter.GetInt32(dr, "nbankreco") :  1)
                 }).ToList<vwRptGlobBillLedgerSC>();
            return x;
        }

        /// <summary>
        /// Replaces the opening-balance voucher "-A" with the display text OPng, using an ordinal,
        /// case-sensitive comparison. Any other value, including null, is returned as it is.
        /// </summary>
        public static string Vouchrdisp(string vLedgerVoucherNumber)
        {
            if (string.CompareOrdinal( vLedgerVoucherNumber,"-A")==0)
            {
                vLedgerVoucherNumber = "OPng";
            }
            return vLedgerVoucherNumber;
        }

        /// <summary>
        /// Print mapping of bill summaries. Unlike the other print mappers it returns null for an
        /// empty table, so the print container may hold null in the summary position.
        /// </summary>
        public static List<vwRptGlobBillSummarySC> FillvwGlobBillSummarySC(DataTable vDataTable)
        {
            List<vwRptGlobBillSummarySC> x = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            x = (from DataRow dr in vDataTable.Rows
                 select new vwRptGlobBillSummarySC
                 {
                     nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                     cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                     dBillDate = BLLConverter.GetDateTime(dr, "dBillDate"),
                     cBillNumber = BLLConverter.GetString(dr, "cBillNumber"),
                     cDStartTransactionDate = BLLConverter.GetString(dr, "cDStartTransactionDate"),
                     cDEndTransactionDate = BLLConverter.GetString(dr, "cDEndTransactionDate"),
                     nBillAmount = BLLConverter.GetNullableDouble(dr, "nBillAmount")
                 }).ToList<vwRptGlobBillSummarySC>();
            return x;
        }
        /// <summary>
        /// Maps a note table to six note lines per row. The list parameter is replaced by a new
        /// list, and because it is passed by value the caller's variable is left unchanged; only
        /// the return value carries the rows. Empty input gives an empty list.
        /// </summary>
        public static List<vwRptReportNoteSC> FillvwGlobRptReportNote(DataTable vDataTable, List<vwRptReportNoteSC> mGlobRptReportNote)
        {
            mGlobRptReportNote = new List<vwRptReportNoteSC>();
            mGlobRptReportNote = (from DataRow dr in vDataTable.Rows
                                  select new vwRptReportNoteSC
                                  {
                                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                      nCode = BLLConverter.GetInt32(dr, "nCode"),
                                      cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                      cNotes2 = BLLConverter.GetString(dr, "cNotes2"),
                                      cNotes3 = BLLConverter.GetString(dr, "cNotes3"),
                                      cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                      cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                      cNotes6 = BLLConverter.GetString(dr, "cNotes6")
                                  }).ToList<vwRptReportNoteSC>();

            return mGlobRptReportNote;
        }
        /// <summary>
        /// Bill-note mapping with two substitutions. A cNotes2 of "*" becomes the instruction to
        /// write the BO id and bill number on the cheque. A cNotes3 of "*" becomes the payment
        /// reminder with payduedate inserted as given. Other notes are copied. As in
        /// FillvwGlobRptReportNote, the list argument is only overwritten locally.
        /// </summary>
        public static List<vwRptReportNoteSC> FillvwGlobRptBillReportNote(DataTable vDataTable, String payduedate, List<vwRptReportNoteSC> mGlobRptReportNote)
        {

            mGlobRptReportNote = new List<vwRptReportNoteSC>();
            mGlobRptReportNote = (from DataRow dr in vDataTable.Rows
                                  select new vwRptReportNoteSC
                                  {
                                      nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                      nCode = BLLConverter.GetInt32(dr, "nCode"),
                                      cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                      cNotes2 = BLLConverter.GetString(dr, "cNotes2") == "*" ? "Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order " : BLLConverter.GetString(dr, "cNotes2"),
                                      cNotes3 = BLLConverter.GetString(dr, "cNotes3") == "*" ? "Please make the above payments before " + payduedate + " ,please ignore the bill if you have already paid  " : BLLConverter.GetString(dr, "cNotes3"),
                                      cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                      cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                      cNotes6 = BLLConverter.GetString(dr, "cNotes6")
                                  }).ToList<vwRptReportNoteSC>();

            return mGlobRptReportNote;
        }

        /// <summary>
        /// Print client list with address parts, contact numbers, branch and family kept as
        /// separate, unmasked fields. The list argument is replaced locally, so its contents are
        /// never read. Empty input gives an empty list.
        /// </summary>
        public static List<vwRptGlobBillClientListSC> FillvwGlobBillClientListSC(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
            mRptGlobBillClientListSC = (from DataRow dr in vDataTable.Rows
                                        select new vwRptGlobBillClientListSC
                                        {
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
                                            cFamilyName = BLLConverter.GetString(dr, "cFamilyName")
                                        }).ToList<vwRptGlobBillClientListSC>();

            return mRptGlobBillClientListSC;
        }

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

            vLocFileName = AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\SendMailMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // FileShare.ReadWrite lets other readers and writers keep the file open at the same
            // time. Disposing the StreamWriter also closes this FileStream.
            FileStream mFileStream = System.IO.File.Open(vLocFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (StreamWriter mFileLogWriter = new StreamWriter(mFileStream))
            {
                mFileLogWriter.WriteLine(vLogLine);

                mFileLogWriter.Close();
            }
            return "OK";
        }
    }
}
