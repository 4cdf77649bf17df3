/*
 * Builds the menu and company-settings package sent to a logged-in user, along with the user's
 * license status. GetAuthorizedMenu runs a license check first and writes the outcome onto the
 * CompanySC it was given. It then takes one of two paths. With no operator name it builds a
 * dictionary package for the current login. With a name it builds a menu list filtered to that
 * operator. Both paths call MenuDAL.GetAuthorizedMenu with a callback that maps the reader's
 * result sets in order. The result is packed through BLLCompressor.Serialize into a
 * ServiceResponse, and the user given to the constructor is passed to every MenuDAL created here.
 */
using BelmeRa.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using DAL;
using DAL.Authentication;
using BelmeRa.Model.Admin;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;

namespace BLL.Authentication
{
    /// <summary>
    /// Holds no state beyond the user, so one instance can serve several calls for the same login.
    /// </summary>
    public sealed class MenuBLL
    {
        /// <summary>
        /// Supplies the login name and the IsBranchLogin flag read by the methods below, and is
        /// handed to each MenuDAL they create.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public MenuBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns null when the license check fails, and also when the operator path finds no
        /// rows.
        /// </summary>
        public ServiceResponse GetAuthorizedMenu(CompanySC vCompanySC, string vOperator = null)
        {
            string errmsg = null;
            bool isTerminalCheck = false;
            bool ischecklicense = false;
            // Firm number 0 skips the DAL license check entirely and is treated as licensed, with
            // a blank message and CheckMenuLicense "N". Any other firm is checked by
            // CheckLoginUser, which also fills isTerminalCheck and errmsg. CheckMenuLicense then
            // becomes "Y" only when that message contains the word "Expired", so a caller can tell
            // an expired license from other messages.
            if (vCompanySC.NFIRMNUMBER == 0)
            {
                ischecklicense = true;
                vCompanySC.CheckMenuLicenseerr = " ";
                vCompanySC.CheckMenuLicense = "N";
            }
            else { ischecklicense = new MenuDAL(CurrUserObj).CheckLoginUser(CurrUserObj.IsBranchLogin, vCompanySC.NFIRMNUMBER, vCompanySC.CFINANCIALYEAR, ref isTerminalCheck, ref errmsg); vCompanySC.CheckMenuLicenseerr = errmsg; vCompanySC.CheckMenuLicense = errmsg.Contains("Expired") ? "Y" : "N"; }

            // On success the license message already stored on vCompanySC travels with the
            // dictionary package, so callers can still show it.
            if (ischecklicense)
            {
                ServiceResponse vSR = null;
                List<MenuSC> mMenuSC = null;
                // A null, empty or all-blank operator means the caller wants its own menus.
                // isTerminalCheck from the license check is passed on as the branch view-only
                // flag.
                if (vOperator == null || vOperator.Trim() == string.Empty)
                    vSR = GetAuthorizedMenuDictionary(vCompanySC, CurrUserObj.LoginName, isTerminalCheck);
                else
                {
                    // An operator name asks for that operator's menus instead, returned as a plain
                    // list rather than a dictionary package.
                    mMenuSC = GetAuthorizedMenuList(vCompanySC, vOperator);
                    // If the list is null the response stays null, so an operator with no menu
                    // rows gets null back rather than an empty serialized list.
                    if (mMenuSC != null) vSR = BLLCompressor.Serialize<List<MenuSC>>(ref mMenuSC);

                }
                return vSR;
            }
            else
            {
                // The error text from CheckLoginUser goes out under the caption "Invalid License
                // File". For firm 0 this branch is never reached, because ischecklicense was
                // forced true.
                DALException.SendMessage(errmsg, "Invalid License File");
                return null;
            }
        }

        /// <summary>
        /// Packs five values into a ListContainer in a fixed order: menu dictionary, company
        /// parameters, the view-only flag, the head-office flag and the license message. Whatever
        /// reads the container depends on that order, so adding or moving an entry changes what
        /// each position holds.
        /// </summary>
        public ServiceResponse GetAuthorizedMenuDictionary(CompanySC vCompanySC, string vOperator, bool vBranchViewonly)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            Dictionary<string, MenuSC> mMenuDictionary = new Dictionary<string, MenuSC>();
            CompanyParametersSC mCompanyParameters = null;
            MenuDAL mMenuDAL = new MenuDAL(CurrUserObj);
            // The callback must consume the result sets in sequence: first the menu rows, then the
            // company parameter row. The NextResult calls advance the reader between them, so
            // swapping the two fill calls would map each set with the wrong reader. When the menu
            // set has no rows the dictionary is null, but the reader still advances.
            mMenuDAL.GetAuthorizedMenu(vCompanySC, vOperator, vReader =>
                                                                  {
                                                                      mMenuDictionary = FillMenuDictionary(vReader);
                                                                      vReader.NextResult();
                                                                      mCompanyParameters = FillCompanyParameter(vReader, CurrUserObj.IsBranchLogin);
                                                                      vReader.NextResult();
                                                                  });
            // The head-office check makes a second database call. It runs only for a branch login
            // ("Y") that is not view-only and whose company has CRESTRICT "N". Every other
            // combination sends false.
            bool isholevel = false;
            if (CurrUserObj.IsBranchLogin == "Y" && !vBranchViewonly && vCompanySC.CRESTRICT=="N")
                isholevel = new MenuDAL(CurrUserObj).CheckForHoLevelUser(CurrUserObj.LoginName, vCompanySC.NFIRMNUMBER);

            mListContainer.AddCollection(new object[] { mMenuDictionary, mCompanyParameters, vBranchViewonly, isholevel,vCompanySC.CheckMenuLicenseerr });

            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Only the exact string "Y" counts; "y", null, empty or any other value gives false.
        /// </summary>
        private static bool IsQuickMenu(string vValue)
        {
            return vValue == "Y" ? true : false;
        }

        /// <summary>
        /// Reads the single result set as a list, tagging each row with the operator it belongs to,
        /// then keeps only rows for vOperator.
        /// </summary>
        public List<MenuSC> GetAuthorizedMenuList(CompanySC vCompanySC, string vOperator)
        {
            List<MenuSC> mMenuSC = new List<MenuSC>();
            MenuDAL mMenuDAL = new MenuDAL(CurrUserObj);
            mMenuDAL.GetAuthorizedMenu(vCompanySC, vOperator, vReader =>
            {
                mMenuSC = FillMenuSC(vOperator, vReader);
            });

            // The comparison ignores case by upper-casing both sides. Rows with an empty coperator
            // were labelled "NULL" in FillMenuSC, so they drop out. For example, with vOperator
            // "admin", a row tagged "ADMIN" is kept and a row tagged "NULL" is removed.
            if (mMenuSC != null)
                mMenuSC = mMenuSC.Where(x => x.COPERATORNAME.ToUpper() == vOperator.ToUpper()).ToList();
            return mMenuSC;
        }

        /// <summary>
        /// Passes the license file text and firm number straight to MenuDAL, with no checks at this
        /// level.
        /// </summary>
        public void UpdateLicense(string vLicenseFile, int vFirmNumber)
        {
            MenuDAL mMenuDAL = new MenuDAL(CurrUserObj);
            mMenuDAL.UpdateLicense(vLicenseFile, vFirmNumber);
        }

        /// <summary>
        /// Maps every menu row into a MenuSC keyed by its control name. The COPERATORNAME
        /// placeholder "zzz" marks dictionary entries, which are not tied to an operator. Returns
        /// null either when there are no rows or when building the dictionary throws.
        /// </summary>
        private static Dictionary<string, MenuSC> FillMenuDictionary(DbDataReader vDbDataReader)
        {
            Dictionary<string, MenuSC> mDictionaryResult = null;
            // With no rows, null is returned without reading further.
            if (!vDbDataReader.HasRows) return null;

            try
            {
                // IsAuthorized is false only for an exact "N", so an empty flag counts as
                // authorized. IsAllCol needs an exact "Y". The add, edit and delete flags are each
                // derived by UserBLL.setrole from the ISALLCOL value together with the column's
                // own value.
                mDictionaryResult =
                    vDbDataReader.Cast<DbDataRecord>().Select(
                        dr =>
                        new MenuSC()
                        {
                            ID = ReaderHelper.GetString(dr, "nmenuindex"),
                            MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                            MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                            IsAuthorized = ReaderHelper.GetString(dr, "cmenuauthorised") != "N",
                            IsAllCol = ReaderHelper.GetString(dr, "IsAllCol") == "Y",
                            IsAddCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsAddCol")),
                            IsEditCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsEditCol")),
                            IsDeleteCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsDeleteCol")),
                            KeyGesture = ReaderHelper.GetString(dr, "cKeyGesture"),
                            IsQuickLaunch = IsQuickMenu(ReaderHelper.GetString(dr, "csetasquicklaunch")),
                            COPERATORNAME = "zzz"
                        }).ToDictionary(x => x.MenuName, v => v); // Control names are always unique; do not convert this using ToLookUp
            }
            catch (Exception ex)
            {
                // ToDictionary throws on a repeated control name. The failure is reported here,
                // and the method then returns null instead of a partial dictionary.
                DALException.SendException("Menu names are repeated in database ", Convert.ToString(ex));
            }

            return mDictionaryResult;
        }

        /// <summary>
        /// Reads one row of company settings through ReaderHelper.Single. Column names are matched
        /// to properties one by one, so a renamed column must be changed here too.
        /// </summary>
        private static CompanyParametersSC FillCompanyParameter(DbDataReader vDbDataReader, string isbrachlogin)
        {
            // For a branch login ("Y") CMultipleDp is forced to "N" whatever the database holds;
            // other logins read the CMULTIPLEDP column.
            return ReaderHelper.Single<CompanyParametersSC>(vDbDataReader, 
                                    dr => new CompanyParametersSC
                                    {
                                        NReportTop = ReaderHelper.GetInt32(dr, "NREPORTTOP"),
                                        CLdConnectionString = ReaderHelper.GetString(dr, "CLDCONNECTIONSTRING"),
                                        CPrePrinted = ReaderHelper.GetString(dr, "CPREPRINTED"),
                                        CYearlyAmc = ReaderHelper.GetString(dr, "CYEARLYAMC"),
                                        CMergeCourierCharges = ReaderHelper.GetString(dr, "CMERGECOURIERCHARGES"),
                                        CManagedIsinStWise = ReaderHelper.GetString(dr, "CMANAGEDISINSTWISE"),
                                        CRoundOffBillAmount = ReaderHelper.GetString(dr, "CROUNDOFFBILLAMOUNT"),
                                        NRoundOffOption = ReaderHelper.GetInt32(dr, "NROUNDOFFOPTION"),
                                        CBillOnClosingRate = ReaderHelper.GetString(dr, "CBILLONCLOSINGRATE"),
                                        COnMktEPaySame = ReaderHelper.GetString(dr, "CONMKTEPAYSAME"),
                                        CPrintZero = ReaderHelper.GetString(dr, "CPRINTZERO"),
                                        NDormantDays = ReaderHelper.GetInt32(dr, "NDORMANTDAYS"),
                                        NPaymentDueDays = ReaderHelper.GetInt32(dr, "NPAYMENTDUEDAYS"),
                                        NAdvanceAmount = ReaderHelper.GetInt32(dr, "NADVANCEAMOUNT"),
                                        CPrintBranchName = ReaderHelper.GetString(dr, "CPRINTBRANCHNAME"),
                                        CPrintFamilyName = ReaderHelper.GetString(dr, "CPRINTFAMILYNAME"),
                                        CShowLdLedgerBalance = ReaderHelper.GetString(dr, "CSHOWLDLEDGERBALANCE"),
                                        CInterDpExecTime = ReaderHelper.GetString(dr, "CINTERDPEXECTIME"),
                                        CIncludeCdslChg = ReaderHelper.GetString(dr, "CINCLUDECDSLCHG"),
                                        CCheckPoaInImpInst = ReaderHelper.GetString(dr, "CCHECKPOAINIMPINST"),
                                        NHighValue = ReaderHelper.GetInt32(dr, "NHIGHVALUE"),
                                        CCombineAllDpForRpt = ReaderHelper.GetString(dr, "CCOMBINEALLDPFORRPT"),
                                        CCombineAllDpForAc = ReaderHelper.GetString(dr, "CCOMBINEALLDPFORAC"),
                                        CIncludeCdslInCharges = ReaderHelper.GetString(dr, "CINCLUDECDSLINCHARGES"),
                                        CPrintPasswordInLetter = ReaderHelper.GetString(dr, "CPRINTPASSWORDINLETTER"),
                                        CGenerateSlipBookAuto = ReaderHelper.GetString(dr, "CGENERATESLIPBOOKAUTO"),
                                        CGetMaxSlipBookOnLot = ReaderHelper.GetString(dr, "CGETMAXSLIPBOOKONLOT"),
                                        CPromptPrintVoucherMsg = ReaderHelper.GetString(dr, "CPROMPTPRINTVOUCHERMSG"),
                                        COptForSettlementPocket = ReaderHelper.GetString(dr, "COPTFORSETTLEMENTPOCKET"),
                                        CExcludeAmcMonth = ReaderHelper.GetString(dr, "CEXCLUDEAMCMONTH"),
                                        CIncludeSpan = ReaderHelper.GetString(dr, "CINCLUDESPAN"),
                                        CEncryptInstFiles = ReaderHelper.GetString(dr, "CENCRYPTINSTFILES"),
                                        CLdFirmCode = ReaderHelper.GetString(dr, "CLDFIRMCODE"),
                                        CDefaultFolder = ReaderHelper.GetString(dr, "CDEFAULTFOLDER"),
                                        CDefaultBillFreq = ReaderHelper.GetString(dr, "CDEFAULTBILLFREQ"),
                                        CDefaultState = ReaderHelper.GetString(dr, "CDEFAULTSTATE"),
                                        CDefaultCity = ReaderHelper.GetString(dr, "CDEFAULTCITY"),
                                        CDigiCertificate = ReaderHelper.GetString(dr, "CDIGICERTIFICATE"),
                                        CDpa5Updation = ReaderHelper.GetString(dr, "CDPA5UPDATION"),
                                        CEnableUpFrontInstCharges = ReaderHelper.GetString(dr, "CENABLEUPFRONTINSTCHARGES"),
                                        CApplyLatePayInCharges = ReaderHelper.GetString(dr, "CAPPLYLATEPAYINCHARGES"),
                                        CLatePayInTime = ReaderHelper.GetString(dr, "CLATEPAYINTIME"),
                                        CIgnoreDefaultLdFirm = ReaderHelper.GetString(dr, "CIGNOREDEFAULTLDFIRM"),
                                        CLdJvIndividual = ReaderHelper.GetString(dr, "CLDJVINDIVIDUAL"),
                                        CAplConfPledgeChrg = ReaderHelper.GetString(dr, "CAPLCONFPLEDGECHG"),
                                        CSetAiMandatory = ReaderHelper.GetString(dr, "CSETAIMANDATORY"),
                                        CRtaIsinAddress = ReaderHelper.GetString(dr, "CRTAISINADDRESS"),
                                        CRkConString = ReaderHelper.GetString(dr, "CRKCONSTRING"),
                                        CLynuxox = ReaderHelper.GetString(dr, "CLYNUXOS"),
                                        CIgnoreRecPAddSetting = ReaderHelper.GetString(dr, "CIGNORECPADDSETTING"),
                                        CScanSignWithSetupAc = ReaderHelper.GetString(dr, "CSCANSIGNWITHSETUPAC"),
                                        CPrintPhyShareTranNo = ReaderHelper.GetString(dr, "CPRINTPHYSHARETRANNO"),
                                        CMonthlyAmcForNewAc = ReaderHelper.GetString(dr, "CMONTHLYAMCFORNEWAC"),
                                        CShowPledgeeHolding = ReaderHelper.GetString(dr, "CSHOWPLEDGEEHOLDING"),
                                        CUsingCcmSoftware = ReaderHelper.GetString(dr, "CUSINGCCMSOFTWARE"),
                                        CCCMCDSLDataMerged = ReaderHelper.GetString(dr, "CCCMCDSLDataMerged"),
                                        NInstInwardControlOn= ReaderHelper.GetInt32(dr, "NINSTINWARDCONTROLON"),
                                        CPrintRunDate = ReaderHelper.GetString(dr, "CPRINTRUNDATE"),
                                        CChargeInstLateFees = ReaderHelper.GetString(dr, "CCHARGEINSTLATEFEES"),
                                        CChgPldgClosureToPledgee = ReaderHelper.GetString(dr, "CCHGPLCLOSURETOPLEDGEE"),
                                        CEnableBSDABilling = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),
                                        CExcludeClosedAc = ReaderHelper.GetString(dr, "CEXCLUDECLOSEDAC"),
                                        CMultipleRemiSharing = ReaderHelper.GetString(dr, "CMultipleRemiSharing"),
                                        CCHECKDEFAULTDPINLD = ReaderHelper.GetString(dr, "CCHECKDEFAULTDPINLD"),
                                        CCLIENTEXCHACTIVEINLD = ReaderHelper.GetString(dr, "CCLIENTEXCHACTIVEINLD"),
                                        NHTMLPASSWORD = ReaderHelper.GetInt32(dr, "NHTMLPASSWORD"),
                                        CMultipleDp = isbrachlogin == "Y" ? "N": ReaderHelper.GetString(dr, "CMULTIPLEDP"),
                                        CPRINTOLDDOSFORMAT = ReaderHelper.GetString(dr, "cprintolddosformat"),
                                        CBILLPOSTDATE = ReaderHelper.GetString(dr, "CBILLPOSTDATE"),
                                        CAPPLYBSDAAMCRATE = ReaderHelper.GetString(dr, "CAPPLYBSDAAMCRATE"),
                                        CAPPCHGFORMULTIPLEFEESCODE = ReaderHelper.GetString(dr, "CAPPCHGFORMULTIPLEFEESCODE")
                                    });
        }

        /// <summary>
        /// Builds operator-specific entries where authorization means the row has a non-empty
        /// coperator. Add, edit and delete here are direct "Y" comparisons, unlike the setrole rule
        /// used by the dictionary path.
        /// </summary>
        private static List<MenuSC> FillMenuSC(string vOperator, DbDataReader vDbDataReader)
        {
            List<MenuSC> vListMenuSC = null;
            // With no rows, null is returned, and GetAuthorizedMenuList then skips its filter and
            // passes the null on.
            if (!vDbDataReader.HasRows) return null;
            vListMenuSC =
                vDbDataReader.Cast<DbDataRecord>().Select(
                    dr =>
                    new MenuSC()
                    {
                        ID = ReaderHelper.GetString(dr, "nmenuindex"),
                        MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                        MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                        IsAuthorized = ReaderHelper.GetString(dr, "coperator") != string.Empty,
                        IsAllCol = ReaderHelper.GetString(dr, "IsAllCol") == "Y",
                        IsAddCol = ReaderHelper.GetString(dr, "IsAddCol") == "Y",
                        IsEditCol = ReaderHelper.GetString(dr, "IsEditCol") == "Y",
                        IsDeleteCol = ReaderHelper.GetString(dr, "IsDeleteCol") == "Y",
                        KeyGesture = ReaderHelper.GetString(dr, "cKeyGesture"),
                        IsQuickLaunch = IsQuickMenu(ReaderHelper.GetString(dr, "csetasquicklaunch")),

                        COPERATORNAME = (ReaderHelper.GetString(dr, "coperator") == string.Empty) ? "NULL" : vOperator
                    }).ToList();


            // Rows without an operator carry "NULL" as COPERATORNAME and IsAuthorized false.
            // GetAuthorizedMenuList removes them unless the requested operator name itself
            // upper-cases to "NULL".
            return vListMenuSC;
        }
    }

}
