/*
 * Serves three voucher reports through CBJVVoucherPrintDAL: a voucher number and date list, print
 * data for cash/bank receipt or payment vouchers or for journal vouchers, and a cheque deposit
 * list. Each public method fetches a DataTable, maps its rows with a private filler, and
 * serializes the ListContainer either through BLLCompressor or directly through
 * SerializationHelper, depending on the method and output type. The two print fillers number lines
 * within each voucher through getSrno, whose counter and last voucher number are thread-static
 * fields kept per thread. Those fillers reset that state before mapping, and rows must arrive
 * grouped by voucher number for serials to run 1, 2, 3 within each voucher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Reports;
using DAL.Reports;
using Model;
using System.Data;
using Model.Authentication;
using DAL;


namespace BLL.Reports.Main_Reports
{
    public sealed class CBJVVoucherPrintBLL
    {

        private UserSC CurrUserObj { get; set; }

        public CBJVVoucherPrintBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Voucherlist
        /// <summary>
        /// Sends "No Data Found" before mapping when the table is null or empty, then always
        /// returns through BLLCompressor, whatever the output type.
        /// </summary>
        public ServiceResponse GetJournalVoucherList(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            ServiceResponse mServiceResponse = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<journalvoucherList> mjournalvoucherlist = null;

            CBJVVoucherPrintDAL mCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);
            mDataTable = mCBJVVoucherPrintDAL.GetListForCBJVVoucher(vCBJVVoucherPrintParamSC);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            mjournalvoucherlist = FillJournalVoucherList(mDataTable);
            mListContainer.Add(mjournalvoucherlist);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        #endregion

        #region GetDataForCashBankReceiptPayment
        /// <summary>
        /// JVVoucherPrint selects the journal print and every other window type the cash/bank
        /// print; either result goes through SerializationHelper directly, never through
        /// BLLCompressor.
        /// </summary>
        public ServiceResponse GetDataForCashBankReceiptPayment(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC, WindowType vCurrentWinType)
        {
            ListContainer mListContainer = new ListContainer();
            List<CBVoucharPrintSC> mCBVoucharPrintSCList = null;
            List<JVVoucharPrintSC> mlstJVVoucharPrintSC = null;
            DataTable mDataTable = null;
            CBJVVoucherPrintDAL mCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);

            if (vCurrentWinType == WindowType.JVVoucherPrint)
            {
                mDataTable = mCBJVVoucherPrintDAL.GetDataForJV(vCBJVVoucherPrintParamSC);
                mlstJVVoucharPrintSC = FillmJVVoucharPrintSCList(mDataTable);
                mListContainer.Add(mlstJVVoucharPrintSC);
            }
            else
            {
                // Receipt windows set CVOPTION to "R" and payment windows set it to "P", writing
                // into the caller's parameter object; any other window type leaves CVOPTION as
                // passed in.
                switch (vCurrentWinType)
                {
                    case WindowType.CBReceiptsVoucherPrint:
                    case WindowType.CBReceiptsVoucherPrintClientSpecific:
                        vCBJVVoucherPrintParamSC.CVOPTION = "R";
                        break;
                    case WindowType.CBPaymentsVoucherPrint:
                    case WindowType.CBPaymentsVoucherPrintClientSpecific:
                        vCBJVVoucherPrintParamSC.CVOPTION = "P";
                        break;
                }

                // The client-specific variants also set CREPORTOPTION to "Client"; the other
                // windows leave it unchanged.
                if (vCurrentWinType == WindowType.CBReceiptsVoucherPrintClientSpecific || vCurrentWinType == WindowType.CBPaymentsVoucherPrintClientSpecific)
                    vCBJVVoucherPrintParamSC.CREPORTOPTION = "Client";

                mDataTable = mCBJVVoucherPrintDAL.GetDataForCB(vCBJVVoucherPrintParamSC);
                mCBVoucharPrintSCList = FillmCBVoucharPrint(mDataTable);
                mListContainer.Add(mCBVoucharPrintSCList);
            }

            // Unlike the other methods, this check runs after mapping, so an empty table has
            // already put a null list in the container by this point.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            ServiceResponse mServiceResponse = new ServiceResponse();
            mServiceResponse.DataStream = SerializationHelper.Serialize(mListContainer);
            return mServiceResponse;
        }
        #endregion

        #region GetDataForCBDeposit
        /// <summary>
        /// Sends "No Data Found" on an empty table before mapping; Excel and Print then go through
        /// SerializationHelper directly, and any other output goes through BLLCompressor.
        /// </summary>
        public ServiceResponse GetDataForCBDeposit(CBJVVoucherPrintParamSC vCBJVVoucherPrintParamSC)
        {
            ServiceResponse mServiceResponse = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            List<ChequeDepositListSC> mldChequeDepositList = null;
            CBJVVoucherPrintDAL mCBJVVoucherPrintDAL = new CBJVVoucherPrintDAL(CurrUserObj);
            mDataTable = mCBJVVoucherPrintDAL.GetDataForCBDeposit(vCBJVVoucherPrintParamSC);
            
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");
            mldChequeDepositList = FillChequeDepositList(mDataTable);
            mListContainer.Add(mldChequeDepositList);
            // The output type is read through the ReportBaseSC view of the parameter, so the
            // object passed in must be a ReportBaseSC at run time or the cast throws.
            if (((ReportBaseSC)vCBJVVoucherPrintParamSC).REPORTOUTPUTTYPE == ReportOutputType.Excel || ((ReportBaseSC)vCBJVVoucherPrintParamSC).REPORTOUTPUTTYPE == ReportOutputType.Print)
            {
                ServiceResponse mServiceResponse1 = new ServiceResponse();
                mServiceResponse1.DataStream = SerializationHelper.Serialize(mListContainer);
                return mServiceResponse1;
            }
            else
            {
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
                return mServiceResponse;
            }
        }
        #endregion
      
        #region -------------------- Private Methods --------------------
     
        /// <summary>
        /// Puts the voucher number into CVOUCHERFROM and the entry date as "dd/MM/yyyy" text into
        /// CVOUCHERTO, one record per row, and returns null for an empty table.
        /// </summary>
        private List<journalvoucherList> FillJournalVoucherList(DataTable mDataTable)
        {
            List<journalvoucherList> mlstJournalVoucherList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mlstJournalVoucherList = (from dr in mDataTable.Rows.Cast<DataRow>()
                                      select new journalvoucherList
                                      {
                                          CVOUCHERFROM = BLLConverter.GetString(dr, "CVOUCHERNUMBER"),
                                          CVOUCHERTO = BLLConverter.GetDateTime(dr, "DENTRYDATE").ToString("dd/MM/yyyy"),

                                      }).ToList();
            return mlstJournalVoucherList;
        }

        /// <summary>
        /// Last voucher number passed to getSrno; being thread-static, it is kept per thread and
        /// keeps its value between calls on that thread until a filler resets it.
        /// </summary>
        [ThreadStatic]
        private static string OldVouchernumber = string.Empty;
        /// <summary>
        /// Serial of the current line within the current voucher; it is 0 before the first row of a
        /// fill.
        /// </summary>
        [ThreadStatic]
        private static int SrNo = 0;

        #region ----new SrNo-----
        /// <summary>
        /// Returns 1 when the voucher number differs from the previous call and counts up while it
        /// repeats, so V1, V1, V2, V1 gives 1, 2, 1, 1. A voucher that reappears after another one
        /// starts over at 1, which is why rows must come grouped by voucher.
        /// </summary>
        public static int getSrno(string vVouchernumber)
        {
            if (vVouchernumber != OldVouchernumber)
            {
                SrNo = 1;
                OldVouchernumber = vVouchernumber;
            }
            else
            {
                SrNo = (SrNo + 1);
            }
            return SrNo;
        }
        #endregion 

        #region ----------Filling Properties of mCBVoucharPrint-------
        private List<CBVoucharPrintSC> FillmCBVoucharPrint(DataTable mDataTable)
        {
            List<CBVoucharPrintSC> mlstCBVoucharPrintSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            // Resetting both fields first gives the first row serial 1 even when its voucher
            // matches where an earlier fill stopped; e.g. if an earlier fill ended on V7 at serial
            // 3, a new fill starting with V7 would otherwise number that row 4.
            OldVouchernumber = string.Empty;
            SrNo = 0;
            // ToList evaluates rows in table order, and NSRNO calls getSrno with each row's
            // voucher number as it goes, so serials follow that order.
            mlstCBVoucharPrintSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new CBVoucharPrintSC
                                  {
                                      // NNETAMT is credit minus debit, e.g. 500 credit and 200
                                      // debit give 300, and a receipt/payment flag of "R" picks
                                      // the receipt headings while any other value picks the
                                      // payment ones. The amount in words uses the absolute
                                      // voucher amount, so -1200 and 1200 give the same text.
                                      // CCLIENTCITY joins city, pin code, state and country as
                                      // "city.pin,state-country", and the separators stay when
                                      // parts are empty.
                                      NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                      CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"),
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
                                      NNETAMT =BLLConverter.GetDouble(dr,"NCREDITAMOUNT")-BLLConverter.GetDouble(dr,"NDEBITAMOUNT"),
                                      NORDERENTRYNUMBER = BLLConverter.GetDouble(dr, "NORDERENTRYNUMBER"),
                                      CRECEIPTCHEQUENO = BLLConverter.GetString(dr, "CRECEIPTCHEQUENO"),
                                      CPREVIOUSYEAR = BLLConverter.GetString(dr, "CPREVIOUSYEAR"),
                                      CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                                      CBANKACCOUNTNUMBER = BLLConverter.GetString(dr, "CBANKACCOUNTNUMBER"),
                                      CENTRYDESCRIPTION = BLLConverter.GetString(dr, "CENTRYDESCRIPTION"),
                                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                      CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                      CACCOUNTNAME = BLLConverter.TryGetString(dr, "CACCOUNTNAME"),
                                      CACCOUNTGROUPTYPE = BLLConverter.TryGetString(dr, "CACCOUNTGROUPTYPE"),
                                      CRECEIPTPAYMENTDATEHEAD = (BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Receipt Date" : " Payment Date"),
                                      CRECEIPTPAYMENTVOUCHERHEAD = (BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Receipt Voucher" : " Payment Voucher"),
                                      CRECEIPTPAYMENTVOUCHERTITLE = (BLLConverter.GetString(dr, "CRECEIPTPAYMENT") == "R" ? "Cash / Cheque Receipt Voucher" : "Cash / Cheque Payment Voucher"),
                                      BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "NVOUCHERAMOUNT"))),
                                      CCLIENTADDRESS1 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS1"),
                                      CCLIENTADDRESS2 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS2"),
                                      CCLIENTADDRESS3 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS3"),
                                      CCLIENTCOUNTRY = BLLConverter.TryGetString(dr, "CCLIENTCOUNTRY"),
                                      CCLIENTPINCODE = BLLConverter.TryGetString(dr, "CCLIENTPINCODE"),
                                      CCLIENTSTATE = BLLConverter.TryGetString(dr, "CCLIENTSTATE"),
                                      CCLIENTCITY = BLLConverter.TryGetString(dr, "CCLIENTCITY")+"."+BLLConverter.TryGetString(dr, "CCLIENTPINCODE")+","+BLLConverter.TryGetString(dr,"CCLIENTSTATE")+"-"+BLLConverter.TryGetString(dr,"CCLIENTCOUNTRY"),
                                      NSRNO =getSrno(BLLConverter.GetString(dr, "CVOUCHERNUMBER"))
                                  }).ToList();

            return mlstCBVoucharPrintSC;
        }
        #endregion

        #region ----------Filling Properties of mJVVoucharPrint-------
        /// <summary>
        /// Maps journal rows the same way, with serials keyed on CJOURNALVOUCHER instead of the
        /// cash/bank voucher number, and returns null for an empty table.
        /// </summary>
        private List<JVVoucharPrintSC> FillmJVVoucharPrintSCList(DataTable mDataTable)
        {
            List<JVVoucharPrintSC> mlstJVVoucharPrintSC = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            // Same reset as the cash/bank filler, so journal serials start at 1 whatever an
            // earlier fill left in the shared fields.
            OldVouchernumber = string.Empty;
            SrNo = 0;
            mlstJVVoucharPrintSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                    select new JVVoucharPrintSC
                                    {
                                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"), 
                                        DJOURNALDATE = BLLConverter.GetDateTime(dr,"DJOURNALDATE"),
                                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"), 
                                        CFINANCIALYEAR = BLLConverter.GetString(dr, "CFINANCIALYEAR"), 
                                        CJOURNALVOUCHER = BLLConverter.GetString(dr, "CJOURNALVOUCHER"),
                                        CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"), 
                                        NJOURNALDEBIT = BLLConverter.GetDouble(dr,"NJOURNALDEBIT"),
                                        NJOURNALCREDIT = BLLConverter.GetDouble(dr, "NJOURNALCREDIT"),
                                        CJOURNALDEBITCREDIT = BLLConverter.GetString(dr,"CJOURNALDEBITCREDIT"),
                                        CJOURNALDESCRIPTION = BLLConverter.GetString(dr,"CJOURNALDESCRIPTION"),
                                        NJOURNALORDER = BLLConverter.GetInt32(dr,"NJOURNALORDER"),
                                        CACCOUNTNAME = BLLConverter.GetString(dr,"CACCOUNTNAME"), 
                                        CBRANCHNAME = BLLConverter.GetString(dr,"CBRANCHNAME"),
                                        NSRNO = getSrno(BLLConverter.GetString(dr,"CJOURNALVOUCHER"))

                                    }).ToList();

            return mlstJVVoucharPrintSC;
        }
        #endregion

        #region -----ChequeDepositList-----
        /// <summary>
        /// Maps deposit rows one to one without serials or derived fields, and returns null for an
        /// empty table.
        /// </summary>
        private List<ChequeDepositListSC> FillChequeDepositList(DataTable mDataTable)
        {
            List<ChequeDepositListSC> mlstChequeDepositList = null;
            if (mDataTable.Rows.Count == 0)
                return null;
            mlstChequeDepositList = (from dr in mDataTable.Rows.Cast<DataRow>()
                                     select new ChequeDepositListSC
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
            return mlstChequeDepositList;
        }
        #endregion
        #endregion
    }

}
