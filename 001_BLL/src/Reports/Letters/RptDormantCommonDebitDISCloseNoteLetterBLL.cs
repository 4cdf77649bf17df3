/*
 * Lists the clients eligible for one of five letter kinds and turns stored letter data into
 * printable records. Both public methods switch on an exact, case-sensitive report-name string.
 * Each builds the matching data-access object with the user stored at construction and hands the
 * returned tables to private fillers. The fillers project each DataRow through BLLConverter into
 * letter records, composing address lines, telephone text, joint-holder names, sort keys and
 * balances in words. The DISCoverLetter records also get slip-book rows joined from a second
 * table, and every letter set is packed with one authorised-signatory record before serialization.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL.Internal;
using Model;
using Model.Authentication;
using Model.Reports;
using DAL.Reports;
using Model.Export;
using DAL.Authentication;
using DAL.MasterData;
using DAL.Scripts;
using BLL.Reports;
using Model.Contracts;
using DAL;
using BLL.Checkers;
using BLL.Accounts;
namespace BLL.Reports.Letters
{
   
        /// <summary>
        /// Holds no state besides the calling user, so one instance can serve both the client-list
        /// step and the letter-data step for any report name.
        /// </summary>
        public sealed class RptDormantCommonDebitDISCloseNoteLetterBLL
        {

            /// <summary>
            /// User context passed unchanged to every data-access constructor below; only the
            /// constructor assigns it.
            /// </summary>
            private UserSC CurrUserObj { get; set; }

            /// <summary>
            /// The user object is stored as given, without any check, and every later DAL call
            /// receives exactly that object.
            /// </summary>
            public RptDormantCommonDebitDISCloseNoteLetterBLL(UserSC vCurrUserObj)
            {
                CurrUserObj = vCurrUserObj;
            }
            #region :*****                                  Data Access                                             *****:

            /// <summary>
            /// Accepted names are DormantLetter, CommonLetter, ClientHavingDebitFinancialLetter,
            /// NoticeForClosingLetter and DISCoverLetter. "ClientHavingDebitLetter", which the
            /// report-data method accepts, has no branch here. All branches except the
            /// debit-balance one pass the firm and both dates to their query.
            /// </summary>
            public ServiceResponse GetClientListForDormantCommonDebitDISCloseNoteLetter(string vReportName, int vFirmnumber, DateTime vFromDate, DateTime vToDate)
            {
                // Stays null when the filler finds zero rows, and that makes the method return
                // null instead of a serialized empty list.
                List<SelectedClientSC> mClientListSC = null;

                // Assigned only inside the branch whose report name matches.
                DataTable mClientListDT = null;

                // Comparisons are exact and ordinal, so "dormantletter" or a name with a trailing
                // space matches no branch.
                if (vReportName == "DormantLetter")
                {
                    var dalDorment = new RptDormentLetterDAL(this.CurrUserObj);

                    mClientListDT = dalDorment.GetClientListForDormentLetter(vFirmnumber, vFromDate, vToDate);

                }
                else if (vReportName == "CommonLetter")
                {
                    var dalCommon = new RptCommonLetterDAL(this.CurrUserObj);

                    mClientListDT = dalCommon.GetClientListForCommonLetter(vFirmnumber, vFromDate, vToDate);

                }
                else if (vReportName == "ClientHavingDebitFinancialLetter")
                {
                    var dalClientHaving = new RptClientHavingDebitFinancialLetterDAL(this.CurrUserObj);

                    // Only the firm number narrows this query, so vFromDate and vToDate play no
                    // part for this letter kind.
                    mClientListDT = dalClientHaving.GetClientListforClientHavingDebitFinancialLetter(vFirmnumber);
                }
                else if (vReportName == "NoticeForClosingLetter")
                {
                    var dalNoticeClosing = new RptNoticeForClosingLetterDAL(this.CurrUserObj);

                    mClientListDT = dalNoticeClosing.GetClientListForNoticeForCLoseLetter(vFirmnumber, vFromDate, vToDate);
                }
                else if (vReportName == "DISCoverLetter")
                {
                    var dalDIS = new RptDISLetterDAL(this.CurrUserObj);

                    mClientListDT = dalDIS.GetClientListForDISLetter(vFirmnumber, vFromDate, vToDate);
                }

                // Whichever query produced the table, the filler reads the same columns from it:
                // nFirmnumber, cClientBoId, cClientName, cBranchCode, cFamilyCode, cclientstatus
                // and the account opening and closing dates.
                mClientListSC = FillClientList(mClientListDT);

                // Non-empty lists go through BLLCompressor.Serialize. The report-data method calls
                // SerializeWithoutZipping instead.
                if (mClientListSC != null)
                    return BLLCompressor.Serialize(ref mClientListSC);

                // Reached when the chosen query returned zero rows.
                return null;

            }








            /// <summary>
            /// Each branch fetches a DataSet and reads its tables by name ("TblMain",
            /// "TblAuthSign"). The DIS branch also reads the first two tables by position. Both
            /// debit-balance names use the same DAL call and container key but different fillers:
            /// ClientHavingDebitLetter goes to FillRptClientHavingDebit, and
            /// ClientHavingDebitFinancialLetter goes to the ledger-line filler.
            /// </summary>
            public ServiceResponse GetReportDataForDormantCommonDebitDISCloseNoteLetter(RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC, string vReportName)
            {
                // Receives the letter list under its report key and then the signatory record.
                // This container is the only object that gets serialized.
                ListContainer mDataContainer = new ListContainer() { AllowIndexing = true };

                DataSet mDataSet = null;

                DataTable mMainDataTable = null;
                // Key under which the letter list is stored. Both debit-balance report names map
                // to "ClientHavingDebitBalance". The key stays empty when no branch matches.
                var vReportNameAsKey = string.Empty;
                // Default signatory sent when no branch reaches FillPrintAuthorisedData. A branch
                // that calls the filler replaces this object with the filler's result, and that
                // result is null for an empty table.
                PrintAuthoriseSignNameSC mAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();

                // Holds the letter rows for every report except CommonLetter, which needs the
                // RptCommonLetterSC shape and uses mCSCS instead.
                List<RptDormantCommonDebitDISCloseNoteLetterSC> mSCS = null;

                List<RptCommonLetterSC> mCSCS = null;

                List<RptDormantCommonDebitDISCloseNoteLetterParamSC> mParamSCS = null;


                // Each branch follows the same order: set the key, run the query, read TblMain,
                // take the signatory, check for rows, then fill.
                if (vReportName == "DormantLetter")
                {
                    vReportNameAsKey = "DormantLetter";

                    var dalDorment = new RptDormentLetterDAL(this.CurrUserObj);

                    mDataSet = dalDorment.GetDataForRptDormentLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    // The filler runs only when TblAuthSign exists and has rows; otherwise the
                    // default signatory object is kept.
                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                    // Reports "No Data found for this criteria." through DALException.SendMessage.
                    // The fill below also returns null on zero rows.
                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    // The dormant branch of the shared filler adds the dormancy days, the last
                    // transaction date and the cDpId/cBoId split of the account ID.
                    mSCS = FillDormantAndCommonAndDebitLetterData(vReportName, mMainDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
                }
                else if (vReportName == "CommonLetter")
                {
                    vReportNameAsKey = "CommonLetter";

                    var dalCommon = new RptCommonLetterDAL(this.CurrUserObj);

                    mDataSet = dalCommon.GetDataForCommonLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    // CommonLetter gets its own record type, which carries the Dr/Cr/Nil balance
                    // text, CLDCLIENTCODE, the opening date and a joint-holder line.
                    mCSCS = FillCommonLetterData(vReportName, mMainDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
                }
                else if (vReportName == "ClientHavingDebitLetter")
                {
                    // Shares its container key and DAL call with the financial variant below; only
                    // the filler differs.
                    vReportNameAsKey = "ClientHavingDebitBalance";

                    var dalClientHaving = new RptClientHavingDebitFinancialLetterDAL(this.CurrUserObj);

                    mDataSet = dalClientHaving.GetDataForRptClientHavingDebitFinancialLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);


                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found ");

                    // Passes the whole DataSet. FillRptClientHavingDebit looks up TblMain again by
                    // name and reads the account ID from CACCOUNTCODE rather than CCLIENTBOID.
                    mSCS = FillRptClientHavingDebit(vReportName, mDataSet, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
                }

                else if (vReportName == "ClientHavingDebitFinancialLetter")
                {
                    vReportNameAsKey = "ClientHavingDebitBalance";

                    var dalClientHaving = new RptClientHavingDebitFinancialLetterDAL(this.CurrUserObj);

                    mDataSet = dalClientHaving.GetDataForRptClientHavingDebitFinancialLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);


                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    // Each row here is a ledger line, so the list can hold many records per
                    // client. Each record carries its own debit, credit and voucher values and the
                    // balance from CalculateCrDr.
                    mSCS = FillRptClientHavingDebitFianancial(mDataSet.Tables["TblMain"]);

                }  
                else if (vReportName == "NoticeForClosingLetter")
                {
                    vReportNameAsKey = "NoticeForClosingLetter";

                    var dalNoticeClosing = new RptNoticeForClosingLetterDAL(this.CurrUserObj);

                    mDataSet = dalNoticeClosing.GetDataForRptNoticeForCLoseLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");

                    // Goes to the second branch of the shared filler. That branch also names
                    // CommonLetter and the financial letter, but from this method only
                    // NoticeForClosingLetter arrives there.
                    mSCS = FillDormantAndCommonAndDebitLetterData(vReportName, mMainDataTable, vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
                }

                else if (vReportName == "DISCoverLetter")
                {
                    vReportNameAsKey = "DISCoverLetter";

                    var dalDIs = new RptDISLetterDAL(this.CurrUserObj);

                    mDataSet = dalDIs.GetDataForRptDISLetter(vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);

                    mMainDataTable = mDataSet.Tables["TblMain"];

                    // Here the row check comes before the signatory lookup, unlike the other
                    // branches.
                    if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data Found");
                  
                    if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        mAuthoriseSignNameSC = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);

                    // Tables are passed by position: index 0 as the letter rows and index 1 as the
                    // cheque-book rows. The DAL must therefore return them in that order.
                    mSCS = FillDormantAndCommonAndDebitLetterDataForDis(vReportName, mDataSet.Tables[0], mDataSet.Tables[1], vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC);
                }

                



                // Also catches a report name that matched no branch. In that case mMainDataTable
                // is still null, so the no-data message is raised and nothing has been filled.
                if (mMainDataTable == null || mMainDataTable.Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");



                // CommonLetter's list is a different type, so it is added from mCSCS. Every other
                // name, including an unmatched one, adds mSCS, which may be null.
                if (vReportName == "CommonLetter")
                    mDataContainer.Add(vReportNameAsKey, mCSCS);
                else
                    mDataContainer.Add(vReportNameAsKey, mSCS);

                // The signatory record is added without a key, after the letter list. It stays the
                // default object when TblAuthSign came back missing or empty.
                mDataContainer.Add(mAuthoriseSignNameSC);




                

                // Unlike the client-list method, this one always passes its container on, even
                // when the letter list is null.
                return BLLCompressor.SerializeWithoutZipping(ref mDataContainer);

            }

            #endregion

            #region :*****                                 Data Fill from ORM                                             *****:



            /// <summary>
            /// Builds one letter record per TblMain row for the plain debit-balance letter. The
            /// value in CACCOUNTCODE fills both INDEX and CCLIENTBOID.
            /// </summary>
            private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillRptClientHavingDebit(string vReportName, DataSet mDataSet, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
            {
                List<RptDormantCommonDebitDISCloseNoteLetterSC> mSC = null;

                // Zero rows give null, not an empty list, and the report-data method stores that
                // null under its key.
                if (mDataSet.Tables["TblMain"].Rows.Count == 0) return null;

                // CCLIENTCITY appends the pincode: city "Pune" and pincode "411001" give "Pune Pin
                // : 411001 ". CCLIENTCITYPIN joins city, pin, state and country and skips blank
                // parts, giving "Pune,  Pin : 411001, Maharashtra, India"; a blank country leaves
                // a trailing ", ". The telephone label is dropped only when the value is exactly
                // one space, while fax is dropped for any blank value. BalnanceInWord spells
                // Math.Abs of nledbal, so -2500 and 2500 read alike, while nledbal keeps the sign.
                // CCLIENTSHNAME is "second, third" holder, or empty when the second is blank.
                mSC = mDataSet.Tables["TblMain"].Rows.Cast<DataRow>()
                                                .Select(dr => new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                {
                                                    INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CACCOUNTCODE")),


                                                    CCLIENTBOID = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                                                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                    CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                    CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                    CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                    CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " "),
                                                    CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),

                                                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                    CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                   + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                   + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                   + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),

                                                    CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                                       + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),

                                                    CEMAILADDRESSBCC = BLLConverter.GetString(dr, "cemailaddressbcc"),
                                                    CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                                                    cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),

                                                    nledbal = BLLConverter.GetDouble(dr, "nledbal"),

                                                    citpannumber = BLLConverter.GetString(dr, "citpannumber"),
                                                    BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "nledbal"))),

                                                    CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),

                                                }).ToList();

                return mSC;
            }


            /// <summary>
            /// Projects financial-statement ledger lines into letter records. Address parts arrive
            /// already composed in CCLIENTCITYPIN and CCLIENTPHONEFAXNO, and CCLIENTSTATECOUNTRY is
            /// stored as CCLIENTCOUNTRY. City, state and fax are therefore set to a single space
            /// instead of being read.
            /// </summary>
            private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillRptClientHavingDebitFianancial(DataTable mAddr)
            {
                List<RptDormantCommonDebitDISCloseNoteLetterSC> mSC = null;

                // Zero rows give null, which the caller stores under "ClientHavingDebitBalance".
                if (mAddr.Rows.Count == 0) return null;
                // A single instance is created before the projection and called for every row, in
                // table order, with that row's debit, credit and account ID. Any state it holds
                // between calls therefore spans all rows and clients in the table.
                var calculateCrDr = new CalculateCrDr();

                // A voucher number of "-A" is shown as a single space, but GetMode still receives
                // the raw "-A". Here nledbal and BalnanceInWord both come from NBALQTY, and the
                // words again use the absolute value. This filler sets the lower-case
                // cclientshname, while the other fillers set CCLIENTSHNAME, both in the same
                // "second, third" format. INDEX and CCLIENTBOID come from CCLIENTBOID.
                mSC = mAddr.Rows.Cast<DataRow>()
                                                .Select(dr => new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                {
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
                                                    CLEDGERVOUCHERNUMBER = BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER") == "-A" ? " " : BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER"),
                                                    CBANKCODE = BLLConverter.GetString(dr, "CBANKCODE"),
                                                    CBANKCHEQUENO = BLLConverter.GetString(dr, "CBANKCHEQUENO"),
                                                    CLEDGERNARRATION = BLLConverter.GetString(dr, "CLEDGERNARRATION"),
                                                    NLEDGERDEBITAMT = BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"),
                                                    NLEDGERCREDITAMT = BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"),
                                                    CDEBITCREDIT = BLLConverter.GetString(dr, "CDEBITCREDIT"),
                                                    DDATE = BLLConverter.GetDateTime(dr, "DDATE"),
                                                    NBANKRECO = BLLConverter.GetInt32(dr, "NBANKRECO"),
                                                    NBALQTY = BLLConverter.GetDouble(dr, "NBALQTY"),
                                                    Balance = calculateCrDr.GetBalance(BLLConverter.GetDouble(dr, "NLEDGERDEBITAMT"), BLLConverter.GetDouble(dr, "NLEDGERCREDITAMT"), BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                    Mode = ReportFinancialStBLL.GetMode(BLLConverter.GetString(dr, "CDEBITCREDIT"), BLLConverter.GetString(dr, "CLEDGERVOUCHERNUMBER")),
                                                    nledbal = BLLConverter.GetDouble(dr, "NBALQTY"),
                                                    BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "NBALQTY"))),
                                                    cclientshname = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),

                                                }).ToList();

                // One record per ledger row, kept in table order.
                return mSC;
            }


            /// <summary>
            /// Reads CPRINTSIGNATURE and CAUTHORISEDSIGNATORY from the signatory table. It is
            /// static because it uses no instance state.
            /// </summary>
            private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
            {
                PrintAuthoriseSignNameSC mAuthoriseSignNameSC = null;

                // A null or empty table gives null rather than an empty record.
                if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

                // Single() needs exactly one row. Two or more rows make it throw
                // InvalidOperationException, so each query must return one signatory.
                mAuthoriseSignNameSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new PrintAuthoriseSignNameSC()
                {
                    CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                    CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),

                }).Single();

                return mAuthoriseSignNameSC;
            }


            /// <summary>
            /// Maps client-list rows to SelectedClientSC for the selection step. The opening and
            /// closing dates are read through GetNullableDateTime into nullable fields.
            /// </summary>
            private static List<SelectedClientSC> FillClientList(DataTable vDataTable)
            {
                List<SelectedClientSC> mSC = null;

                // Zero rows return null, which
                // GetClientListForDormantCommonDebitDISCloseNoteLetter turns into a null response.
                if (vDataTable.Rows.Count == 0) return null;

                // Each row becomes one selectable client, in the order the query returned the
                // rows.
                mSC = vDataTable.Rows.Cast<DataRow>()
                                                .Select(dr => new SelectedClientSC()
                                                {
                                                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                                    cClientName = BLLConverter.GetString(dr, "cClientName"),
                                                    cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                                    cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),

                                                    dAcOpen = BLLConverter.GetNullableDateTime(dr, "daccountopeningdate"),
                                                    dAcClose = BLLConverter.GetNullableDateTime(dr, "daccountclosingdate"),
                                                    cClientStatus = BLLConverter.GetString(dr, "cclientstatus"),
                                                   


                                                }).ToList();

                return mSC;
            }




            /// <summary>
            /// Shared filler for letters that use RptDormantCommonDebitDISCloseNoteLetterSC, with
            /// the projection chosen from vReportName. DormantLetter adds dormancy details.
            /// CommonLetter, ClientHavingDebitFinancialLetter and NoticeForClosingLetter share the
            /// second projection. Any other name returns null even when rows exist.
            /// </summary>
            private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillDormantAndCommonAndDebitLetterData(string vReportName, DataTable mDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
            {
                List<RptDormantCommonDebitDISCloseNoteLetterSC> mSC = null;

                // Checked before the name test, so an empty table gives null for every report
                // name.
                if (mDataTable.Rows.Count == 0) return null;

                if (vReportName == "DormantLetter")
                {
                    // cDpId and cBoId split CCLIENTBOID after its eighth character, so
                    // "1201090000012345" gives "12010900" and "00012345". A non-blank ID shorter
                    // than eight characters makes Substring throw ArgumentOutOfRangeException, and
                    // a blank ID sets both to null. SPECIALINDEXFORSORT puts the name first when
                    // NSORTORDER is 0 and the ID first otherwise: "CLIENT A" with that ID gives
                    // "CLIENT A1201090000012345" or "1201090000012345CLIENT A". One string field
                    // can therefore serve both sort orders.
                    mSC = mDataTable.Rows.Cast<DataRow>()
                                              .Select(dr => new RptDormantCommonDebitDISCloseNoteLetterSC()
                                              {
                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                  NDATE = BLLConverter.GetInt32(dr, "NDATE"),
                                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                  CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                  CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                  CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                  CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " "),
                                                  CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),

                                                  CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                                  + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),

                                                  CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                  CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                  CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                                                  CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),                                                  

                                                  DTRANDATE = BLLConverter.GetDateTime(dr, "DTRANDATE"),
                                                  NDORMANTDAYS = BLLConverter.GetInt32(dr, "NDORMANTDAYS"),
                                                  cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                  cbranchname = BLLConverter.GetString(dr, "cbranchname"),

                                                  cDpId = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                                  cBoId = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTBOID")) ? null : BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8),

                                                  SPECIALINDEXFORSORT = vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                  CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTSHNAME")) ? "" : BLLConverter.GetString(dr, "CCLIENTSHNAME") + ", " + BLLConverter.GetString(dr, "CCLIENTTHNAME"),

                                              }).ToList();
                }
                else if (vReportName == "CommonLetter" || vReportName == "ClientHavingDebitFinancialLetter" || vReportName == "NoticeForClosingLetter")
                {
                    // Here CCLIENTCITY already includes pin, state and country: "Pune", "411001",
                    // "Maharashtra" and "India" give "Pune, Pin : 411001, Maharashtra, India".
                    // CCLIENTCITYPIN repeats the same parts with a double space before "Pin".
                    // nledbal comes from NLEDBAL with its sign kept. The sort key and
                    // CCLIENTSHNAME follow the same rules as the dormant branch.
                    mSC = mDataTable.Rows.Cast<DataRow>()
                                                 .Select(dr => new RptDormantCommonDebitDISCloseNoteLetterSC()
                                                 {
                                                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                     CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : ", Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),                                                     

                                                     CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),

                                                     CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),
                                                     
                                                     CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                     CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                     CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),

                                                     nledbal = BLLConverter.GetDouble(dr, "NLEDBAL"),
                                                     cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                     cbranchname = BLLConverter.GetString(dr, "cbranchname"),

                                                     SPECIALINDEXFORSORT = vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),


                                                 }).ToList();
                }

                // Null for zero rows or for a report name outside both branches.
                return mSC;
            }



            /// <summary>
            /// Builds DISCoverLetter records from the main table and attaches to each record the
            /// slip-book rows from the cheque table. Any report name other than "DISCoverLetter"
            /// returns null.
            /// </summary>
            private List<RptDormantCommonDebitDISCloseNoteLetterSC> FillDormantAndCommonAndDebitLetterDataForDis(string vReportName, DataTable mMainDataTable, DataTable mChqDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
            {
                List<RptDormantCommonDebitDISCloseNoteLetterSC> mSC = null;

                // The cheque table must hold at least one row, because its first cell is read for
                // every letter below.
                if (mMainDataTable.Rows.Count == 0) return null;

                if (vReportName == "DISCoverLetter")
                {
                    // ntotalcheques holds the last slip number, not a count: start 100001 with 25
                    // slips gives 100001 + 25 - 1 = 100025. UNUSEDSLIPSC is null when the cheque
                    // table's first cell is exactly one space; otherwise FillUNUSEDSLIPSC runs
                    // once per letter. That cell is cast to string, so a DBNull there throws
                    // InvalidCastException, and the same cell is tested whichever client the
                    // letter is for. CCLIENTSHNAME and CCLIENTTHNAME both receive the same
                    // "second, third" joint-holder text.
                    mSC = mMainDataTable.Rows.Cast<DataRow>()
                                              .Select(dr => new RptDormantCommonDebitDISCloseNoteLetterSC()
                                              {
                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                  CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                  CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                  CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                  CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                  CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                  CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " "),
                                                  CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),

                                                  CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),

                                                  CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),

                                                  CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                  CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                  CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),


                                                  nbooknumber = BLLConverter.GetInt64(dr, "nbooknumber"),
                                                  nstartchequeno = BLLConverter.GetInt64(dr, "nstartchequeno"),
                                                  ntotalcheques = BLLConverter.GetInt64(dr, "nstartchequeno") + BLLConverter.GetInt64(dr, "ntotalcheques") - 1,
                                                  CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),
                                                  cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                  cbranchname = BLLConverter.GetString(dr, "cbranchname"),


                                                  SPECIALINDEXFORSORT = vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"),

                                                  UNUSEDSLIPSC = ((string)mChqDataTable.Rows[0][0]) == " " ? null : FillUNUSEDSLIPSC(mMainDataTable, mChqDataTable, BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                  CCLIENTTHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName"),


                                              }).ToList();
                }
                // Null when the report name is not DISCoverLetter.
                return mSC;
            }






            /// <summary>
            /// Fills RptCommonLetterSC, which carries CLDCLIENTCODE, both holder names separately,
            /// the opening date, a joint-holder line and the signed balance text, in addition to
            /// the address fields.
            /// </summary>
            private List<RptCommonLetterSC> FillCommonLetterData(string vReportName, DataTable mDataTable, RptDormantCommonDebitDISCloseNoteLetterParamSC vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC)
            {
                List<RptCommonLetterSC> mSC = null;

                // Zero rows give null, stored as it is under "CommonLetter".
                if (mDataTable.Rows.Count == 0) return null;

                if (vReportName == "CommonLetter" || vReportName == "ClientHavingDebitFinancialLetter" || vReportName == "NoticeForClosingLetter")
                {
                    // CLEDCRDR formats NLEDBAL to two decimals and labels its sign: 1234.5 gives
                    // "1234.50 Dr ", 0 gives "0.00 Nil ", and -300 gives "-300.00 Cr " with the
                    // minus kept. BalnanceInWord spells the absolute value. cclientjointholdername
                    // trims both names and joins them: "HOLDER B" and "HOLDER C" give "HOLDER B  ,
                    // HOLDER C", and a blank second holder gives " , HOLDER C". Here CCLIENTCITY
                    // holds only city and pin, as in the dormant letter.
                    mSC = mDataTable.Rows.Cast<DataRow>()
                                                 .Select(dr => new RptCommonLetterSC()
                                                 {
                                                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),

                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                                                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                                                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                     CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + " "),
                                                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),

                                                    CCLIENTTELEPHONENO = (BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " " ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ")
                                                                     + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " "),

                                                    CCLIENTCITYPIN = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ")
                                                                 + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" : BLLConverter.GetString(dr, "cclientcountry").Trim()),

                                                    CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                                                    CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                                    CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),

                                                    nledbal = BLLConverter.GetDouble(dr, "NLEDBAL"),
                                                    cbranchcode = BLLConverter.GetString(dr, "cbranchcode"),
                                                    cbranchname = BLLConverter.GetString(dr, "cbranchname"),
                                                    CLEDCRDR = string.Format("{0:0.00}", BLLConverter.GetDouble(dr, "NLEDBAL")) + (BLLConverter.GetDouble(dr, "NLEDBAL") > 0 ? " Dr " : BLLConverter.GetDouble(dr, "NLEDBAL") == 0 ? " Nil " : " Cr "),
                                                    cldclientcode = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                                    cclientshname = BLLConverter.GetString(dr, "cClientShName"),
                                                    cclientthname = BLLConverter.GetString(dr, "cClientThName"),

                                                    daccountopeningdate = BLLConverter.GetDateTime(dr, "daccountopeningdate"),
                                                    cclientjointholdername = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" : BLLConverter.GetString(dr, "cClientShName").Trim() + " ")
                                                                            + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientThName")) ? "" : " , " + BLLConverter.GetString(dr, "cClientThName").Trim()),                                            
                                                    BalnanceInWord = MyNumberConverter.ConvertAmountToWord(Math.Abs(BLLConverter.GetDouble(dr, "nledbal"))),

                                                    SPECIALINDEXFORSORT = vRptDormantAndCommonAndDebitAndCloseNoteLetterParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"),


                                                 }).ToList();
                }

                return mSC;
            }



            /// <summary>
            /// Performs an inner join of the main table and the cheque rows of vCLIENTBOID on CCLIENTBOID and builds one
            /// slip record per matching pair, with every value taken from the cheque row. Main rows
            /// without cheque rows contribute nothing. Each cheque row appears once for every main
            /// row that shares its ID.
            /// </summary>
            private static List<UNUSEDSLIPSC> FillUNUSEDSLIPSC(DataTable vMainDataTable, DataTable vChqDataTable, string vCLIENTBOID)
            {
                // An empty main table gives null instead of an empty list.
                if (vMainDataTable.Rows.Count == 0) return null;
                List<UNUSEDSLIPSC> mSC = null;

                // Field<string> requires CCLIENTBOID to be a string column in both tables.
                // ntotaluse is the span end - start + 1, so 100001 to 100025 gives 25.
                // Convert.ToInt16 throws OverflowException once that span exceeds 32767, and
                // ntotalcheques is likewise read as a 16-bit value. ToList runs the join at once,
                // so the result reflects the tables at call time.
                mSC = vMainDataTable.AsEnumerable().Join(vChqDataTable.AsEnumerable().Where(b => BLLConverter.GetString(b, "CCLIENTBOID") == vCLIENTBOID), a => a.Field<string>("CCLIENTBOID"), b => b.Field<string>("CCLIENTBOID"), (a, b) => new UNUSEDSLIPSC()
                {
                    CCLIENTBOID = BLLConverter.GetString(b, "CCLIENTBOID"),
                    cslipno = BLLConverter.GetString(b, "cslipno"),
                    dissuedate = BLLConverter.GetDateTime(b, "dissuedate"),
                    NBOOKNUMBER = BLLConverter.GetInt64(b, "NBOOKNUMBER"),
                    nendchequeno = BLLConverter.GetInt64(b, "nendchequeno"),
                    nstartchequeno = BLLConverter.GetInt64(b, "nstartchequeno"),
                    ntotalcheques = BLLConverter.GetInt16(b, "ntotalcheques"),
                    ntotaluse = Convert.ToInt16((BLLConverter.GetInt64(b, "nendchequeno") - BLLConverter.GetInt64(b, "nstartchequeno") + 1)),

                }).ToList();

                return mSC;
            }





            /// <summary>
            /// Lists the nchqno values for one account ID as comma-separated text, so cheques 1001
            /// and 1002 give "1001,1002". Rows match by exact string equality on CCLIENTBOID, and
            /// no match gives an empty string. nchqno must be a non-null decimal column, because
            /// Field&lt;decimal&gt; throws InvalidCastException on DBNull or another type.
            /// </summary>
            private string getChequeNo(DataTable Chequedt, string currentBoid)
            {
                string ChequeData = string.Empty;
                List<decimal> li = Chequedt.AsEnumerable().Where(row => BLLConverter.GetString(row, "CCLIENTBOID") == currentBoid).Select(row => row.Field<decimal>("nchqno")).ToList();
                if (li != null && li.Count > 0)
                {
                    ChequeData = string.Join(",", li.ToArray());
                }
                return ChequeData;
            }






            #endregion

        }
    
}
