/*
 * Builds the data for the client statement, exception-hold, account-closure and client-list
 * reports. It gets DataTables or DataSets from TransactionHoldExcHoldDAL, maps their rows into
 * report model lists, and returns them serialized through BLLCompressor. For the client statement,
 * the TblMain table of clients drives the mapping, and for each client the holding, transaction
 * and closing-letter tables are filtered by CCLIENTBOID into nested lists. Transaction rows get
 * running quantity balances from two static helpers that keep their state in [ThreadStatic]
 * fields, so those rows must be read in table order on one thread, and FillTranSC clears that
 * state before each client. Closing-letter rows also take authorised-signatory names from a second
 * table, and each lookup that finds a match removes one matching row from it.
 */
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using System.Linq;
using System.Collections.Generic;

using System.Data;



namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// One instance serves one user. That user's UserSC is passed to both DAL objects created here,
    /// and the login name is written into the report parameters and passed to the masking calls.
    /// </summary>
    public sealed class TransactionHoldExcHoldBLL
    {
        #region Private Properties

        /// <summary>
        /// The current user, set only by the constructor. It is read for DAL construction, for
        /// IsBranchLogin and for LoginName.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user object is stored as given, with no null check here.
        /// </summary>
        public TransactionHoldExcHoldBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Running quantity for getNetBalance. [ThreadStatic] gives each thread its own copy, so
        /// reports on different threads do not mix balances. The initializer runs only once, on the
        /// thread that first uses the class, and other threads start from the type default, which
        /// is also 0 for a double.
        /// </summary>
        [ThreadStatic]
        private static double result = 0;
        /// <summary>
        /// Running quantity for getscriptgrbal, kept apart from result so both helpers can work
        /// over the same rows with different keys.
        /// </summary>
        [ThreadStatic]
        private static double resultclientisin = 0;
        /// <summary>
        /// Counts rows in the current getscriptgrbal run whose transaction type differs from the
        /// first type of the run. It is a double used as a counter.
        /// </summary>
        [ThreadStatic]
        private static double resultcount = 0;
        /// <summary>
        /// Key of the current getNetBalance run. On threads other than the first it starts as null
        /// instead of empty, but FillTranSC sets it to empty before any row is read.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        /// <summary>
        /// Client+ISIN key of the current getscriptgrbal run. A change of key restarts resultcount
        /// and resultclientisin.
        /// </summary>
        [ThreadStatic]
        private static string Oldclientisincode = string.Empty;
        /// <summary>
        /// Transaction type of the first row in the current getscriptgrbal run. It is only set when
        /// the key changes, not on every row.
        /// </summary>
        [ThreadStatic]
        private static string Oldtrantype = string.Empty;
        /// <summary>
        /// Returns the running balance for key NewName, built up across calls. A new key restarts
        /// the balance at zero. A non-zero debit is subtracted and its credit ignored; otherwise
        /// the credit is added. Example for one key: (debit 0, credit 100) gives 100, then (debit
        /// 30, credit 5) gives 70, then (debit 70, credit 0) gives 0, which comes back as null.
        /// Rows for one key must arrive together, because a different key in between restarts the
        /// sum.
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName)
        {

            // Ordinal comparison with the key of the previous call on this thread.
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }
            if (debit != 0)
                result -= debit;
            else
                result += credit;

            // Only the returned value is rounded to 3 decimals. The stored result keeps full
            // precision for the next row.
            if (result != 0 )
                return Math.Round(result,3);
            else
                return null;
        }
        /// <summary>
        /// Returns a script-level balance line for the client+ISIN key vclientisincode, or an empty
        /// string. The sum works like getNetBalance (debit subtracted, else credit added), but the
        /// key has no transaction type. Text is returned only when that sum is non-zero and
        /// resultcount is above 1. That needs at least two rows in the run whose type differs from
        /// the run's first type. Example: types A, A, B, B give counts 0, 0, 1, 2, so only the
        /// fourth row can produce text.
        /// </summary>
        public static string getscriptgrbal(double debit, double credit, string vclientisincode,string vtrantype, string vshortname,string vPRINTZERO)
        {

            // A new key starts a new run. Its first row sets the reference type and never adds to
            // resultcount.
            if (vclientisincode != Oldclientisincode)
            {
                resultcount = 0;
                resultclientisin = 0;
                Oldclientisincode = vclientisincode;
                Oldtrantype = vtrantype;

            }
            else
            {
                // Each row is compared with the first type of the run, not with the previous row.
                // So every later row of another type adds one, even when it repeats the type of
                // the row before it.
                if (vtrantype != Oldtrantype)
                    resultcount++;
            }
            // The balance moves before the text test, so the returned line already includes the
            // current row.
            if (debit != 0)
                resultclientisin -= debit;
            else
                resultclientisin += credit;

            if (resultclientisin != 0)
            {
                // The name is padded with spaces to 50 characters and cut to 50, so longer names
                // lose their tail. Then come " Balance    " and the balance with exactly three
                // decimals; for example, 70 becomes "70.000".
                if (resultcount > 1)
                    return vshortname.PadRight(50).Substring(0, 50) + " Balance    " + string.Format("{0:0.000}", Math.Round(resultclientisin, 3));
                else
                    return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Reads the client list for the hold report as one DataTable, maps each row to
        /// SelectedClientSC, and returns that list serialized by BLLCompressor.
        /// </summary>
        public ServiceResponse GetListForTranHoldReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC)
        {
            ListContainer mListContainer = new ListContainer();

          TransactionHoldExcHoldDAL mTransactionHoldExcHoldDAL = new TransactionHoldExcHoldDAL(CurrUserObj);

            DataTable mdataset = mTransactionHoldExcHoldDAL.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC);

            // A null or empty table is passed to DALException.SendMessage with the no-data text
            // before any mapping.
            if (mdataset == null || mdataset.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            List<SelectedClientSC> mSelectedClientSC = null;


            mSelectedClientSC = FillTransHoldingList(mdataset);
            return BLLCompressor.Serialize(ref mSelectedClientSC);
        }

        /// <summary>
        /// Builds either the exception-hold report or the client statement. The result is a
        /// ListContainer, and callers read its entries back by the exact key strings added here.
        /// </summary>
        public ServiceResponse GetDataForClientTranStReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC, WindowType vWindowType)
        {
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };
            DataSet dataset = null;
            // The branch-login flag ("Y" becomes true) and the login name come from the current
            // user. They are written into the caller's parameter object before the DAL call, so
            // the DAL receives them.
            vTransactionHoldExcHoldParamSC.IsBranchLogin = CurrUserObj.IsBranchLogin == "Y" ? true : false;
            vTransactionHoldExcHoldParamSC.UserName = CurrUserObj.LoginName;
            TransactionHoldExcHoldDAL mTransactionHoldExcHoldDAL = new TransactionHoldExcHoldDAL(CurrUserObj);

            // Exception-hold uses its own DAL method and tables, TblMain and TBLCDSLREPORTNote.
            // Every other window type uses the client statement DataSet.
            if (vWindowType == WindowType.ExceptionHoldReport)
            {

                dataset = mTransactionHoldExcHoldDAL.GetDataForExceptionalHoldReport(vTransactionHoldExcHoldParamSC);

                // Only the main table is checked for rows on this path.
                if (dataset.Tables["TblMain"].Rows.Count == 0)
                {
                    DALException.SendMessage("No Data found for this criteria.");
                }

                // The financial year from the parameters is copied onto every mapped row.
                List<ExceptionHoldTransSC> mExceptionHoldTrans = FillEcxeptionHoldTrans(dataset.Tables["TblMain"], vTransactionHoldExcHoldParamSC.FinancialYear);

                // Notes are built by BLLHelper.GetReportsNotes from their own table, with an empty
                // second argument.
                string mNotes = BLLHelper.GetReportsNotes(dataset.Tables["TBLCDSLREPORTNote"], "");

                mListContainer.Add("ExceptionHoldingList", mExceptionHoldTrans);

                mListContainer.Add("Notes", mNotes);


            }

            else
            {

                // Used for account closure, transaction-hold, client transaction and any other
                // window type except exception hold.
                dataset = mTransactionHoldExcHoldDAL.GetDataForClientTranStReport(vTransactionHoldExcHoldParamSC);


                if (dataset.Tables["TblMain"].Rows.Count == 0)
                {
                    DALException.SendMessage("No Data found for this criteria.");
                }
                // Account closure needs holding rows, and it adds the authorised-signatory data
                // from TBLCDSLREPORTSign under "AuthoriseSign" besides the lists and notes.
                if (vWindowType == WindowType.AccountClosure)
                {
                    if (dataset.Tables["TblTran"].Rows.Count == 0 && vWindowType == WindowType.ClientTransaction) DALException.SendMessage("No Transaction Data found for this criteria.");

                    if (dataset.Tables["TblHold"].Rows.Count == 0) DALException.SendMessage("No Holding Data found for this criteria.");

                    // CPRINTZERO, the financial year and both no-holding flags are passed on as
                    // given.
                    List<TranMainSC> mTranMain = FillTranMain(dataset, vTransactionHoldExcHoldParamSC.CPRINTZERO, vTransactionHoldExcHoldParamSC.FinancialYear, vTransactionHoldExcHoldParamSC.IsNoHolding, vTransactionHoldExcHoldParamSC.IsNoHoldTran);

                    string mNotesHold = BLLHelper.GetReportsNotes(dataset.Tables["TBLCDSLREPORTNoteHold"], "");

                    string mNotesTran = BLLHelper.GetReportsNotes(dataset.Tables["TBLCDSLREPORTNoteTran"], "");

                    ReportAuthoriseSignNameSC mAuthoriseSign = FillPrintAuthorisedData(dataset.Tables["TBLCDSLREPORTSign"]);

                    mListContainer.Add("TranHoldingList", mTranMain);

                    mListContainer.Add("NotesHold", mNotesHold);

                    mListContainer.Add("NotesTran", mNotesTran);

                    mListContainer.Add("AuthoriseSign", mAuthoriseSign);

                }
                else
                {
                    // TransactionHoldExc skips both count checks, so it carries on with empty
                    // TblTran or TblHold. Other windows send a message when holdings are empty,
                    // and ClientTransaction also sends one when transactions are empty.
                    if (vWindowType != WindowType.TransactionHoldExc)
                    {
                        if (dataset.Tables["TblTran"].Rows.Count == 0 && vWindowType == WindowType.ClientTransaction) DALException.SendMessage("No Transaction Data found for this criteria.");

                        if (dataset.Tables["TblHold"].Rows.Count == 0) DALException.SendMessage("No Holding Data found for this criteria.");
                    }
                    // The same filling as the closure branch, but with no signature entry in the
                    // container.
                    List<TranMainSC> mTranMain = FillTranMain(dataset, vTransactionHoldExcHoldParamSC.CPRINTZERO, vTransactionHoldExcHoldParamSC.FinancialYear, vTransactionHoldExcHoldParamSC.IsNoHolding, vTransactionHoldExcHoldParamSC.IsNoHoldTran);

                    string mNotesHold = BLLHelper.GetReportsNotes(dataset.Tables["TBLCDSLREPORTNoteHold"], "");

                    string mNotesTran = BLLHelper.GetReportsNotes(dataset.Tables["TBLCDSLREPORTNoteTran"], "");

                    mListContainer.Add("TranHoldingList", mTranMain);

                    mListContainer.Add("NotesHold", mNotesHold);

                    mListContainer.Add("NotesTran", mNotesTran);

                }
            }
            // The whole container, with every entry added above, is serialized in one call.
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);

        }


        #endregion
        #region Private Methods

        //---- Fill Methods -----//

        private List<SelectedClientSC> FillTransHoldingList(DataTable mDataTable)
        {
            // The list stays null when the table has no rows, so callers get null rather than an
            // empty list.
            List<SelectedClientSC> mSelectedClientSC = null;

            if (mDataTable.Rows.Count == 0) return null;

            // One object per row, in table order. The client status text comes from the
            // cdpstatusdescription column.
            mSelectedClientSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC()
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),

            }).ToList();

            return mSelectedClientSC;

        }
        /// <summary>
        /// Maps every exception-hold row to one ExceptionHoldTransSC, with no grouping by client.
        /// An empty table gives null.
        /// </summary>
        private List<ExceptionHoldTransSC> FillEcxeptionHoldTrans(DataTable mDataTable, string mFianacialyear)
        {

            List<ExceptionHoldTransSC> ResultData = null;

            if (mDataTable.Rows.Count == 0) return null;

            // CISINCODE equal to the literal twelve-X string becomes null, and every other code is
            // kept. CFINANCIALYEAR is the same passed-in value on all rows.
            ResultData = mDataTable.Rows.Cast<DataRow>().Select(dr => new ExceptionHoldTransSC
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                CCLIENTSTATECOUNTRYPIN = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRYPIN"),
                CCLIENTPHONEFAXNO = BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                NBAL = BLLConverter.GetDouble(dr, "NBAL"),
                CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
                CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE") == "XXXXXXXXXXXX" ? null : BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                CFINANCIALYEAR = mFianacialyear,
            }

           ).ToList();

            return ResultData;
        }

        /// <summary>
        /// Builds one TranMainSC per TblMain row, with that client's holdings, transactions and
        /// closing-letter rows nested inside. The object initializer runs in source order, so each
        /// client's FillTranSC finishes before the next client's begins, and its resets stop
        /// balances carrying from one client to the next. Returns null when the DataSet has no
        /// tables.
        /// </summary>
        private List<TranMainSC> FillTranMain(DataSet mDataSet, string vPrintZero, string mFianacialyear, bool mIsNoHolding, bool mIsNoHoldTran)
        {

            List<TranMainSC> mTranMain = null;

            if (mDataSet.Tables.Count == 0) return null;

            // Each nested fill scans its whole table once per client. Work therefore grows with
            // the number of clients times the number of rows in TblHold, TblTran and TblClCloseAc.
            mTranMain = mDataSet.Tables["TblMain"].Rows.Cast<DataRow>().Select(dr => new TranMainSC()
            {

                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                TblHoldingList = FillHoldSC(mDataSet.Tables["TblHold"], BLLConverter.GetString(dr, "CCLIENTBOID")),

                TblTransList = FillTranSC(mDataSet.Tables["TblTran"], BLLConverter.GetString(dr, "CCLIENTBOID"), vPrintZero),

               TblRptAccountClosingLetterList = FillAccountClosingLetter(mDataSet.Tables["TblClCloseAc"], mDataSet.Tables["TblClCloseAuthoSign"], BLLConverter.GetString(dr, "CCLIENTBOID"), CurrUserObj.LoginName),

               NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
               CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
               CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
               CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
               CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
               CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
               CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
               CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
               CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
               CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
               CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
               CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
               CCLIENTPHONEFAXNO = BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),
               CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
               CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
               CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
               CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
               CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
               CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
               CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
               CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
               CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
               CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
               CFINANCIALYEAR = mFianacialyear,
               CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
               NBAL = BLLConverter.GetNullableDouble(dr, "NBAL"),
               
            }).ToList();

            // NBAL is read as nullable here, unlike the exception-hold mapping.
            return mTranMain;
        }
        /// <summary>
        /// With vIsNoHolding set, returns "No Holding For This Period" when none of this client's
        /// rows has the trimmed short name "No Holding". Otherwise, or when the flag is off, it
        /// returns an empty string.
        /// </summary>
        private string GetHoldingRemark(DataTable vDataTable, string vCCLIENTBOID, bool vIsNoHolding)
        {

            if (vIsNoHolding)
            {

                // A row matches only when both the client id and the trimmed short name are equal.
                if (!vDataTable.AsEnumerable().ToList().Any(x => (x.Field<string>("CCLIENTBOID") == vCCLIENTBOID) && x.Field<string>("CISINSHORTNAME").Trim() == "No Holding"))
                {
                    return "No Holding For This Period";
                }

                else return string.Empty;
            }

            else return string.Empty;
        }
        /// <summary>
        /// Returns this client's holding rows as HoldSC objects in table order, or null when the
        /// client has none.
        /// </summary>
        private List<HoldSC> FillHoldSC(DataTable mDataTable, string vCCLIENTBOID)
        {
            Analyser.AnalyseStartTime();
            {
                // Returning null here also keeps CopyToDataTable below from getting an empty
                // sequence, on which it throws InvalidOperationException.
                if (!mDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CCLIENTBOID") == vCCLIENTBOID)) return null;
            }
            // Clears the getNetBalance key for this thread; this method does not call
            // getNetBalance itself.
            OldName = string.Empty;
            List<HoldSC> mTranMain = null;

            if (mDataTable.Rows.Count == 0) return null;

            // Rows whose short name is "No Holding" are kept, but they show a single space for
            // both the ISIN code and the short name. Rate and amount stay null when the column is
            // null.
            mTranMain = mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => new HoldSC()
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CISINCODE = BLLConverter.GetString(dr, "CISINSHORTNAME") == "No Holding" ? " " : BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME") == "No Holding" ? " " : BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                NRATE = BLLConverter.GetNullableDouble(dr, "NRATE"),
                NAMT = BLLConverter.GetNullableDouble(dr,"NAMT"),
                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

            }).ToList();
            Analyser.AnalyseStartTime();

            return mTranMain;
        }

        /// <summary>
        /// Returns this client's transaction rows as TranSC objects in table order, or null when
        /// the client has none. NBALQTY is the running balance per client+ISIN+type, and CISINGRBAL
        /// is the balance line per client+ISIN.
        /// </summary>
        private List<TranSC> FillTranSC(DataTable mDataTable, string vCCLIENTBOID, string vPrintZero)
        {
            Analyser.AnalyseStartTime();

            // The same guard as in FillHoldSC. It also keeps CopyToDataTable from an empty
            // sequence.
            if (!mDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CCLIENTBOID") == vCCLIENTBOID)) return null;
            // This reset has to happen before the Select below, because that Select calls
            // getNetBalance row by row. ToList makes it run at once, in row order. The client+ISIN
            // key of getscriptgrbal is cleared too, so a client's first row starts a new run.
            OldName = string.Empty;
            Oldclientisincode = string.Empty;
            List<TranSC> mTranMain = null;

            if (mDataTable.Rows.Count == 0) return null;

            // DataRow column lookup ignores case, so "cIsincode" and "CISINCODE" read the same
            // column. The type name comes from CTRANSACTIONTYPEDATA. Both balance helpers run once
            // per row, in row order, because ToList forces the Select at once.
            mTranMain= mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => new TranSC()
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID"),
                CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                NCRQTY = BLLConverter.GetNullableDouble(dr, "NCRQTY"),
                NDRQTY = BLLConverter.GetNullableDouble(dr, "NDRQTY"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CCDSLDESCRIPTION = BLLConverter.GetString(dr, "CCDSLDESCRIPTION"),
                NCDSLTRANSACTIONNO = BLLConverter.GetNullableInt32(dr, "NCDSLTRANSACTIONNO"),
                NFLAG = BLLConverter.GetInt32(dr, "NFLAG"),
                CTRANSACTIONTYPENAME = BLLConverter.GetString(dr, "CTRANSACTIONTYPEDATA"),
                NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                NMAINFLAG = BLLConverter.GetInt32(dr, "NMAINFLAG"),
                CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                CFREEORDER = BLLConverter.GetString(dr, "CFREEORDER"),
                NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "CTRANSACTIONTYPE")),
                CISINSHORTNAMECODE = BLLConverter.GetString(dr, "cIsinshortname") + BLLConverter.GetString(dr, "cIsincode"),
                CISINGRBAL = getscriptgrbal(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode"), BLLConverter.GetString(dr, "cTransactiontype"), BLLConverter.GetString(dr, "CISINSHORTNAME"), vPrintZero).ToString(),

            }).ToList();
            Analyser.AnalyseStartTime();

            return mTranMain;
        }

        /// <summary>
        /// Builds one closing-letter object per TblClCloseAc row of this client. Telephone, email
        /// and PAN fields are stored both masked for vUsername by ReportHoldingBLL and, for some of
        /// them, as the raw ORIGNAL text.
        /// </summary>
        private  List<RptAccountClosingLetterSC> FillAccountClosingLetter(DataTable mDataTable, DataTable TblClCloseAuthoSign, string vCCLIENTBOID, string vUsername)
        {
            Analyser.AnalyseStartTime();
            // A null table gives null, so DataSets without TblClCloseAc still fill the other
            // lists.
            if (mDataTable == null) return null;
            if (!mDataTable.AsEnumerable().ToList().Any(p => p.Field<string>("CCLIENTBOID") == vCCLIENTBOID)) return null;
            OldName = string.Empty;
            List<RptAccountClosingLetterSC> mTranMain = null;

            if (mDataTable.Rows.Count == 0) return null;

            mTranMain = mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr => {

                var sh = new RptAccountClosingLetterSC();
                sh.INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID"));
                sh.CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME");
                sh.CBANKACCOUNTTYPEDESC = BLLConverter.GetString(dr, "CBANKACCOUNTTYPEDESC");
                sh.CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE");
                sh.CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME");
                sh.CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME");
                sh.CPASSWORD = BLLConverter.GetString(dr, "CPASSWORD");
                sh.CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1");
                sh.CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2");
                sh.CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3");
                sh.CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID");
                // Joins city, " Pin : " with the pin, state and country, each trimmed, and skips
                // blank parts. City X with pin 12 and no state or country gives "X  Pin : 12 ",
                // with two spaces because the city adds one and the pin prefix starts with one.
                sh.CCLIENTCITY = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY"))? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim()+ " " )+
                (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim()+ " ")+
                (string.IsNullOrWhiteSpace( BLLConverter.GetString(dr, "cclientstate"))? "" : BLLConverter.GetString(dr, "cclientstate").Trim()+ " " )+
                (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim());
                sh.CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN");
                sh.CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME");
                // The masked copy is built from the same text as the ORIGNAL field below, with
                // getmobile applying the viewing user's masking. A blank telephone number is
                // left out.
                sh.CCLIENTTELEPHONENO = ReportHoldingBLL.getmobile((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() +" ") + (BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim()+ " "),vUsername);
                // The fax part is dropped only when the column is exactly one space. The telephone
                // part is dropped for any null or blank value.
                sh.CCLIENTTELEPHONENOORIGNAL = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() +" ") + (BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim()+ " ");
                sh.CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY");
                sh.CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS");
                sh.CDIVIDENDBANKACNO = BLLConverter.GetString(dr, "CDIVIDENDBANKACNO");
                sh.CDIVIDENDBANKCODE = BLLConverter.GetString(dr, "CDIVIDENDBANKCODE");
                sh.CDPBANKADDRESS1and2 = (BLLConverter.GetString(dr, "CDPBANKADDRESS1").Trim() + BLLConverter.GetString(dr, "CDPBANKADDRESS2")).Trim();
                // An empty zip adds nothing; otherwise " Pin " and the trimmed zip follow the city.
                sh.CDPBANKADDRESS3citypin = BLLConverter.GetString(dr, "CDPBANKADDRESS3").Trim() + " " + BLLConverter.GetString(dr, "CDPBANKCITY").Trim() + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPBANKZIP")) ? "" : " Pin " + BLLConverter.GetString(dr, "CDPBANKZIP").Trim());
                // State and country are separated by one space. The outer Trim removes that space
                // when one side is blank.
                sh.CDPBANKADDRESSSTATECOUNTY = (BLLConverter.GetString(dr, "CDPBANKSTATE").Trim() + " " + BLLConverter.GetString(dr, "CDPBANKCOUNTRY").Trim()).Trim();
                sh.CDPBANKNAME = BLLConverter.GetString(dr, "CDPBANKNAME");
                // "Yes" when either of the two facility flags is exactly "Y"; otherwise "No".
                sh.cAlleasifacility = BLLConverter.GetString(dr, "ceasiestfacility") == "Y" || BLLConverter.GetString(dr, "ceasifacility") == "Y" ? "Yes" : "No";
                sh.CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO");
                sh.CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION");
                sh.CECS = BLLConverter.GetString(dr, "CECS");
                // Masked email for display. The raw address goes into CEMAILADDRESSORIGNAL.
                sh.CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"),vUsername);
                sh.CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS");
                sh.CFOREIGNADDRESS1 = BLLConverter.GetString(dr, "CFOREIGNADDRESS1");
                sh.CFOREIGNADDRESS2 = BLLConverter.GetString(dr, "CFOREIGNADDRESS2");
                sh.CFOREIGNADDRESS3 = BLLConverter.GetString(dr, "CFOREIGNADDRESS3");
                sh.CFOREIGNCITY = BLLConverter.GetString(dr, "CFOREIGNCITY");
                sh.CFOREIGNCOUNTRY = BLLConverter.GetString(dr, "CFOREIGNCOUNTRY");
                sh.CFOREIGNFAX = BLLConverter.GetString(dr, "CFOREIGNFAX");
                sh.CFOREIGNPHONE = BLLConverter.GetString(dr, "CFOREIGNPHONE");
                sh.CFOREIGNSTATE = BLLConverter.GetString(dr, "CFOREIGNSTATE");
                sh.CFOREIGNZIP = BLLConverter.GetString(dr, "CFOREIGNZIP");
                sh.CITCIRCLEWARDDISTRICT = BLLConverter.GetString(dr, "CITCIRCLEWARDDISTRICT");
                // PAN masked for vUsername. The raw value is kept in CITPANNUMBERORIGNAL.
                sh.CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"),vUsername);
                sh.CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "CITPANNUMBER");
                sh.CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID");
                sh.CPCLIENTADDRESS1 = BLLConverter.GetString(dr, "CPCLIENTADDRESS1");
                sh.CPCLIENTADDRESS2 = BLLConverter.GetString(dr, "CPCLIENTADDRESS2");
                sh.CPCLIENTADDRESS3 = BLLConverter.GetString(dr, "CPCLIENTADDRESS3");
                // The same layout as CCLIENTCITY, but a part is skipped only when it is exactly
                // one space, and the country also gets a trailing space.
                sh.CPCLIENTCITY = (BLLConverter.GetString(dr, "CPCLIENTCITY") == " " ? "" : BLLConverter.GetString(dr, "CPCLIENTCITY").Trim() + " ") +
                (BLLConverter.GetString(dr, "CPclientpincode") == " " ? "" : " Pin : " + BLLConverter.GetString(dr, "CPclientpincode").Trim() + " ") +
                (BLLConverter.GetString(dr, "CPclientstate") == " " ? "" : BLLConverter.GetString(dr, "CPclientstate").Trim() + " ") +
                (BLLConverter.GetString(dr, "CPclientcountry") == " " ? "" : BLLConverter.GetString(dr, "CPclientcountry").Trim() + " ");
                sh.CPCLIENTTELEPHONENO = ReportHoldingBLL.getmobile((string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO")) ? "" : "Tel No : " + BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO").Trim()+ " ") + (BLLConverter.GetString(dr, "CPCLIENTFAXNO") == " " ? "" : "Fax : " + BLLConverter.GetString(dr, "CPCLIENTFAXNO").Trim() + " "),vUsername);
                sh.CPEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CPEMAILADDRESS"),vUsername);
                sh.CPOAID = BLLConverter.GetString(dr, "CPOAID");
                sh.CPTELINDICATOR = BLLConverter.GetString(dr, "CPTELINDICATOR");
                sh.CPURCHASEWAIVER = BLLConverter.GetString(dr, "CPURCHASEWAIVER");
                sh.CRBIAPPROVALDATE = BLLConverter.GetString(dr, "CRBIAPPROVALDATE");
                sh.CRBIREFERENCENO = BLLConverter.GetString(dr, "CRBIREFERENCENO");
                sh.CSEBIROCREGISTRATIONDATE = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONDATE");
                sh.CSEBIROCREGISTRATIONNO = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONNO");
                // Second-holder name in the order suffix, title, first, middle, last. Each
                // non-space part is trimmed and followed by one space. The third holder below is
                // built the same way.
                sh.CSHFIRSTNAME = (BLLConverter.GetString(dr, "CSHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CSHSUFFIX").Trim() + " ") +
                (BLLConverter.GetString(dr, "CSHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CSHTITLE").Trim() + " ") +
                (BLLConverter.GetString(dr, "CSHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + " ") +
                (BLLConverter.GetString(dr, "CSHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + " ") +
                (BLLConverter.GetString(dr, "CSHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHLASTNAME").Trim() + " ");
                sh.CSHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CSHITPANNUMBER"),vUsername);
                sh.CSUBSTATUS = BLLConverter.GetString(dr, "CSUBSTATUS");
                sh.CTAXDEDUCTIONSTATUS = BLLConverter.GetString(dr, "CTAXDEDUCTIONSTATUS");
                sh.CTHFIRSTNAME = (BLLConverter.GetString(dr, "CTHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CTHSUFFIX").Trim() + " ") +
                (BLLConverter.GetString(dr, "CTHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CTHTITLE").Trim() + " ") +
                (BLLConverter.GetString(dr, "CTHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + " ") +
                (BLLConverter.GetString(dr, "CTHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + " ") +
                (BLLConverter.GetString(dr, "CTHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHLASTNAME").Trim() + " ");
                sh.CTHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CTHITPANNUMBER"),vUsername);
                sh.DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE");
                sh.DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE");
                sh.DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DDATEOFBIRTH");
                sh.DDATEOFINCORPORATION = BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION");
                sh.CCUSTOMERSUBSTATUSCODE = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUSCODE");
                sh.CCUSTOMERCATEGORYCODE = BLLConverter.GetString(dr, "CCUSTOMERCATEGORYCODE");
                sh.NCUSTOMERSTATUSCODE = BLLConverter.GetInt16(dr, "NCUSTOMERSTATUSCODE");
                sh.NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER");
                // A 16-character BO id is split: the last 8 characters go here and the first 8
                // into CDPID. For example, "1234567800000001" gives "00000001" and "12345678". Any
                // other length puts the whole id into both fields.
                sh.CLASTCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8) : BLLConverter.GetString(dr, "CCLIENTBOID");
                sh.CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8) : BLLConverter.GetString(dr, "CCLIENTBOID");
                sh.CSEX = BLLConverter.GetString(dr, "CSEX");
                sh.cldclientcode = BLLConverter.GetString(dr, "cldclientcode");
                sh.ceasiestfacility = BLLConverter.GetString(dr, "ceasiestfacility");
                sh.ceasifacility = BLLConverter.GetString(dr, "ceasifacility");
                sh.cnationdescription = BLLConverter.GetString(dr, "cnationdescription");
                // Filled only for client status C or X (compared after trimming) or CLS or TBC
                // (compared untrimmed). Then ninitiatedbydp 0 gives "Dp " and any other value
                // gives "Bo". All other statuses get a single space.
                sh.cclosureinitby = (BLLConverter.GetString(dr, "cclientstatus").Trim() != "C" && BLLConverter.GetString(dr, "cclientstatus").Trim() != "X" && BLLConverter.GetString(dr, "cclientstatus") != "CLS" && BLLConverter.GetString(dr, "cclientstatus") != "TBC") ? " " : BLLConverter.GetInt16(dr, "ninitiatedbydp") == 0 ? "Dp " : "Bo";
                sh.CSMSREG = BLLConverter.GetString(dr, "CSMS");
                sh.CDOWNLOADEMAILIDTORTA = BLLConverter.GetString(dr, "CDOWNLOADEMAILIDTORTA");
                sh.CPLPROCESSINGSTANDINST = BLLConverter.GetString(dr, "CPLPROCESSINGSTANDINST");
                sh.CUID = BLLConverter.GetString(dr, "CUID");
                sh.CRGESS = BLLConverter.GetString(dr, "CRGESS");
                // "N" maps to "No", "Y" to "Yes", and any other value, including blank, to "Opted
                // out".
                sh.CBSDAACCOUNT = BLLConverter.GetString(dr, "CBSDAACCOUNT") == "N" ? "No" : BLLConverter.GetString(dr, "CBSDAACCOUNT") == "Y" ? "Yes" :"Opted out";
                // Each "Annual Report" inside the text is replaced by one space.
                sh.CARTYPE = BLLConverter.GetString(dr, "CARTYPE").Replace("Annual Report", " ");
                // Masks the bare telephone column, without the "Tel No." and fax text used in
                // CCLIENTTELEPHONENO.
                sh.cmobilenumber1 = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"), vUsername);
                sh.cdividendbankbranch = BLLConverter.GetString(dr, "cdividendbankbranch");
                // Holder code "1"/"FRH", "2"/"SRH" or "3"/"TRH" maps to an ordinal label; any
                // other code gives an empty string.
                sh.cholder = (BLLConverter.GetString(dr, "Cholder") == "1" || BLLConverter.GetString(dr, "Cholder") == "FRH") ? "1st Holder" : (BLLConverter.GetString(dr, "Cholder") == "2" || BLLConverter.GetString(dr, "Cholder") == "SRH") ? "2nd Holder" : (BLLConverter.GetString(dr, "Cholder") == "3" || BLLConverter.GetString(dr, "Cholder") == "TRH") ? "3rd Holder " : "";
                sh.coccupation = BLLConverter.GetString(dr, "coccupation");
                sh.cstdesc = BLLConverter.GetString(dr, "cstdesc");
                sh.CFootNote = "Please quote your Client ID - " + BLLConverter.GetString(dr, "CCLIENTBOID") +" in all future communications with us. " ;
                sh.CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE");
                sh.CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY");
                sh.cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode");
                sh.CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC");
                sh.CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC");
                // The first nominee name is always included. The second and third follow after ",
                // " only when they are not blank.
                sh.NMCNOMINEENM = BLLConverter.GetString(dr, "NM1CNOMINEENM") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM2CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM2CNOMINEENM") : "") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM3CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM3CNOMINEENM") : "");
                sh.NM1CNOMINEENM = BLLConverter.GetString(dr, "NM1CNOMINEENM");
                sh.NM2CNOMINEENM = BLLConverter.GetString(dr, "NM2CNOMINEENM");
                sh.NM3CNOMINEENM = BLLConverter.GetString(dr, "NM3CNOMINEENM");
                sh.NM1CRESIDUALCODE = BLLConverter.GetString(dr, "NM1CRESIDUALCODE");
                sh.NM2CRESIDUALCODE = BLLConverter.GetString(dr, "NM2CRESIDUALCODE");
                sh.NM3CRESIDUALCODE = BLLConverter.GetString(dr, "NM3CRESIDUALCODE");
                sh.NM1NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM1NSHAREPERCENT");
                sh.NM2NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM2NSHAREPERCENT");
                sh.NM3NSHAREPERCENT = BLLConverter.GetInt16(dr, "NM3NSHAREPERCENT");
                sh.NMGR1CNMGRNAME = BLLConverter.GetString(dr, "NMGR1CNMGRNAME");
                sh.NMGR2CNMGRNAME = BLLConverter.GetString(dr, "NMGR2CNMGRNAME");
                sh.NMGR3CNMGRNAME = BLLConverter.GetString(dr, "NMGR3CNMGRNAME");
                sh.ccasflag = BLLConverter.GetString(dr, "ccasflag");
                sh.cdigitalstatus = BLLConverter.GetString(dr, "cdigitalstatus");
                sh.caidescription = BLLConverter.GetString(dr, "caidescription");
                sh.cshuid = BLLConverter.GetString(dr, "cshuid");
                sh.cthuid = BLLConverter.GetString(dr, "cthuid");
                

                // Signatory names for this client come from TblClCloseAuthoSign. That call also
                // removes one matching row from the shared table.
                sh.CloseACBOASNAMESC = FillAuthoriseNm(TblClCloseAuthoSign, BLLConverter.GetString(dr, "CCLIENTBOID"));

                return sh;
                
            }).ToList();
            Analyser.AnalyseStartTime();
            return mTranMain;
        }
        /// <summary>
        /// Returns the signatory rows for one BO id as CloseACBOASNAMESC objects, or null when the
        /// table is null, empty or has no match. CBOASNAME is read from the CASNAME column.
        /// </summary>
        private static List<CloseACBOASNAMESC> FillAuthoriseNm(DataTable vDataTable, string vboid)
        {
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            var SignListRows = vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid);
            // The Any check keeps CopyToDataTable from an empty sequence. The copy also makes the
            // returned objects independent of the removal below.
            var SignListdt = !SignListRows.Any() ? null : SignListRows.CopyToDataTable();
            if (SignListdt == null || SignListdt.Rows.Count == 0) return null;
            List<CloseACBOASNAMESC> mCloseACBOASNAMESC = null;
            mCloseACBOASNAMESC = SignListdt.Rows.Cast<DataRow>().Select(dr => new CloseACBOASNAMESC()
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NASNUMBER = BLLConverter.GetInt32(dr, "NASNUMBER"),
                CBOASNAME = BLLConverter.GetString(dr, "CASNAME"),

            }).ToList();
            // Removes only the first row for this BO id from the caller's table. So each later
            // call for the same client sees one row fewer, and after all of its rows are gone it
            // returns null.
            vDataTable.Rows.Remove(vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid).FirstOrDefault());
            return mCloseACBOASNAMESC;
        }

        /// <summary>
        /// Builds one ReportAuthoriseSignNameSC from the signature table through
        /// ReaderHelper.Single, reading CPRINTSIGNATURE and CAUTHORISEDSIGNATORY. Returns null when
        /// the table is null or has no rows.
        /// </summary>
        private static ReportAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            ReportAuthoriseSignNameSC mReportAuthoriseSignNameSC = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            mReportAuthoriseSignNameSC = ReaderHelper.Single<ReportAuthoriseSignNameSC>(vDataTable.Rows, dr => new ReportAuthoriseSignNameSC()
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
            });

            return mReportAuthoriseSignNameSC;
        }

        #endregion
    }
}
