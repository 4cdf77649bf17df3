/*
 * Turns rows fetched by CBJVVoucherPrintDAL into typed print lists for journal voucher lookups,
 * cash/bank receipt and payment vouchers, journal vouchers and cheque deposit lists, and wraps
 * each list in a ListContainer inside a ServiceResponse. Each public method creates its own DAL
 * object for the current user, fetches one DataTable, maps it with a private fill method and
 * serializes the container. Depending on the method and the output type, that serialization goes
 * through BLLCompressor or through SerializationHelper. The cash/bank and journal fill methods
 * share the thread-static serial-number state: they reset it, then call getSrno once per row in
 * table order, so the numbering restarts for each voucher.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Security;
using System.Net.Mail;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using DAL.Reports;
using BelmeRa.Model.Reports;
using System.Data;
using System.Collections.Generic;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Prints cash, bank and journal vouchers and cheque deposit lists. Rows in each voucher are
    /// numbered through the per-thread static counter below.
    /// </summary>
    public sealed class CBJVVoucherPrintBLL
    {
        /// <summary>
        /// User context kept for the object's lifetime; every public method passes it to the new
        /// DAL instance it creates.
        /// </summary>
        private UserSC CurrUserObj
        {
            get; set;
        }

        public CBJVVoucherPrintBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Fetches the voucher rows and maps each one to a voucher number and a formatted entry
        /// date. Here the empty-table message through DALException.SendMessage is issued before the
        /// fill, and the container is compressed with BLLCompressor.
        /// </summary>
        public ServiceResponse GetJournalVoucherList(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            ServiceResponse         mServiceResponse = null;
            DataTable                mDataTable = null;
            ListContainer            mListContainer = new ListContainer();
            List<journalvoucherList> mJournalvoucherList = null;
            CBJVVoucherPrintDAL    mCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);

            mDataTable = mCBJVVoucherPrintDAL.GetListForCBJVVoucher(vCBJVVoucherPrintParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");
            mJournalvoucherList = FillJournalVoucherList(mDataTable);
            mListContainer.Add(mJournalvoucherList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Chooses the data source by window type. JV reads journal rows. Every other type reads
        /// cash/bank rows after the receipt/payment flags are written onto the caller's parameter
        /// object, so the caller still sees those changes after the call returns.
        /// </summary>
        public ServiceResponse GetDataForCashBankReceiptPayment(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC, WindowType vCurrentWinType)
        {
            ListContainer                   mListContainer = new ListContainer();
            List<CBVoucharPrintSC>          mCBVoucharPrintSC = null;
            List<JVVoucharPrintSC>          mJVVoucharPrintSC = null;
            DataTable                        mDataTable = null;
            CBJVVoucherPrintDAL             mPDFBallotPanCardDAL = new CBJVVoucherPrintDAL(CurrUserObj);

            if (vCurrentWinType == WindowType.JV)
            {
                mDataTable = mPDFBallotPanCardDAL.GetDataForJV(vCBJVVoucherPrintParamSC);
                mJVVoucharPrintSC = FillmJVVoucharPrintSCList(mDataTable);
                mListContainer.Add(mJVVoucharPrintSC);
            }
            else 
            {
                // Receipt windows set CVOPTION to R and payment windows set it to P; any other
                // non-JV type leaves CVOPTION as the caller set it.
                switch (vCurrentWinType)
                {
                    case WindowType.CBRECEIPT: case WindowType.BANKRECEIPT:
                        vCBJVVoucherPrintParamSC.CVOPTION = "R"; break;
                    case WindowType.CBPAYMENT: case WindowType.BANKPAYMENT:
                        vCBJVVoucherPrintParamSC.CVOPTION = "P"; break;
                }

                // Only the two bank windows force CREPORTOPTION to Client; the cash windows keep
                // the caller's value.
                if (vCurrentWinType==WindowType.BANKRECEIPT || vCurrentWinType == WindowType.BANKPAYMENT) vCBJVVoucherPrintParamSC.CREPORTOPTION = "Client";
                mDataTable = mPDFBallotPanCardDAL.GetDataForCB(vCBJVVoucherPrintParamSC);
                mCBVoucharPrintSC = FillmCBVoucharPrint(mDataTable);
                mListContainer.Add(mCBVoucharPrintSC);
            }
            // In this method the empty-table check runs only after the list has already been
            // filled and added to the container.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            // The container is serialized by SerializationHelper straight into DataStream rather
            // than compressed with BLLCompressor.
            ServiceResponse lvReportdata = new ServiceResponse();
            lvReportdata.DataStream = SerializationHelper.Serialize(mListContainer);
            return lvReportdata;
        }

        public ServiceResponse GetDataForCBDeposit(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            ServiceResponse                     mServiceResponse = null;
            DataTable                           mDataTable = null;
            ListContainer                       mListContainer = new ListContainer();
            List<ChequeDepositListSC>           mChequeDepositListSC = null;
            CBJVVoucherPrintDAL        mCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);

            mDataTable = mCBJVVoucherPrintDAL.GetDataForCBDeposit(vCBJVVoucherPrintParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");
            mChequeDepositListSC = FillChequeDepositList(mDataTable);
            mListContainer.Add(mChequeDepositListSC);
            // Excel-without-express and text outputs get the container serialized by
            // SerializationHelper into DataStream; every other output type goes through
            // BLLCompressor.
            if (vCBJVVoucherPrintParamSC.REPORTOUTPUTTYPE == ReportOutputType.EXCELNOEXPRESS || vCBJVVoucherPrintParamSC.REPORTOUTPUTTYPE == ReportOutputType.TEXT)
            {
                ServiceResponse CBDepositdata = new ServiceResponse();
                CBDepositdata.DataStream = SerializationHelper.Serialize(mListContainer);
                return CBDepositdata;
            }
            else
            {
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
            }
        }

        //-----------------------------above is for cash bank voucher-----------------------------------------
        private List<journalvoucherList> FillJournalVoucherList(DataTable mDataTable)
        {
            List<journalvoucherList> mJournalvoucherList = null;
            // A table with zero rows gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;
            // CVOUCHERTO holds the entry date as text: day, month and four-digit year, with day
            // and month zero-padded to two digits. The '/' in the format string is replaced by the
            // current culture's date separator.
            mJournalvoucherList = mDataTable.Rows.Cast<DataRow>().Select(dr => new journalvoucherList
            {
                               CVOUCHERFROM=BLLConverter.GetString(dr,"CVOUCHERNUMBER"),
                               CVOUCHERTO=BLLConverter. GetDateTime(dr,"DENTRYDATE").ToString("dd/MM/yyyy"),
            }).ToList();
            return mJournalvoucherList;
        }
        /// <summary>
        /// This numbering state is thread-static, so each thread has its own copy, shared by every
        /// instance and call on that thread. Each fill method resets it before numbering.
        /// </summary>
        [ThreadStatic]
        private static string OldVouchernumber=string.Empty;
        /// <summary>
        /// Holds the last serial number handed out by getSrno on this thread; the numbering fill
        /// methods set it to 0 before they start.
        /// </summary>
        [ThreadStatic]
        private static int SrNo;
        /// <summary>
        /// Returns the row's position within its voucher. A voucher number that differs from the
        /// previous call's restarts the count at 1 and is remembered; a repeated number increments
        /// the count. For voucher numbers A, A, B, A the results are 1, 2, 1, 1, so the rows of one
        /// voucher are numbered consecutively only if the table keeps them next to each other.
        /// </summary>
        public static int getSrno(string vVouchernumber)
        {
            if (vVouchernumber!=OldVouchernumber)
            {
                SrNo = 1;
                OldVouchernumber = vVouchernumber;
            }
            else
            {
                SrNo = SrNo + 1;
            }
            return SrNo;
        }
      
        private List<CBVoucharPrintSC> FillmCBVoucharPrint(DataTable mDataTable)
        {
            List<CBVoucharPrintSC> mCBVoucharPrintSC = null;
            // Zero rows return null before the shared numbering state is touched.
            if (mDataTable.Rows.Count == 0) return null;
            // Setting the stored number to null means a non-null first voucher number always
            // differs from it, so numbering begins at 1 whatever an earlier call on this thread
            // left behind. The field's string.Empty initializer runs only on the thread that
            // initializes the class, and this reset also covers every other thread.
            OldVouchernumber = null;
            SrNo = 0;
            // Select is lazy, but ToList walks the rows in table order, so getSrno sees each row
            // once and in sequence. NNETAMT is credit minus debit: credit 500 with debit 200 gives
            // 300, and a debit-only row of 200 gives -200. Receipt wording is chosen only when
            // CRECEIPTPAYMENT is exactly R; any other value gets payment wording. The amount in
            // words uses the absolute voucher amount, so -1500 and 1500 read the same. CCLIENTCITY
            // joins the parts as city.pin,state-country.
            mCBVoucharPrintSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new CBVoucharPrintSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CFINANCIALYEAR= BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                CCBCODE = BLLConverter.GetString(dr, "CCBCODE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                NVOUCHERAMOUNT = BLLConverter.GetDouble(dr, "NVOUCHERAMOUNT"),
                CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"),
                CRECEIPTPAYMENT = BLLConverter.GetString(dr, "CRECEIPTPAYMENT"),
                CCONTRAENTRY = BLLConverter.GetString(dr, "CCONTRAENTRY"),
                CCHEQUEPRINTED = BLLConverter.GetString(dr, "CCHEQUEPRINTED"),
                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                NDEBITAMOUNT = BLLConverter.GetDouble(dr, "NDEBITAMOUNT"),
                NCREDITAMOUNT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT"),
                NNETAMT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT")-BLLConverter.GetDouble(dr, "NDEBITAMOUNT"),
                NORDERENTRYNUMBER = BLLConverter.GetDouble(dr, "NORDERENTRYNUMBER"),
                CRECEIPTCHEQUENO = BLLConverter.GetString(dr, "CRECEIPTCHEQUENO"),
                CPREVIOUSYEAR = BLLConverter.GetString(dr, "CPREVIOUSYEAR"),
                CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                CBANKACCOUNTNUMBER = BLLConverter.GetString(dr, "CBANKACCOUNTNUMBER"),
                CENTRYDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CACCOUNTNAME = BLLConverter.TryGetString (dr, "CACCOUNTNAME"),
                CACCOUNTGROUPTYPE = BLLConverter. TryGetString (dr, "CACCOUNTGROUPTYPE"),
                CRECEIPTPAYMENTDATEHEAD = BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Receipt Date" : " Payment Date",
                CRECEIPTPAYMENTVOUCHERHEAD = BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Receipt Voucher" : " Payment Voucher",
                CRECEIPTPAYMENTVOUCHERTITLE = BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Cash / Cheque Receipt Voucher" : "Cash / Cheque Payment Voucher",
                BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "NVOUCHERAMOUNT"))),
                CCLIENTADDRESS1 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCOUNTRY = BLLConverter.TryGetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = BLLConverter.TryGetString(dr, "CCLIENTPINCODE"),
                CCLIENTSTATE = BLLConverter.TryGetString(dr, "CCLIENTSTATE"),
                CCLIENTCITY = BLLConverter.TryGetString(dr, "CCLIENTCITY") + "." +BLLConverter.TryGetString(dr, "CCLIENTPINCODE") + "," + BLLConverter.TryGetString(dr, "CCLIENTSTATE") + "-" + BLLConverter.TryGetString(dr, "CCLIENTCOUNTRY"),
                NSRNO = getSrno(BLLConverter.GetString(dr, "CVOUCHERNUMBER")),
            }).ToList();
            return mCBVoucharPrintSC;
        }

        private List<JVVoucharPrintSC> FillmJVVoucharPrintSCList(DataTable mDataTable)
        {
            List<JVVoucharPrintSC> mJVVoucharPrintSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            OldVouchernumber = null;
            SrNo = 0;
            // Rows are numbered by CJOURNALVOUCHER with the same shared counter, after the same
            // reset as in the cash/bank fill.
            mJVVoucharPrintSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new JVVoucharPrintSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DJOURNALDATE = BLLConverter.GetDateTime(dr, "DJOURNALDATE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
                CJOURNALVOUCHER = BLLConverter.GetString(dr, "CJOURNALVOUCHER"),
                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                NJOURNALDEBIT = BLLConverter.GetDouble(dr, "NJOURNALDEBIT"),
                NJOURNALCREDIT = BLLConverter.GetDouble(dr, "NJOURNALCREDIT"),
                CJOURNALDEBITCREDIT = BLLConverter.GetString(dr, "CJOURNALDEBITCREDIT"),
                CJOURNALDESCRIPTION = BLLConverter.GetString(dr, "CJOURNALDESCRIPTION"),
                NJOURNALORDER = BLLConverter.GetInt32(dr, "NJOURNALORDER"),
                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                NSRNO = getSrno(BLLConverter.GetString(dr, "CJOURNALVOUCHER")),
            }).ToList();
            return mJVVoucharPrintSC;
        }

        private List<ChequeDepositListSC> FillChequeDepositList(DataTable mDataTable)
        {
            List<ChequeDepositListSC> mChequeDepositListSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            // Cheque deposit rows carry no serial number and leave the shared numbering state
            // untouched.
            mChequeDepositListSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ChequeDepositListSC
            {
                DCASHBANKDATE = BLLConverter.GetDateTime(dr, "DCASHBANKDATE"),
                CVOUCHERNUMBER = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                CDPBANKNAME = BLLConverter.GetString(dr, "CDPBANKNAME"),
                CCHEQUENUMBER = BLLConverter.GetString(dr, "CCHEQUENUMBER"),
                NCREDITAMOUNT = BLLConverter.GetDouble(dr, "NCREDITAMOUNT"),
                NVOUCHERAMOUNT = BLLConverter.GetDouble(dr, "NVOUCHERAMOUNT"),
                CENTRYDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
            }).ToList();
            return mChequeDepositListSC;
        }
    }
}
