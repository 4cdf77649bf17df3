/*
 * Turns database rows into data for a set of client letters, choosing the data-access class by the
 * report-name string the caller passes. One public method returns the list of clients for a chosen
 * letter, a firm and a date range. The other fetches a DataSet holding a TblMain table and an
 * optional TblAuthSign table, maps the TblMain rows through a private fill method matched to the
 * name, and packs them with the signatory into a ListContainer. Each fill method reads columns by
 * name through BLLConverter and builds display strings such as the city-pin line and the phone
 * line. The user given to the constructor is passed to every DAL object created, and both public
 * methods return a serialized ServiceResponse.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

#endregion

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Report names are compared as exact, case-sensitive strings. The two public methods accept
    /// different sets: ClientHavingDebitLetter is handled only when fetching report data, and
    /// FreezeUnFreezeClientLetter is stored under a different node name than the report name.
    /// </summary>
    public sealed class RptDormantCommonDebitDISCloseNoteLetterBLL
    {
        #region Properties

        /// <summary>
        /// User context set once by the constructor and handed to each DAL constructor; nothing in
        /// the class changes it afterwards.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor

        public RptDormantCommonDebitDISCloseNoteLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region GetClientList

        #region GetClientList

        /// <summary>
        /// Picks one of six DAL queries by the exact report name and maps the returned rows to
        /// SelectedClientSC through FillClientList. The result is compressed with
        /// BLLCompressor.Serialize, whereas report data goes through SerializeWithoutZipping.
        /// </summary>
        public ServiceResponse GetClientListForDormantCommonDebitDISCloseNoteLetter(string vReportName, int vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            List<SelectedClientSC> mSelectedClient = null;
            DataTable mDataTable = null;

            // Precondition: vReportName must equal one of the six names below, because
            // FillClientList reads the table's Rows without a null check.
            if (vReportName == "DormantLetter")
            {
                RptDormentLetterDAL mRptDormentLetterDAL = new RptDormentLetterDAL(CurrUserObj);
                mDataTable = mRptDormentLetterDAL.GetClientListForDormentLetter(vFirmnumber, vFromDate, vToDate);
            }
            else if (vReportName == "CommonLetter")
            {
                RptCommonLetterDAL mRptCommonLetterDAL = new RptCommonLetterDAL(CurrUserObj);
                mDataTable = mRptCommonLetterDAL.GetClientListForCommonLetter(vFirmnumber, vFromDate, vToDate);
            }
            else if (vReportName == "ClientHavingDebitFinancialLetter")
            {
                RptClientHavingDebitFinancialLetterDAL clshdrptDAL = new RptClientHavingDebitFinancialLetterDAL(CurrUserObj);
                // Only the firm number reaches this query, so vFromDate and vToDate have no effect
                // for this letter.
                mDataTable = clshdrptDAL.GetClientListforClientHavingDebitFinancialLetter(vFirmnumber);
            }
            else if (vReportName == "NoticeForClosingLetter")
            {
                RptNoticeForClosingLetterDAL mRptNoticeForClosingLetterDAL = new RptNoticeForClosingLetterDAL(CurrUserObj);
                mDataTable = mRptNoticeForClosingLetterDAL.GetClientListForNoticeForCLoseLetter(vFirmnumber, vFromDate, vToDate);
            }
            else if (vReportName == "DISCoverLetter")
            {
                RptDISLetterDAL mRptDISLetterDAL = new RptDISLetterDAL(CurrUserObj);
                mDataTable = mRptDISLetterDAL.GetClientListForDISLetter(vFirmnumber, vFromDate, vToDate);
            }
            else if (vReportName == "FreezeUnFreezeClientLetter")
            {
                RptFreezeUnfreezeLetterDAL mRptFreezeUnfreezeLetterDAL = new RptFreezeUnfreezeLetterDAL(CurrUserObj);
                mDataTable = mRptFreezeUnfreezeLetterDAL.GetClientListForFrUnfrletter(vFirmnumber, vFromDate, vToDate);
            }
            mSelectedClient = FillClientList(mDataTable);

            // FillClientList returns null for zero rows, so a caller receives null rather than a
            // serialized empty list when no client matches.
            if (mSelectedClient != null)
                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClient);
            else
                return null;
        }

        #endregion

        #endregion

        #region Fill Report Data

        #region GetReportDataForRptDormantCommonDebitDISCloseNoteLetter
        /// <summary>
        /// Fetches the DataSet for the named letter and reports through DALException.SendMessage
        /// when TblMain is missing or empty. It loads the signatory from TblAuthSign and maps the
        /// TblMain rows with the fill method for that letter. The result is a ListContainer holding
        /// the letter list under a node name, plus the signatory.
        /// </summary>
        public ServiceResponse GetReportDataForDormantCommonDebitDISCloseNoteLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC, string vReportName)
        {
            // AllowIndexing is set before any Add. At the end the container receives two entries:
            // the letter list under mReportNodeName and the signatory object.
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };

            DataSet mDataSet = null;
            DataTable mDataTable = null;
            string mReportNodeName = string.Empty;
            // Starts as an empty object rather than null, so the container still gets a signatory
            // entry when TblAuthSign is absent or has no rows. It is replaced only when that table
            // has rows.
            PrintAuthoriseSignNameSC mPrintAuthorisedSignatory = new PrintAuthoriseSignNameSC();
            // There are two result lists because CommonLetter maps to RptCommonLetterSC while
            // every other letter uses RptDormantCommonDebitDISCloseNoteLetterSC. At most one of
            // them is filled per call.
            List<RptDormantCommonDebitDISCloseNoteLetterSC> mRptDCDCLetterClient = null;
            List<RptCommonLetterSC> mRptCommonLetterSC = null;
            if (vReportName == "DormantLetter")
            {
                // The node name is the key the letter list is stored under in the container. It
                // equals the report name in most branches, but not for the freeze letter or the
                // two debit letters.
                mReportNodeName = "DormantLetter";
                RptDormentLetterDAL vRptDormentLetterDAL = new RptDormentLetterDAL(CurrUserObj);
                mDataSet = vRptDormentLetterDAL.GetDataForRptDormentLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                // mDataTable is kept in a method-level variable so the shared check after the
                // branches can see whichever table a branch loaded.
                mDataTable = mDataSet.Tables["TblMain"];
                // The DataSet's name indexer returns null for a table it lacks, hence the null
                // test before Rows is read.
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                // A missing or empty TblMain is reported through DALException.SendMessage before
                // any mapping is attempted.
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                mRptDCDCLetterClient = FillDormantAndCommonAndDebitLetterData(vReportName, mDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

            }

            else if (vReportName == "FreezeUnFreezeClientLetter")
            {

                // The list for FreezeUnFreezeClientLetter is stored under FreezeUnFreezeLetter, so
                // whoever reads the container must use that key, not the report name.
                mReportNodeName = "FreezeUnFreezeLetter";
                RptFreezeUnfreezeLetterDAL vRptFreezeUnfreezeLetterDAL = new RptFreezeUnfreezeLetterDAL(CurrUserObj);
                mDataSet = vRptFreezeUnfreezeLetterDAL.GetReportDataForFrUnfrLetterData(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                // Freeze letters use their own mapper, which adds the freeze fields and a second
                // branch code and name to the address block.
                mRptDCDCLetterClient = FillFreezeUnfreezeLetterData(vReportName, mDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
            }
            else if (vReportName == "CommonLetter")
            {

                mReportNodeName = "CommonLetter";
                RptCommonLetterDAL vRptCommonLetterDAL = new RptCommonLetterDAL(CurrUserObj);
                mDataSet = vRptCommonLetterDAL.GetDataForCommonLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");

                // This is the only branch that fills mRptCommonLetterSC; the container step below
                // picks that list when the name is CommonLetter.
                mRptCommonLetterSC = FillCommonLetterData(vReportName, mDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
            }
            else if (vReportName == "ClientHavingDebitLetter")
            {

                // ClientHavingDebitLetter and ClientHavingDebitFinancialLetter call the same DAL
                // method and share the node ClientHavingDebitBalance. They differ only in the
                // mapper applied to the result.
                mReportNodeName = "ClientHavingDebitBalance";
                RptClientHavingDebitFinancialLetterDAL vRptClientHavingDebitFinancialLetterDAL = new RptClientHavingDebitFinancialLetterDAL(CurrUserObj);
                mDataSet = vRptClientHavingDebitFinancialLetterDAL.GetDataForRptClientHavingDebitFinancialLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found ");
                // This mapper takes the whole DataSet and builds one summary record per TblMain
                // row, reading the client id from CACCOUNTCODE and the balance from nledbal.
                mRptDCDCLetterClient = FillRptClientHavingDebit(vReportName, mDataSet, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
            }
            else if (vReportName == "ClientHavingDebitFinancialLetter")
            {
                mReportNodeName = "ClientHavingDebitBalance";
                RptClientHavingDebitFinancialLetterDAL mRptClientHavingDebitFinancialLetterDAL = new RptClientHavingDebitFinancialLetterDAL(CurrUserObj);
                mDataSet = mRptClientHavingDebitFinancialLetterDAL.GetDataForRptClientHavingDebitFinancialLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");

                // The financial variant maps each TblMain row as a ledger entry, with date,
                // voucher, bank, cheque, narration, debit and credit amounts, rather than as one
                // summary per client.
                mRptDCDCLetterClient = FillRptClientHavingDebitFianancial(mDataSet.Tables["TblMain"]);
            }
            else if (vReportName == "NoticeForClosingLetter")
            {
                mReportNodeName = "NoticeForClosingLetter";
                RptNoticeForClosingLetterDAL vRptNoticeForClosingLetterDAL = new RptNoticeForClosingLetterDAL(CurrUserObj);
                mDataSet = vRptNoticeForClosingLetterDAL.GetDataForRptNoticeForCLoseLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                if (mDataTable == null || mDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");

                // Closing notices reuse the dormant mapper, which has a separate branch for this
                // name that adds NLEDBAL and a fuller city line.
                mRptDCDCLetterClient = FillDormantAndCommonAndDebitLetterData(vReportName, mDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
            }
            else if (vReportName == "DISCoverLetter")
            {
                mReportNodeName = "DISCoverLetter";
                RptDISLetterDAL mRptDISLetterDAL = new RptDISLetterDAL(CurrUserObj);
                mDataSet = mRptDISLetterDAL.GetDataForRptDISLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                mDataTable = mDataSet.Tables["TblMain"];
                // In this branch only, the TblMain check runs before the signatory load.
                if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");
                if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    mPrintAuthorisedSignatory = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                // Tables are passed by position: the first as the letter rows and the second as
                // the cheque-slip rows used for UNUSEDSLIPSC. The order in which the DAL returns
                // its tables therefore matters here, not the TblMain name.
                mRptDCDCLetterClient = FillDormantAndCommonAndDebitLetterDataForDis(vReportName, mDataSet.Tables[0], mDataSet.Tables[1], vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
            }

            // This shared check is the only one reached when vReportName matches no branch. In
            // that case mDataTable is still null and mReportNodeName is still empty.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            // CommonLetter stores the RptCommonLetterSC list. Every other name stores the other
            // list, which is null when no branch ran or the mapper returned null.
            if (vReportName == "CommonLetter") mListContainer.Add(mReportNodeName, mRptCommonLetterSC);
            else mListContainer.Add(mReportNodeName, mRptDCDCLetterClient);
            mListContainer.Add(mPrintAuthorisedSignatory);

            return BLLCompressor.SerializeWithoutZipping<ListContainer>(ref mListContainer);
        }

        /// <summary>
        /// Maps every TblMain row to one letter record. Both INDEX and CCLIENTBOID come from the
        /// CACCOUNTCODE column. Returns null when TblMain has no rows; TblMain must be present in
        /// the DataSet, since its Rows are read directly.
        /// </summary>
        private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillRptClientHavingDebit(string vReportName, DataSet mDataSet, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            List<RptDormantCommonDebitDISCloseNoteLetterSC> mRptDormantCommonDebitDISCloseNoteLetterSC = null;
            if (mDataSet.Tables["TblMain"].Rows.Count == 0) return null;

            // CCLIENTTELEPHONENO becomes "Tel No. : 123 Fax : 456 " when both values are set, and
            // each part is dropped when its column is blank. CCLIENTSHNAME is "" when
            // cClientShName is blank, otherwise "Sh, Th" built from cClientShName and
            // cClientThName.
            mRptDormantCommonDebitDISCloseNoteLetterSC = (from dr in mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()

                                                          select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                          {
                                                              // CCLIENTCITYPIN joins the non-blank city, pin,
                                                              // state and country, each trimmed and followed by a
                                                              // comma except the country. For example, Town, 100,
                                                              // St and Land give "Town,  Pin : 100, St, Land",
                                                              // with two spaces before Pin. CCLIENTCITY appends
                                                              // only " Pin : 100 " to the untrimmed city.
                                                              // BalnanceInWord uses the absolute value of nledbal,
                                                              // so -500 and 500 give the same words.
                                                              INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CACCOUNTCODE")),
                                                              CCLIENTBOID = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                              CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                              CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                              CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                              CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ")),
                                                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                              CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                              CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                              CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                              CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                              + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                              + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                              + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                              CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                              CEMAILADDRESSBCC = BLLConverter.GetString(dr, "cemailaddressbcc"),
                                                              CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                              cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                              nledbal = BLLConverter.GetDouble(dr, "nledbal"),
                                                              citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                              BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "nledbal"))),
                                                              CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))? "" :BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                                                          }).ToList();

            return mRptDormantCommonDebitDISCloseNoteLetterSC;
        }

        /// <summary>
        /// Maps every TblMain row, one per ledger entry, into a letter record. The address parts
        /// arrive already joined in CCLIENTCITYPIN, CCLIENTSTATECOUNTRY and CCLIENTPHONEFAXNO, so
        /// city, state and fax are set to a single space. nledbal and the amount in words both come
        /// from NBALQTY, the words from its absolute value.
        /// </summary>
        private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillRptClientHavingDebitFianancial(DataTable mAddr)
        {
            // Zero rows returns null before the balance helper is created.
            if (mAddr.Rows.Count == 0) return null;
            // One CalculateCrDr is created per call, and GetBalance is called on it once per row
            // in table order with that row's debit, credit and client id. If the helper keeps
            // state between calls, the row order from the query affects each Balance.
            CalculateCrDr mCalculateCrDr = new CalculateCrDr();
            List<RptDormantCommonDebitDISCloseNoteLetterSC> mRptDormantCommonDebitDISCloseNoteLetterSC = null;
            mRptDormantCommonDebitDISCloseNoteLetterSC = (from dr in mAddr.Rows.Cast<DataRow>()
                                                          select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                          {
                                                              // CLEDGERVOUCHERNUMBER shows a single space when the
                                                              // column equals "-A", and the raw value otherwise.
                                                              // Mode is computed by ReportFinancialStBLL.GetMode
                                                              // from CDEBITCREDIT and the raw voucher number, so
                                                              // GetMode still receives "-A".
                                                              INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                              CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                              CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                              CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                              CCLIENTCITY = " ",
                                                              CCLIENTSTATE = " ",
                                                              CCLIENTFAXNO = " ",
                                                              CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                              CEMAILADDRESSBCC = BLLConverter.GetString(dr, "cemailaddressbcc"),
                                                              CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                              cbranchcode = BLLConverter.GetString(dr, "cBranchCode"),
                                                              CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                                                              CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                                                              CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),
                                                              citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                              CDLEDGERDATE = BLLConverter.GetString(dr, "CDLEDGERDATE"),
                                                              CLEDGERVOUCHERNUMBER = (BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER") == "-A" ? " " : BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER")),
                                                              CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                                                              CBANKCHEQUENO = BLLConverter.GetString(dr, "CBANKCHEQUENO"),
                                                              CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                                                              NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),
                                                              NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                                                              CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"),
                                                              DDATE = BLLConverter.GetDateTime(dr, "DDATE"),
                                                              NBANKRECO = BLLConverter.GetInt32(dr, "NBANKRECO"),
                                                              NBALQTY = BLLConverter.GetDouble(dr, "NBALQTY"),
                                                              Balance = mCalculateCrDr.GetBalance((Double)BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"), (Double)BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"), BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                              Mode = ReportFinancialStBLL.GetMode(BLLConverter.GetString(dr, "CDEBITCREDIT"), BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER")),
                                                              nledbal = BLLConverter.GetDouble(dr, "NBALQTY"),
                                                              BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "NBALQTY"))),
                                                              cclientshname = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                                                              CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBERORIGINAL"),
                                                          }).ToList();
            return mRptDormantCommonDebitDISCloseNoteLetterSC;
        }

        /// <summary>
        /// Builds one PrintAuthoriseSignNameSC from the signatory table through
        /// ReaderHelper.Single, reading CPRINTSIGNATURE and CAUTHORISEDSIGNATORY. Returns null for
        /// a null or empty table; GetReportDataForDormantCommonDebitDISCloseNoteLetter calls it
        /// only when the table has rows.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSCObj = null;

            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            vPrintAuthoriseSignNameSCObj = ReaderHelper.Single(vDataTable.Rows, dr => new PrintAuthoriseSignNameSC
            {
                CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
            });

            return vPrintAuthoriseSignNameSCObj;
        }
        #endregion

        #region GetClientList
        /// <summary>
        /// Maps each row to a SelectedClientSC for the client list and returns null for zero rows,
        /// which GetClientListForDormantCommonDebitDISCloseNoteLetter passes on as a null response.
        /// The account opening and closing dates are read with GetNullableDateTime into nullable
        /// fields; the others are read as strings and an int.
        /// </summary>
        private static List<SelectedClientSC> FillClientList(DataTable vDataTable)
        {
            List<SelectedClientSC> mSelectedClientList = null;
            if (vDataTable.Rows.Count == 0) return null;

            mSelectedClientList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                   select new SelectedClientSC()
                                   {
                                       nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                       cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                       cClientName = BLLConverter.GetString(dr, "cClientName"),
                                       cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                       cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                       dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                                       dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                                       cClientStatus = BLLConverter.GetString(dr, "cclientstatus")
                                   }).ToList();

            return mSelectedClientList;
        }
        #endregion


        /// <summary>
        /// Maps TblMain rows for two groups of names: DormantLetter, and
        /// ClientHavingDebitFinancialLetter or NoticeForClosingLetter. Any other name returns null
        /// even when rows exist. GetReportDataForDormantCommonDebitDISCloseNoteLetter calls it for
        /// DormantLetter and NoticeForClosingLetter.
        /// </summary>
        private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillDormantAndCommonAndDebitLetterData(string vReportName, DataTable mDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            List<RptDormantCommonDebitDISCloseNoteLetterSC> vRptDormantCommonDebitDISCloseNoteLetterSCList = null;

            // The row count is tested before the name, so an empty table returns null whatever the
            // name.
            if (mDataTable.Rows.Count == 0) return null;
            if (vReportName == "DormantLetter")
            {
                // The dormant branch adds NDATE, DTRANDATE, NDORMANTDAYS and a split of the client
                // id into cDpId and cBoId. Its CCLIENTCITY is the city plus " Pin : <pin> " only.
                vRptDormantCommonDebitDISCloseNoteLetterSCList = (from dr in mDataTable.Rows.Cast<DataRow>()

                                                                  select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                                  {
                                                                      // cDpId takes the first eight characters of
                                                                      // CCLIENTBOID and cBoId takes the rest, so
                                                                      // 1234567890123456 splits into 12345678 and
                                                                      // 90123456. A blank id gives null for both, and a
                                                                      // non-blank id shorter than eight characters makes
                                                                      // Substring throw ArgumentOutOfRangeException.
                                                                      // SPECIALINDEXFORSORT is name then id when
                                                                      // NSORTORDER is 0, and id then name for any other
                                                                      // value.
                                                                      INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                      NDATE = BLLConverter.GetInt32(dr, "NDATE"),
                                                                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                      CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                      CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                                      CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                      CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ")),
                                                                      CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                                      CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                                      DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                                                                      NDORMANTDAYS = BLLConverter.GetInt32(dr, "NDORMANTDAYS"),
                                                                      cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                                      cbranchname = BLLConverter.GetString(dr, "cbranchname"),
                                                                      cDpId = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                                                      cBoId = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),
                                                                      SPECIALINDEXFORSORT = (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")),
                                                                      CCLIENTSHNAME = string.IsNullOrWhiteSpace( BLLConverter.GetString(dr, "CCLIENTSHNAME"))? "" : BLLConverter.GetString(dr, "CCLIENTSHNAME") + ", " + BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                                                                      citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                                      CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                                      CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                                  }).ToList();
            }
            else if (vReportName == "ClientHavingDebitFinancialLetter" || vReportName == "NoticeForClosingLetter")
            {
                // This branch differs from the dormant one in two ways: CCLIENTCITY also carries
                // pin, state and country, and nledbal is read from NLEDBAL. The dormant-only date,
                // days and id-split fields stay unset.
                vRptDormantCommonDebitDISCloseNoteLetterSCList = (from dr in mDataTable.Rows.Cast<DataRow>()

                                                                  select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                                  {
                                                                      // CCLIENTCITY here is city + ", Pin : 100, " + "St,
                                                                      // " + "Land", giving "Town, Pin : 100, St, Land" for
                                                                      // Town, 100, St and Land. CCLIENTCITYPIN for the
                                                                      // same row is "Town,  Pin : 100, St, Land", because
                                                                      // its pin part starts with a space where CCLIENTCITY
                                                                      // has a comma.
                                                                      INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                      CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                      CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                                      CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                      CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (", Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                                      CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                                      CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                      + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                                      nledbal = BLLConverter.GetDouble(dr, "NLEDBAL"),
                                                                      cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                                      cbranchname = BLLConverter.GetString(dr, "cbranchname"),
                                                                      SPECIALINDEXFORSORT = (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")),
                                                                      CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                                                                      citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                                      CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                                      CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                                  }).ToList();
            }
            return vRptDormantCommonDebitDISCloseNoteLetterSCList;
        }


        /// <summary>
        /// Maps each TblMain row of the freeze/unfreeze query into a letter record carrying the
        /// client address block and the freeze details. These are the reference number, activation
        /// type, sub-option, reason and initiator, each read as a numeric code together with its
        /// text, plus the initiation and activation dates and the status. Returns null for zero
        /// rows.
        /// </summary>
        private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillFreezeUnfreezeLetterData(string vReportName, DataTable mDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            List<RptDormantCommonDebitDISCloseNoteLetterSC> vRptDormantCommonDebitDISCloseNoteLetterSCList = null;

            if (mDataTable.Rows.Count == 0) return null;
            vRptDormantCommonDebitDISCloseNoteLetterSCList = (from dr in mDataTable.Rows.Cast<DataRow>()
                                                              select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                              {
                                                                  // The numeric freeze codes are read with GetDouble,
                                                                  // and CINSTRUCTIONTYPE is filled from the same
                                                                  // CFREEZEINTREFNO column as CFREEZEINTREFNO.
                                                                  // CBRANCHCODE1 and CBRANCHNAME1 are read alongside
                                                                  // the first branch pair. The address lines follow
                                                                  // the closing-notice format, with pin, state and
                                                                  // country in both CCLIENTCITY and CCLIENTCITYPIN.
                                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                  CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                  CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                                  CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                  CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (", Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                                  CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                                  CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                                  CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                  + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                  + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                  + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),

                                                                  CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                                  CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                                  CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                                  citpannumber = BLLConverter.GetString(dr, "CITPANNUMBER"),
                                                                  cbranchcode = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                                  cbranchname = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                                  cldclientcode = BLLConverter.GetString(dr, "cbranchname"),

                                                                  CBRANCHCODE1 = BLLConverter.GetString(dr, "CBRANCHCODE1"),
                                                                  CBRANCHNAME1 = BLLConverter.GetString(dr, "CBRANCHNAME1"),
                                                                  CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                                                                  NFREEZEID = BLLConverter.GetDouble(dr, "NFREEZEID"),
                                                                  NFREEZEACTTYPE = BLLConverter.GetDouble(dr, "NFREEZEACTTYPE"),
                                                                  CFREEZEACTIVATIONTYPE = BLLConverter.GetString(dr, "CFREEZEACTIVATIONTYPE"),
                                                                  NFREEZESUBOPTION = BLLConverter.GetDouble(dr, "NFREEZESUBOPTION"),
                                                                  CFREEZESUBOPTION = BLLConverter.GetString(dr, "CFREEZESUBOPTION"),
                                                                  DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                                                                  DFREEZEACTDATE = BLLConverter.GetDateTime(dr, "DFREEZEACTDATE"),
                                                                  NFREEZEREASONCODE = BLLConverter.GetDouble(dr, "NFREEZEREASONCODE"),
                                                                  CFREEZEREASON = BLLConverter.GetString(dr, "CFREEZEREASON"),
                                                                  NFREEZEINITIATEDBY = BLLConverter.GetDouble(dr, "NFREEZEINITIATEDBY"),
                                                                  CFREEZEINITIATEDBY = BLLConverter.GetString(dr, "CFREEZEINITIATEDBY"),
                                                                  CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                                                  DUNFREEZEDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                                                                  SPECIALINDEXFORSORT = (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")),
                                                                  CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),


                                                              }).ToList();

            return vRptDormantCommonDebitDISCloseNoteLetterSCList;
        }




        /// <summary>
        /// Builds the DIS cover-letter records from the main table and attaches to each one the
        /// slip rows for that client from the cheque table. Only DISCoverLetter fills the list;
        /// other names return null, and zero main rows also returns null.
        /// </summary>
        private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillDormantAndCommonAndDebitLetterDataForDis(string vReportName, DataTable mMainDataTable, DataTable mChqDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            List<RptDormantCommonDebitDISCloseNoteLetterSC> vRptDormantCommonDebitDISCloseNoteLetterSCList = null;

            if (mMainDataTable.Rows.Count == 0) return null;
            if (vReportName == "DISCoverLetter")
            {
                // The cheque table's first cell is cast to string once per main row, so that table
                // must have at least one row with a string in its first column. When the cell is a
                // single space, UNUSEDSLIPSC is null. Otherwise FillUNUSEDSLIPSC scans both tables
                // again for this client, so the work grows with main rows times cheque rows.
                vRptDormantCommonDebitDISCloseNoteLetterSCList = (from dr in mMainDataTable.Rows.Cast<DataRow>()

                                                                  select new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                                  {

                                                                      // ntotalcheques holds the last cheque number of the
                                                                      // book rather than a count: start 101 with 25
                                                                      // cheques gives 101 + 25 - 1 = 125. CCLIENTTHNAME
                                                                      // and CCLIENTSHNAME receive the same "Sh, Th" string
                                                                      // built from cClientShName and cClientThName.
                                                                      INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                      CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                                      CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                                      CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                                      CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                                      CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                                      CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ")),
                                                                      CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                                                      CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                                      CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                                                      CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                                      CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                                      CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                                      nbooknumber = BLLConverter.GetInt64(dr, "nbooknumber"),
                                                                      nstartchequeno = BLLConverter.GetInt64(dr, "nstartchequeno"),
                                                                      ntotalcheques = BLLConverter.GetInt64(dr, "nstartchequeno") + BLLConverter.GetInt64(dr, "ntotalcheques") - 1,
                                                                      CCLIENTSHNAME = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName"))? "" :BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")),
                                                                      cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                                      cbranchname = BLLConverter.GetString(dr, "cbranchname"),
                                                                      CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                                      CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                                                      citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                                      SPECIALINDEXFORSORT = (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")),
                                                                      UNUSEDSLIPSC = ((string)mChqDataTable.Rows[0][0]) == " " ? null : FillUNUSEDSLIPSC(mMainDataTable, mChqDataTable, BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                                      CCLIENTTHNAME = string.IsNullOrWhiteSpace( BLLConverter.GetString(dr, "cClientShName"))? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),



                                                                  }).ToList();
            }

            return vRptDormantCommonDebitDISCloseNoteLetterSCList;
        }

        /// <summary>
        /// Maps TblMain rows into RptCommonLetterSC for CommonLetter,
        /// ClientHavingDebitFinancialLetter or NoticeForClosingLetter; other names return null.
        /// GetReportDataForDormantCommonDebitDISCloseNoteLetter uses it only for CommonLetter.
        /// Besides the address block, each record carries the signed balance text, the account
        /// opening date, the holders' email ids and their mobile numbers.
        /// </summary>
        private List<RptCommonLetterSC> FillCommonLetterData(string vReportName, DataTable mDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
        {
            List<RptCommonLetterSC> vRptCommonLetterSCList = null;

            if (mDataTable.Rows.Count == 0) return null;
            if (vReportName == "CommonLetter" || vReportName == "ClientHavingDebitFinancialLetter" || vReportName == "NoticeForClosingLetter")
            {
                // cclientjointholdername is the trimmed cClientShName plus a space, then " , " and
                // the trimmed cClientThName. So A and B give "A  , B", and only B gives " , B".
                // cclientshname and cclientthname also keep the raw names separately.
                vRptCommonLetterSCList = (from dr in mDataTable.Rows.Cast<DataRow>()

                                          select new RptCommonLetterSC()
                                          {
                                              // CLEDCRDR formats NLEDBAL to two decimals with a
                                              // suffix chosen by sign: 1234.5 gives "1234.50 Dr ",
                                              // 0 gives "0.00 Nil ", and -20 gives "-20.00 Cr ",
                                              // keeping the minus sign. BalnanceInWord uses the
                                              // absolute value, so the words carry no sign. Each
                                              // mobile number is the trimmed ISD code joined to
                                              // the number with no separator, so 44 and 12345 give
                                              // 4412345.
                                              INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                              CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                              CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                              CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                              CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " ")),
                                              CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                              CCLIENTTELEPHONENO = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTTELEPHONENO")) ? "" : ("Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")) + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : ("Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                                              CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                             + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : (" Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", "))
                                             + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                             + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                              CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                              CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                              CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                              nledbal = BLLConverter.GetDouble(dr, "NLEDBAL"),
                                              cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                              cbranchname = BLLConverter.GetString(dr, "cbranchname"),
                                              CLEDCRDR = string.Format("{0:0.00}", BLLConverter.GetDouble(dr, "NLEDBAL")) + (BLLConverter.GetDouble(dr, "NLEDBAL") > 0.0 ? " Dr " : (BLLConverter.GetDouble(dr, "NLEDBAL") == 0.0) ? " Nil " : " Cr "),
                                              cldclientcode = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                              cclientshname = BLLConverter.GetString(dr, "cClientShName"),
                                              cclientthname = BLLConverter.GetString(dr, "cClientThName"),

                                              daccountopeningdate = BLLConverter.GetDateTime(dr, "daccountopeningdate"),
                                              CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                              CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
                                              citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                              CTHEMAILID = BLLConverter.GetString(dr, "CTHEMAILID"),
                                              CSHEMAILID = BLLConverter.GetString(dr, "CSHEMAILID"),
                                              CShmobilenumber = BLLConverter.GetString(dr, "CSHISDCODE").Trim() + BLLConverter.GetString(dr, "Cshmobilenumber"),
                                              CThmobilenumber = BLLConverter.GetString(dr, "CTHISDCODE").Trim() + BLLConverter.GetString(dr, "Cthmobilenumber"),
                                              cclientjointholdername = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName").Trim() + " ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientThName")) ? "" : (" , " + BLLConverter.GetString(dr, "cClientThName").Trim())),
                                              BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "nledbal"))),
                                              SPECIALINDEXFORSORT = (vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME")),
                                          }).ToList();
            }

            return vRptCommonLetterSCList;
        }


        /// <summary>
        /// Returns the cheque-table rows whose CCLIENTBOID equals vCLIENTBOID, joined to the main
        /// table on CCLIENTBOID. The join produces one output per matching pair, so a client listed
        /// in two main rows gets each of its slip rows twice. Returns null for an empty main table
        /// and an empty list when nothing matches.
        /// </summary>
        private static List<UNUSEDSLIPSC> FillUNUSEDSLIPSC(DataTable vMainDataTable, DataTable vChqDataTable, String vCLIENTBOID)
        {
            if (vMainDataTable.Rows.Count == 0) return null;
            List<UNUSEDSLIPSC> m_UNUSEDSLIPSC = null;

            // Field<String> reads CCLIENTBOID directly in the join keys, so both tables need that
            // column typed as string. The filter compares the cheque-side value through
            // BLLConverter.
            m_UNUSEDSLIPSC = (from a in vMainDataTable.AsEnumerable()
                              join b in vChqDataTable.AsEnumerable() on a.Field<String>("CCLIENTBOID") equals b.Field<String>("CCLIENTBOID")
                              where BLLConverter.GetString(b, "CCLIENTBOID") == vCLIENTBOID
                              select new UNUSEDSLIPSC()
                              {
                                  // ntotaluse counts cheques from start to end inclusive: start
                                  // 101 and end 125 give 125 - 101 + 1 = 25. Convert.ToInt16
                                  // throws OverflowException when that count exceeds 32767.
                                  // ntotalcheques is read as Int16 straight from the column.
                                  CCLIENTBOID = BLLConverter.GetString(b, "CCLIENTBOID"),
                                  cslipno = BLLConverter.GetString(b, "cslipno"),
                                  dissuedate = BLLConverter.GetDateTime(b, "dissuedate"),
                                  NBOOKNUMBER = BLLConverter.GetInt64(b, "NBOOKNUMBER"),
                                  nendchequeno = BLLConverter.GetInt64(b, "nendchequeno"),
                                  nstartchequeno = BLLConverter.GetInt64(b, "nstartchequeno"),
                                  ntotalcheques = BLLConverter.GetInt16(b, "ntotalcheques"),
                                  ntotaluse = Convert.ToInt16(BLLConverter.GetInt64(b, "nendchequeno") - BLLConverter.GetInt64(b, "nstartchequeno") + 1),
                              }).ToList();
            return m_UNUSEDSLIPSC;
        }

        /// <summary>
        /// Lists a client's cheque numbers as comma-separated text. Rows of Chequedt whose
        /// CCLIENTBOID equals currentBoid contribute their nchqno values in table order, so 1001
        /// and 1002 give "1001,1002", and no matching row gives an empty string. nchqno is read
        /// with Field&lt;decimal&gt;, so a null value in a matching row throws
        /// InvalidCastException.
        /// </summary>
        private string getChequeNo(DataTable Chequedt, string currentBoid)
        {
            string mLSTChequeNo = string.Empty;
            List<decimal> chequeNos = Chequedt.AsEnumerable()
                                     .Where(row => BLLConverter.GetString(row, "CCLIENTBOID") == currentBoid)
                                     .Select(row => row.Field<decimal>("nchqno"))
                                     .ToList();
            if (chequeNos != null && chequeNos.Count > 0)
            {
                mLSTChequeNo = string.Join(",", chequeNos.ToArray());
            }
            return mLSTChequeNo;
        }

        #endregion
    }
}
