/*
 * Turns data-layer results into models for three outputs: the client transaction and holding
 * statement, the exceptional-holding report and the client picker, then serializes them for the
 * caller. GetDataForClientTranStReport picks a query by window type and checks that the expected
 * tables have rows. FillTranMain then builds one entry per TblMain client and filters TblHold,
 * TblTran and TblClCloseAc by CCLIENTBOID into nested lists. Transaction rows get running
 * quantities from getNetBalance and getscriptgrbal, which keep their totals and last-seen keys in
 * static fields. Rows must therefore be mapped one at a time in table order, with the key cleared
 * before each client. FillAuthoriseNm deletes rows from the signatory table it reads, so the
 * DataSet changes while the lists are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;

namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Contains all methods required to get data for Client Tran Hold Report
    /// </summary>
    public sealed class TransactionHoldExcHoldBLL
    {
        /// <summary>
        /// Stores the CurrUserObj returned from LoginName, Password 
        /// </summary>
        UserSC CurrUserObj { get; set; }

        #region Variables

        /// <summary>
        /// Running quantity that getNetBalance builds for its current key; getscriptgrbal also
        /// prints this value. Being thread-static, it is shared by every instance and every call on
        /// the same thread, not kept per report.
        /// </summary>
        [ThreadStatic]
        private static double result = 0;
        /// <summary>
        /// Running quantity per client-plus-ISIN key kept by getscriptgrbal; it decides whether a
        /// balance caption is produced, but it is not the figure printed in that caption.
        /// </summary>
        [ThreadStatic]
        private static double resultclientisin = 0;
        /// <summary>
        /// Counts the rows, for the current client-plus-ISIN key, whose transaction type differs
        /// from the type recorded for that key's first row; getscriptgrbal returns text only once
        /// this passes 1.
        /// </summary>
        [ThreadStatic]
        private static double resultcount = 0;
        /// <summary>
        /// Key last seen by getNetBalance. The per-client fill methods set it to empty, so the
        /// first row of a client always starts a fresh balance.
        /// </summary>
        [ThreadStatic]
        private static string OldName = string.Empty;
        /// <summary>
        /// Client-plus-ISIN key last seen by getscriptgrbal. FillTranSC clears it before each
        /// client, so the first row of a client always resets the totals.
        /// </summary>
        [ThreadStatic]
        private static string Oldclientisincode = string.Empty;
        /// <summary>
        /// Transaction type of the first row of the current getscriptgrbal key; it is set only when
        /// the key changes, not on every row.
        /// </summary>
        [ThreadStatic]
        private static string Oldtrantype = string.Empty;

        #endregion


        /// <summary>
        /// BLL constructor to set current user
        /// </summary>
        public TransactionHoldExcHoldBLL(UserSC vCurrUserObj)
        {
            // The stored user is handed to every TransactionHoldExcHoldDAL this class creates and
            // supplies the login name used for the masked fields in the closing letters.
            this.CurrUserObj = vCurrUserObj;
        }

        #region  Net Balance & Scrip Wise Total
        /// <summary>
        /// Keeps a running quantity for consecutive rows that share NewName. A change of name
        /// resets the total to zero before the row is applied. A non-zero debit is subtracted and
        /// the credit is then ignored; otherwise the credit is added. A zero total comes back as
        /// null. Example: key K with (debit, credit) rows (0, 100), (30, 0) and (70, 0) gives 100,
        /// 70, then null. If K appears again after another key, it starts from zero, so rows must
        /// arrive grouped by key.
        /// </summary>
        public static double? getNetBalance(double debit, double credit, string NewName)
        {
            // Plain string inequality, so any change in the client, ISIN or transaction-type text
            // that FillTranSC joins into the key restarts the balance.
            if (NewName != OldName)
            {
                result = 0;
                OldName = NewName;
            }
            if (debit != 0)
                result = result - debit;
            else
                result = result + credit;

            // Rounding to three decimals applies only to the returned value; the stored total
            // keeps full precision for the following rows.
            if (result != 0)
                return Math.Round(result, 3);
            else
                return null;
        }
        /// <summary>
        /// Produces a scrip-wise balance caption for one transaction row, or an empty string. A new
        /// client-plus-ISIN key resets the count and the running total and records that row's
        /// transaction type. On the same key, every row whose type differs from the recorded type
        /// adds one to the count. Text is returned only when the key's running total is non-zero
        /// and the count exceeds 1. Example: types T1, T2 and T2 on one key give counts 0, 1 and 2,
        /// so only the third row can produce text.
        /// </summary>
        public static string getscriptgrbal(double debit, double credit, string vclientisincode, string vtrantype, string vshortname, string vPRINTZERO)
        {

            if (vclientisincode != Oldclientisincode)
            {
                resultcount = 0;
                resultclientisin = 0;
                Oldclientisincode = vclientisincode;
                Oldtrantype = vtrantype;
            }
            else
            {
                // Oldtrantype is not updated here, so each row is compared with the key's first
                // type: T1, T2, T1 raises the count only once.
                if (vtrantype != Oldtrantype)
                    resultcount = resultcount + 1;
            }
            // Same debit-wins rule as getNetBalance: a non-zero debit is subtracted and the credit
            // on that row is not looked at.
            if (debit != 0)
                resultclientisin = resultclientisin - debit;
            else
                resultclientisin = resultclientisin + credit;
            if (resultclientisin != 0)
            {
                // The short name is padded or cut to exactly 50 characters, followed by "
                // Balance", four spaces and the amount with three decimals. Example: ABC with 70
                // gives ABC, 47 spaces, then " Balance    70.000". The amount is the static result
                // left by getNetBalance, so that call must run first for the same row. FillTranSC
                // does this because NBALQTY comes before CISINGRBAL in the object initializer,
                // which evaluates in written order.
                if (resultcount > 1)
                    return vshortname.PadRight(50).Substring(0, 50) + " Balance" + "    " + String.Format("{0:0.000}"
                        , Math.Round(result, 3));
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }
        #endregion

        /// <summary>
        /// This Method call Dal and Returns Client List for Transaction Hold Report
        /// <param name="vTransactionHoldExcHoldParamSC">Model of TransactionHoldExcHoldParamSC</param>
        /// </summary>
        public ServiceResponse GetListForTranHoldReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC)
        {
            // Create ListContainer obj
            ListContainer result = new ListContainer();
            // The local result declared above is a separate ListContainer that hides the static
            // running total of the same name and leaves it untouched. A new data-layer object is
            // created for each call with the stored user.
            TransactionHoldExcHoldDAL mTransactionHoldExcHoldDAL = new TransactionHoldExcHoldDAL(CurrUserObj);
            DataTable lDataTable = mTransactionHoldExcHoldDAL.GetListForTranHoldReport(vTransactionHoldExcHoldParamSC);
            // DALException.SendMessage is called for a null or empty table before any mapping, so
            // FillTransHoldingList is reached only with client rows on this path.
            if (lDataTable == null || lDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Send DataTable returned by DAL Method to FillTransHoldingList
            List<SelectedClientSC> vData = FillTransHoldingList(lDataTable);
            // Serialize the Selected Client list and return data
            return BLLCompressor.Serialize(ref vData);
        }
        /// <summary>
        /// This Method call Dal and Returns Data for Transction / Holding or Exceptional Hold Report
        /// <param name="vTransactionHoldExcHoldParamSC">Model of TransactionHoldExcHoldParamSC</param>
        /// </summary>
        public ServiceResponse GetDataForClientTranStReport(TransactionHoldExcHoldParamSC vTransactionHoldExcHoldParamSC,WindowType vWindowType)
        {
            ServiceResponse lServiceResponse = null;
            // Entries are added under fixed names such as TranHoldingList, NotesHold and Notes,
            // which the caller uses to read them back from the container.
            ListContainer lListContainer = new ListContainer { AllowIndexing = true };
            DataSet lDataSet = null;
            DataTable lDataTable = null;

            // Copies the login's branch flag and name into the request before any query runs.
            // IsBranchLogin becomes true only for the exact string Y; any other value, blank or
            // null gives false.
            vTransactionHoldExcHoldParamSC.IsBranchLogin = (CurrUserObj.IsBranchLogin == "Y" ? 1 : 0) == 1 ? true : false;
            vTransactionHoldExcHoldParamSC.UserName = CurrUserObj.LoginName;
            TransactionHoldExcHoldDAL mTransactionHoldExcHoldDAL = new TransactionHoldExcHoldDAL(CurrUserObj);
            // The exceptional-hold window has its own query and tables. Every other window type,
            // including DematDrfContractPrint and ClientRegister, falls into the default branch
            // and uses the client statement query.
            switch (vWindowType)
            {
                case WindowType.ExceptionalHold:
                    lDataSet = mTransactionHoldExcHoldDAL.GetDataForExceptionalHoldReport(vTransactionHoldExcHoldParamSC);
                    // Tables are looked up by name, so the exceptional-hold query must return
                    // tables named TblMain and TblReportNote.
                    if (lDataSet.Tables["TblMain"].Rows.Count == 0)
                    {
                        // Throw Exception if No Data found in Dataset
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // Store List
                    List<ExceptionHoldTransSC> ExceptionHoldingList = FillEcxeptionHoldTrans(lDataSet.Tables["TblMain"], vTransactionHoldExcHoldParamSC.FinancialYear);
                    // Notes text comes from TblReportNote through BLLHelper.GetReportsNotes and is
                    // returned alongside the list under the Notes key.
                    string Notes = BLLHelper.GetReportsNotes(lDataSet.Tables["TblReportNote"], String.Empty);
                    lListContainer.Add("ExceptionHoldingList", ExceptionHoldingList);
                    lListContainer.Add("Notes", Notes);
                    break;
                case WindowType.TransactionHold:
                default:
                    // TransactionHold and every other non-exceptional window share this query. The
                    // checks below then decide, by window type, which of TblTran and TblHold must
                    // have rows.
                    lDataSet = mTransactionHoldExcHoldDAL.GetDataForClientTranStReport(vTransactionHoldExcHoldParamSC);
                    if (lDataSet.Tables["TblMain"].Rows.Count == 0)
                    {
                        // Throw Exception if No Data found in Dataset
                        DALException.SendMessage("No Data found for this criteria.");
                    }
                    // The contract-print window returns the same lists as the other statement
                    // windows, plus the authorised signatory read from TblReportSign.
                    if (vWindowType == WindowType.DematDrfContractPrint)
                    {
                        if (lDataSet.Tables["TblTran"].Rows.Count == 0 && vWindowType == WindowType.TransactionHold)
                            DALException.SendMessage("No Transaction Data found for this criteria.");
                        // An empty TblHold stops this window even when transactions exist.
                        if (lDataSet.Tables["TblHold"].Rows.Count == 0)
                            DALException.SendMessage("No Holding Data found for this criteria.");

                        // Fill Main List
                        List<TranMainSC> TranHoldingList = FillTranMain(lDataSet, vTransactionHoldExcHoldParamSC.CPRINTZERO, vTransactionHoldExcHoldParamSC.FinancialYear, vTransactionHoldExcHoldParamSC.IsNoHolding, vTransactionHoldExcHoldParamSC.IsNoHoldTran);
                        // Holding notes and transaction notes come from separate tables, so each
                        // nested list gets its own notes text.
                        string NotesHold = BLLHelper.GetReportsNotes(lDataSet.Tables["TblReportNoteHold"], String.Empty);
                        string NotesTran = BLLHelper.GetReportsNotes(lDataSet.Tables["TblReportNoteTran"], String.Empty);
                        // Null when TblReportSign is missing or empty, in which case AuthoriseSign
                        // is stored as null.
                        ReportAuthoriseSignNameSC AuthoriseSign = FillPrintAuthorisedData(lDataSet.Tables["TblReportSign"]);
                        // Same names as the other statement windows plus AuthoriseSign, so the
                        // caller reads both paths the same way.
                        lListContainer.Add("TranHoldingList", TranHoldingList);
                        lListContainer.Add("NotesHold", NotesHold);
                        lListContainer.Add("NotesTran", NotesTran);
                        lListContainer.Add("AuthoriseSign", AuthoriseSign);
                    }
                    else
                    {
                        // The client register skips both emptiness checks, so it can be built from
                        // TblMain alone. Its holding and transaction lists are then null for
                        // clients without rows.
                        if (vWindowType != WindowType.ClientRegister)
                        {
                            // An empty transaction table stops only the TransactionHold window;
                            // other statement windows continue with null transaction lists.
                            if (lDataSet.Tables["TblTran"].Rows.Count == 0 && vWindowType == WindowType.TransactionHold)
                                DALException.SendMessage("No Transaction Data found for this criteria.");
                            if (lDataSet.Tables["TblHold"].Rows.Count == 0)
                                DALException.SendMessage("No Holding Data found for this criteria.");
                        }

                        // Fill Main List
                        List<TranMainSC> TranHoldingList = FillTranMain(lDataSet, vTransactionHoldExcHoldParamSC.CPRINTZERO, vTransactionHoldExcHoldParamSC.FinancialYear, vTransactionHoldExcHoldParamSC.IsNoHolding, vTransactionHoldExcHoldParamSC.IsNoHoldTran);
                        string NotesHold = BLLHelper.GetReportsNotes(lDataSet.Tables["TblReportNoteHold"], String.Empty);
                        string NotesTran = BLLHelper.GetReportsNotes(lDataSet.Tables["TblReportNoteTran"], String.Empty);
                        lListContainer.Add("TranHoldingList", TranHoldingList);
                        lListContainer.Add("NotesHold", NotesHold);
                        lListContainer.Add("NotesTran", NotesTran);
                    }
                    break;
            }
            // Serialize the List Container and return data
            return BLLCompressor.Serialize(ref lListContainer);
        }

        /// <summary>
        /// This Method call Fill Selected Client List
        /// </summary>
        /// <param name="mDataTable">DataRow from DataSet</param>
        private List<SelectedClientSC> FillTransHoldingList(DataTable mDataTable)
        {
            // create Instance of List of SelectedClientSC
            List<SelectedClientSC> lItemList = null;

            // An empty table gives null rather than an empty list, so callers must handle null.
            if (mDataTable.Rows.Count == 0)
                return null;

            // Rows are mapped in table order. cClientStatus is filled from the
            // cdpstatusdescription column, so it carries the status description text.
            lItemList = mDataTable.Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for Selected Client Details from DataTable to SelectedClientSC
                         new SelectedClientSC
                         {
                             nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                             cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                             cClientName = BLLConverter.GetString(dr, "cClientName"),
                             cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                             cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                             cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                             cGroupCode = BLLConverter.GetString(dr, "cgroupcode")
                         }
                         ).ToList();
            return lItemList;
        }

        /// <summary>
        /// This Method call Fill Ecxeption Hold Trans Holding List
        /// which Displays Full account details like Holding, transation
        /// Exceptional Hold Report
        /// </summary>
        /// <param name="mDataTable">DataRow from DataSet</param>
        private List<ExceptionHoldTransSC> FillEcxeptionHoldTrans(DataTable mDataTable, string mFianacialyear)
        {
            // create Instance of List of ExceptionHoldTransSC
            List<ExceptionHoldTransSC> lItemList = null;

            // An empty table gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;

            // INDEX is derived from the BO id through BLLHelper.ApplyIndex, and CFINANCIALYEAR
            // comes from the request, so every row carries the same year. A CISINCODE of twelve X
            // characters is stored as null, and NBAL is read as a plain double here.
            lItemList = mDataTable.Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for ReportAccount from DataTable to ExceptionHoldTransSC
                         new ExceptionHoldTransSC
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
                             CFINANCIALYEAR = mFianacialyear
                         }
                         ).ToList();
            return lItemList;
        }

        /// <summary>
        /// This Method call Fill Main List
        /// </summary>
        /// <param name="mDataSet">DataSet</param>
        /// <param name="vPrintZero">Zero Print Required or Not</param>
        /// <param name="mFianacialyear">FinancialYear</param>
        /// <param name="mIsNoHolding">No Holding Required or Not</param>
        /// <param name="mIsNoHoldTran">No Transaction Required or Not</param>
        private List<TranMainSC> FillTranMain(DataSet mDataSet, string vPrintZero, string mFianacialyear, bool mIsNoHolding, bool mIsNoHoldTran)
        {
            // create Instance of List of TranMainSC
            List<TranMainSC> lItemList = null;

            // The only guard is on the table count. TblMain, TblHold and TblTran are then read by
            // name and must exist; TblClCloseAc may be absent because FillAccountClosingLetter
            // accepts a null table.
            if (mDataSet.Tables.Count == 0)
                return null;

            // For every TblMain client, the nested lists are built by filtering the whole holding,
            // transaction and closing tables on CCLIENTBOID, so the work grows with clients times
            // rows. Initializer order matters: FillHoldSC, FillTranSC and FillAccountClosingLetter
            // each clear OldName before mapping. NBAL is nullable here, unlike in the
            // exceptional-hold list.
            lItemList = mDataSet.Tables["TblMain"].Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for ReportAccount from DataTable to TranMainSC
                         new TranMainSC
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
                             NBAL = BLLConverter.GetNullableDouble(dr, "NBAL")
                         }
                         ).ToList();
            return lItemList;
        }

        /// <summary>
        /// This Method call Get Holding Remark
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <param name="vCCLIENTBOID">CCLIENTBOID</param>
        /// <param name="vIsNoHolding">If No Holding Required or Not</param>
        /// <returns>Returns string</returns>
        private string GetHoldingRemark(DataTable vDataTable, string vCCLIENTBOID, bool vIsNoHolding)
        {
            // With the no-holding option set, returns the remark only when none of the client's
            // rows has the trimmed short name No Holding. With the option off, or when such a row
            // exists, it returns an empty string. Example: rows with short names A and B give the
            // remark; a single No Holding row gives empty.
            if (vIsNoHolding)
            {
                // The whole table is copied to a list and scanned on every call; the Trim lets a
                // space-padded No Holding value match.
                var IsIsinRecordAny = (from x in vDataTable.AsEnumerable().ToList()
                                       where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID && x.Field<string>("CISINSHORTNAME").Trim() == "No Holding"
                                       select x).ToList().Any();
                if (!IsIsinRecordAny)
                {
                    return "No Holding For This Period";
                }
                else
                    return string.Empty;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// This Method call Fill HoldSC
        /// </summary>
        /// <param name="mDataTable">DataTable</param>
        /// <param name="vCCLIENTBOID">CCLIENTBOID</param>
        private List<HoldSC> FillHoldSC(DataTable mDataTable, string vCCLIENTBOID)
        {
            #region Check DataTable values is null or not

            // Check if DataTable is null or has no data
            var GetIsinRecord = (from x in mDataTable.AsEnumerable().ToList()
                                 where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID
                                 select x).ToList();
            DAL.Analyser.AnalyseStartTime();
            // Returns null when the client has no holding rows. The check also keeps
            // CopyToDataTable below from being called on an empty sequence, which throws
            // InvalidOperationException.
            if (!GetIsinRecord.Any())
                return null;

            #endregion

            #region Fill DataTable

            // Clears the getNetBalance key so that the next balance computed starts from zero
            // rather than continuing an earlier total.
            OldName = String.Empty;
            // create Instance of List of HoldSC
            List<HoldSC> lItemList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // The client's rows are copied to a new table and mapped in order. A row whose short
            // name is exactly No Holding gets a single space for both ISIN code and short name, so
            // the marker text does not appear. NRATE and NAMT are read as nullable values, while
            // NHOLDINGQTY is a plain double.
            lItemList = mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for Selected Client Details from DataTable to HoldSC
                         new HoldSC
                         {
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CISINCODE = BLLConverter.GetString(dr, "CISINSHORTNAME") == "No Holding" ? " " : BLLConverter.GetString(dr, "CISINCODE"),
                             CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME") == "No Holding" ? " " : BLLConverter.GetString(dr, "CISINSHORTNAME"),
                             CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                             CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                             NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                             NRATE = BLLConverter.GetNullableDouble(dr, "NRATE"),
                             NAMT = BLLConverter.GetNullableDouble(dr, "NAMT"),
                             DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                             NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                             DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE")
                         }
                         ).ToList();
            DAL.Analyser.AnalyseStartTime();
            return lItemList;

            #endregion
        }

        /// <summary>
        /// This Method call Fill TranSC
        /// </summary>
        /// <param name="mDataTable">DataTable</param>
        /// <param name="vCCLIENTBOID">CCLIENTBOID</param>
        /// <param name="vPrintZero">Zero Print Required or Not</param>
        /// <returns>Returns List</returns>
        private List<TranSC> FillTranSC(DataTable mDataTable, string vCCLIENTBOID, string vPrintZero)
        {
            #region Check DataTable values is null or not

            // These are the client's transaction rows; none means the method returns null. That
            // also keeps CopyToDataTable off an empty sequence.
            var GetIsinRecord = (from x in mDataTable.AsEnumerable().ToList()
                                 where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID
                                 select x).ToList();
            DAL.Analyser.AnalyseStartTime();
            if (!GetIsinRecord.Any())
                return null;

            #endregion

            #region Fill DataTable

            // Must run before the mapping. With OldName empty, the first row's key always differs,
            // so getNetBalance starts this client at zero instead of continuing the previous
            // client's total.
            OldName = String.Empty;
            Oldclientisincode = String.Empty;
            // create Instance of List of TranSC

            List<TranSC> lItemList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // Mapping must stay sequential and in table order, because NBALQTY and CISINGRBAL call
            // the static running-balance methods once per row. The getNetBalance key is BO id +
            // ISIN + transaction type, so each type has its own balance; the getscriptgrbal key is
            // BO id + ISIN, so its total spans all types. Example: a credit of 100 (type A) then a
            // debit of 40 (type B) on one ISIN give NBALQTY 100, then -40, while the scrip total
            // runs 100, then 60.
            lItemList = mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().Rows.Cast<DataRow>().Select(dr =>

                         // Assing All value for Cient Tran from DataTable to TranSC
                         new TranSC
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
                            NTRANSACTIONTYPE = BLLConverter.GetInt32(dr, "NTRANSACTIONTYPE"),
                            NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                            NMAINFLAG = BLLConverter.GetInt32(dr, "NMAINFLAG"),
                            CTRANSACTIONTYPE = BLLConverter.GetString(dr, "CTRANSACTIONTYPE"),
                            CFREEORDER = BLLConverter.GetString(dr, "CFREEORDER"),
                            NBALQTY = getNetBalance(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CISINCODE") + BLLConverter.GetString(dr, "CTRANSACTIONTYPE")),
                            CISINSHORTNAMECODE = BLLConverter.GetString(dr, "cIsinshortname") + BLLConverter.GetString(dr, "cIsincode"),
                            CISINGRBAL = getscriptgrbal(BLLConverter.GetDouble(dr, "NDRQTY"), BLLConverter.GetDouble(dr, "NCRQTY"), BLLConverter.GetString(dr, "cClientBoId") + BLLConverter.GetString(dr, "cIsincode"), BLLConverter.GetString(dr, "cTransactiontype"), BLLConverter.GetString(dr, "CISINSHORTNAME"), vPrintZero).ToString()
                         }
                         ).ToList();
            
            DAL.Analyser.AnalyseStartTime();
            return lItemList;

            #endregion
        }

        /// <summary>
        /// This Method call Fill FillAccountClosingLetter
        /// </summary>
        /// <param name="mDataTable">DataTable</param>
        /// <param name="TblClCloseAuthoSign">DataTable of Authorise Name</param>
        /// <param name="vCCLIENTBOID">CCLIENTBOID</param>
        /// <param name="vUsername">Username</param>
        /// <returns>Returns List of RptAccountClosingLetterSC</returns>
        private List<RptAccountClosingLetterSC> FillAccountClosingLetter(DataTable mDataTable, DataTable TblClCloseAuthoSign, string vCCLIENTBOID, string vUsername)
        {
            #region Check DataTable values is null or not

            DAL.Analyser.AnalyseStartTime();
            // Check if DataTable is null or has no data
            if (mDataTable == null)
                return null;

            // Check if DataTable is null or has no data
            var GetIsinRecord = (from x in mDataTable.AsEnumerable().ToList()
                                 where x.Field<string>("CCLIENTBOID") == vCCLIENTBOID
                                 select x).ToList();
            // A client with no closing-letter row gets null, and CopyToDataTable below is reached
            // only with at least one matching row.
            if (!GetIsinRecord.Any())
                return null;

            #endregion

            #region Fill DataTable 

            // Clears the getNetBalance key, as the other per-client fill methods do.
            OldName = String.Empty;
            // create Instance of List of RptAccountClosingLetterSC
            List<RptAccountClosingLetterSC> lItemList = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // One letter model is built per closing row of the client. Phone, e-mail and PAN
            // fields pass through ReportHoldingBLL.getmobile, getemail and getpan with the login
            // name, while the fields ending in ORIGNAL keep the unprocessed text. A phone or fax
            // part is skipped only when its column is exactly one space, whereas CCLIENTCITY skips
            // any blank part. Example: city City, pin 100001, state State and a blank country give
            // "City  Pin : 100001 State ".
            lItemList = mDataTable.AsEnumerable().ToList().Where(x => x.Field<string>("CCLIENTBOID") == vCCLIENTBOID).CopyToDataTable().
                Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for Cient Tran from DataTable to RptAccountClosingLetterSC
                        new RptAccountClosingLetterSC
                        {
                            INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                            CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                            CBANKACCOUNTTYPEDESC = BLLConverter.GetString(dr, "CBANKACCOUNTTYPEDESC"),
                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                            CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                            CPASSWORD = BLLConverter.GetString(dr, "CPASSWORD"),
                            CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                            CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                            CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                            CCLIENTCITY = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ' ') + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ' ') + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ' ') + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                            CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                            CCLIENTTELEPHONENO = ReportHoldingBLL.getmobile(((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + ' '))) + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + ' '))), vUsername),
                            CCLIENTTELEPHONENOORIGNAL = ((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + ' '))) + ((BLLConverter.GetString(dr, "CCLIENTFAXNO") == " " ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + ' '))),
                            CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                            CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                            CDIVIDENDBANKACNO = BLLConverter.GetString(dr, "CDIVIDENDBANKACNO"),
                            CDIVIDENDBANKCODE = BLLConverter.GetString(dr, "CDIVIDENDBANKCODE"),
                            CDPBANKADDRESS1and2 = (BLLConverter.GetString(dr, "CDPBANKADDRESS1").Trim() + BLLConverter.GetString(dr, "CDPBANKADDRESS2")).Trim(),
                            CDPBANKADDRESS3citypin = BLLConverter.GetString(dr, "CDPBANKADDRESS3").Trim() + ' ' + BLLConverter.GetString(dr, "CDPBANKCITY").Trim() + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CDPBANKZIP")) ? "" : " Pin " + BLLConverter.GetString(dr, "CDPBANKZIP").Trim()),
                            CDPBANKADDRESSSTATECOUNTY = (BLLConverter.GetString(dr, "CDPBANKSTATE").Trim() + ' ' + BLLConverter.GetString(dr, "CDPBANKCOUNTRY").Trim()).Trim(),
                            CDPBANKNAME = BLLConverter.GetString(dr, "CDPBANKNAME"),
                            cAlleasifacility = ((BLLConverter.GetString(dr, "ceasiestfacility") == "Y") || (BLLConverter.GetString(dr, "ceasifacility") == "Y") ? "Yes"  : "No"),
                            CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                            CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                            CECS = BLLConverter.GetString(dr, "CECS"),
                            CEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vUsername),
                            CEMAILADDRESSORIGNAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                            CFOREIGNADDRESS1 = BLLConverter.GetString(dr, "CFOREIGNADDRESS1"),
                            CFOREIGNADDRESS2 = BLLConverter.GetString(dr, "CFOREIGNADDRESS2"),
                            CFOREIGNADDRESS3 = BLLConverter.GetString(dr, "CFOREIGNADDRESS3"),
                            CFOREIGNCITY = BLLConverter.GetString(dr, "CFOREIGNCITY"),
                            CFOREIGNCOUNTRY = BLLConverter.GetString(dr, "CFOREIGNCOUNTRY"),
                            CFOREIGNFAX = BLLConverter.GetString(dr, "CFOREIGNFAX"),
                            CFOREIGNPHONE = BLLConverter.GetString(dr, "CFOREIGNPHONE"),
                            CFOREIGNSTATE = BLLConverter.GetString(dr, "CFOREIGNSTATE"),
                            CFOREIGNZIP = BLLConverter.GetString(dr, "CFOREIGNZIP"),
                            CITCIRCLEWARDDISTRICT = BLLConverter.GetString(dr, "CITCIRCLEWARDDISTRICT"),
                            CITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vUsername),
                            CITPANNUMBERORIGNAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                            CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                            CPCLIENTADDRESS1 = BLLConverter.GetString(dr, "CPCLIENTADDRESS1"),
                            CPCLIENTADDRESS2 = BLLConverter.GetString(dr, "CPCLIENTADDRESS2"),
                            CPCLIENTADDRESS3 = BLLConverter.GetString(dr, "CPCLIENTADDRESS3"),
                            CPCLIENTCITY = (BLLConverter.GetString(dr, "CPCLIENTCITY") == " " ? "" : BLLConverter.GetString(dr, "CPCLIENTCITY").Trim() + ' ') + (BLLConverter.GetString(dr, "CPclientpincode") == " " ? "" : " Pin : " + BLLConverter.GetString(dr, "CPclientpincode").Trim() + ' ') + (BLLConverter.GetString(dr, "CPclientstate") == " " ? "" : BLLConverter.GetString(dr, "CPclientstate").Trim() + ' ') + (BLLConverter.GetString(dr, "CPclientcountry") == " " ? "" : BLLConverter.GetString(dr, "CPclientcountry").Trim() + ' '),
                            CPCLIENTTELEPHONENO = ReportHoldingBLL.getmobile(((BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO") == " " ? "" : ("Tel No : " + BLLConverter.GetString(dr, "CPCLIENTTELEPHONENO").Trim() + ' '))) + ((BLLConverter.GetString(dr, "CPCLIENTFAXNO") == " " ? "" : ("Fax : " + BLLConverter.GetString(dr, "CPCLIENTFAXNO").Trim() + ' '))), vUsername),
                            CPEMAILADDRESS = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "CPEMAILADDRESS"), vUsername),
                            CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                            CPTELINDICATOR = BLLConverter.GetString(dr, "CPTELINDICATOR"),
                            CPURCHASEWAIVER = BLLConverter.GetString(dr, "CPURCHASEWAIVER"),
                            CRBIAPPROVALDATE = BLLConverter.GetString(dr, "CRBIAPPROVALDATE"),
                            CRBIREFERENCENO = BLLConverter.GetString(dr, "CRBIREFERENCENO"),
                            CSEBIROCREGISTRATIONDATE = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONDATE"),
                            CSEBIROCREGISTRATIONNO = BLLConverter.GetString(dr, "CSEBIROCREGISTRATIONNO"),
                            CSHFIRSTNAME = (BLLConverter.GetString(dr, "CSHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CSHSUFFIX").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CSHTITLE").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHFIRSTNAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CSHMIDDLENAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CSHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CSHLASTNAME").Trim() + ' '),
                            CSHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CSHITPANNUMBER"), vUsername),
                            CSUBSTATUS = BLLConverter.GetString(dr, "CSUBSTATUS"),
                            CTAXDEDUCTIONSTATUS = BLLConverter.GetString(dr, "CTAXDEDUCTIONSTATUS"),
                            CTHFIRSTNAME = (BLLConverter.GetString(dr, "CTHSUFFIX") == " " ? "" : BLLConverter.GetString(dr, "CTHSUFFIX").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHTITLE") == " " ? "" : BLLConverter.GetString(dr, "CTHTITLE").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHFIRSTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHFIRSTNAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHMIDDLENAME") == " " ? "" : BLLConverter.GetString(dr, "CTHMIDDLENAME").Trim() + ' ') + (BLLConverter.GetString(dr, "CTHLASTNAME") == " " ? "" : BLLConverter.GetString(dr, "CTHLASTNAME").Trim() + ' '),
                            CTHITPANNUMBER = ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CTHITPANNUMBER"), vUsername),
                            DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                            DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                            DDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DDATEOFBIRTH"),
                            DDATEOFINCORPORATION = BLLConverter.GetNullableDateTime(dr, "DDATEOFINCORPORATION"),
                            NBOSUBSTATUS = (BLLConverter.GetInt16(dr, "NBOSUBSTATUS")),
                            NCUSTOMERCATEGORYCODE = (BLLConverter.GetInt16(dr, "NCUSTOMERCATEGORYCODE")),
                            NCUSTOMERSTATUSCODE = (BLLConverter.GetInt16(dr, "NCUSTOMERSTATUSCODE")),
                            NFIRMNUMBER = (BLLConverter.GetInt16(dr, "NFIRMNUMBER")),
                            CLASTCLIENTBOID = (BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8) : BLLConverter.GetString(dr, "CCLIENTBOID")),
                            CDPID = (BLLConverter.GetString(dr, "CCLIENTBOID").Length == 16 ? BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8) : BLLConverter.GetString(dr, "CCLIENTBOID")),
                            CSEX = BLLConverter.GetString(dr, "CSEX"),
                            cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                            ceasiestfacility = BLLConverter.GetString(dr, "ceasiestfacility"),
                            ceasifacility = BLLConverter.GetString(dr, "ceasifacility"),
                            cnationdescription = BLLConverter.GetString(dr, "cnationdescription"),
                            cclosureinitby = BLLConverter.GetString(dr, "cclientstatus") != "C" && BLLConverter.GetString(dr, "cclientstatus") != "X" ? " " : (BLLConverter.GetInt16(dr, "ninitiatedbydp") == 0 ? "Dp " : "Bo"),
                            CSMSREG = BLLConverter.GetString(dr, "CSMS"),
                            CDOWNLOADEMAILIDTORTA = BLLConverter.GetString(dr, "CDOWNLOADEMAILIDTORTA"),
                            CPLPROCESSINGSTANDINST = BLLConverter.GetString(dr, "CPLPROCESSINGSTANDINST"),
                            CUID = BLLConverter.GetString(dr, "CUID"),
                            CRGESS = BLLConverter.GetString(dr, "CRGESS"),
                            CBSDAACCOUNT = (BLLConverter.GetString(dr, "CBSDAACCOUNT") == "N") ? "No" : ((BLLConverter.GetString(dr, "CBSDAACCOUNT") == "Y") ? "Yes" : "Opted out"),
                            CARTYPE = (BLLConverter.GetString(dr, "CARTYPE")).Replace("Annual Report", ' '.ToString()),
                            cmobilenumber1 = ReportHoldingBLL.getmobile((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")), vUsername),
                            cdividendbankbranch = (BLLConverter.GetString(dr, "cdividendbankbranch")),
                            cholder = (BLLConverter.GetInt16(dr, "Nholder")) == 1 ? "1st Holder" : ((BLLConverter.GetInt16(dr, "Nholder")) == 2 ? "2nd Holder" : ((BLLConverter.GetInt16(dr, "Nholder")) == 3 ? "3rd Holder " : "")),
                            coccupation = (BLLConverter.GetString(dr, "coccupation")),
                            cstdesc = (BLLConverter.GetString(dr, "cstdesc")),
                            CFootNote = "Please quote your Client ID - " + (BLLConverter.GetString(dr, "CCLIENTBOID")) + " in all future communications with us. ",
                            CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                            CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                            cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode"),
                            CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                            CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                            NMCNOMINEENM = (BLLConverter.GetString(dr, "NM1CNOMINEENM") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM2CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM2CNOMINEENM") : "") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "NM3CNOMINEENM")) ? ", " + BLLConverter.GetString(dr, "NM3CNOMINEENM") : "")),
                            NM1CNOMINEENM = BLLConverter.GetString(dr, "NM1CNOMINEENM"),
                            NM2CNOMINEENM = BLLConverter.GetString(dr, "NM2CNOMINEENM"),
                            NM3CNOMINEENM = BLLConverter.GetString(dr, "NM3CNOMINEENM"),
                            NM1CRESIDUALCODE = BLLConverter.GetString(dr, "NM1CRESIDUALCODE"),
                            NM2CRESIDUALCODE = BLLConverter.GetString(dr, "NM2CRESIDUALCODE"),
                            NM3CRESIDUALCODE = BLLConverter.GetString(dr, "NM3CRESIDUALCODE"),
                            NM1NSHAREPERCENT = (BLLConverter.GetInt16(dr, "NM1NSHAREPERCENT")),
                            NM2NSHAREPERCENT = (BLLConverter.GetInt16(dr, "NM2NSHAREPERCENT")),
                            NM3NSHAREPERCENT = (BLLConverter.GetInt16(dr, "NM3NSHAREPERCENT")),
                            NMGR1CNMGRNAME = BLLConverter.GetString(dr, "NMGR1CNMGRNAME"),
                            NMGR2CNMGRNAME = BLLConverter.GetString(dr, "NMGR2CNMGRNAME"),
                            NMGR3CNMGRNAME = BLLConverter.GetString(dr, "NMGR3CNMGRNAME"),
                            ccasflag = BLLConverter.GetString(dr, "ccasflag"),
                            cdigitalstatus = (BLLConverter.GetString(dr, "cdigitalstatus")),
                            caidescription = (BLLConverter.GetString(dr, "caidescription")),
                            cshuid = (BLLConverter.GetString(dr, "cshuid")),
                            cthuid = BLLConverter.GetString(dr, "cthuid"),
                            CloseACBOASNAMESC = FillAuthoriseNm(TblClCloseAuthoSign, BLLConverter.GetString(dr, "CCLIENTBOID"))
                        }
                         ).ToList();
            DAL.Analyser.AnalyseStartTime();
            return lItemList;
            #endregion
        }

        /// <summary>
        /// This Method call Fill FillAuthoriseNm
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        /// <param name="vboid">boid</param>
        private static List<CloseACBOASNAMESC> FillAuthoriseNm(DataTable vDataTable, string vboid)
        {
            #region Check DataTable values is null or not

            // Returns null for a missing or empty signatory table, and below for a client with no
            // signatory rows, so a letter's signatory list may be null.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            // This is a lazy query, run by Any and again by CopyToDataTable; the Any check keeps
            // CopyToDataTable off an empty sequence.
            var GetIsinRecord = vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid);
            DataTable lDataTable = !GetIsinRecord.Any() ? null : GetIsinRecord.CopyToDataTable();
            if (lDataTable == null || lDataTable.Rows.Count == 0)
                return null;

            #endregion

            #region Fill DataTable

            // create Instance of List of CloseACBOASNAMESC
            List<CloseACBOASNAMESC> lItemList = null;

            // Each remaining signatory row of the client becomes one entry, with the CASNAME
            // column stored as CBOASNAME.
            lItemList = lDataTable.Rows.Cast<DataRow>().Select(dr =>
                         // Assing All value for Selected Client Details from DataTable to CloseACBOASNAMESC
                         new CloseACBOASNAMESC
                         {
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                             NASNUMBER = BLLConverter.GetInt32(dr, "NASNUMBER"),
                             CBOASNAME = BLLConverter.GetString(dr, "CASNAME")
                         }
                         ).ToList();
            // Deletes the first remaining row for this client from the caller's table, so the
            // shared DataSet changes. Example: with signatories S1 and S2 for client B, the first
            // call returns both and removes S1; a second call for B, from another closing row,
            // returns only S2. FirstOrDefault finds a row here because matching rows were
            // confirmed above.
            vDataTable.Rows.Remove(vDataTable.AsEnumerable().Where(x => x.Field<string>("CCLIENTBOID") == vboid).FirstOrDefault());
            return lItemList;

            #endregion
        }

        /// <summary>
        /// This Method call Fill PrintAuthorisedData
        /// </summary>
        /// <param name="vDataTable">DataTable</param>
        private static ReportAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            #region Check DataTable values is null or not

            ReportAuthoriseSignNameSC lItem = null;
            // Null when TblReportSign is missing or has no rows.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                return null;

            #endregion

            #region Fill DataTable

            // ReaderHelper.Single builds the single ReportAuthoriseSignNameSC from the table's
            // rows, using the CPRINTSIGNATURE and CAUTHORISEDSIGNATORY columns.
            lItem = ReaderHelper.Single(vDataTable.Rows, dr =>
                        new ReportAuthoriseSignNameSC
                        {
                            CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                            CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
                        });
            return lItem;

            #endregion
        }
    }
}
