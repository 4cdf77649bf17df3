/*
 * Builds the menu and settings data that a login needs, and lists one operator's menus.
 * GetAuthorizedMenu first asks MenuDAL.CheckLoginUser to validate the licence, then writes the
 * error text and an expired flag onto the CompanySC. With no operator it builds a dictionary of
 * the logged-in user's menus, plus company parameters and two branch flags, packed into a
 * ListContainer. With an operator it builds a filtered List of MenuSC. Both paths call
 * MenuDAL.GetAuthorizedMenu with a callback that reads result sets in a fixed order, and
 * BLLCompressor serializes either result into a ServiceResponse.
 */
#region Using


using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using Model;
using Model.Authentication;
using Model.Admin;
using BLL;
using DAL;
using DAL.Authentication;
using System.Text;
using System.Data;
using System.Data.Common;
using DAL.DALBase;
using System.IO;

#endregion

namespace BLL.Authentication
{
    /// <summary>
    /// Every DAL object this class creates is given the same CurrUserObj, so one instance always
    /// acts for a single user.
    /// </summary>
    public sealed class MenuBLL
    {
        #region Properties

        /// <summary>
        /// Supplies the login name, the IsBranchLogin flag and the user passed to every MenuDAL
        /// created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor & Destructor

        public MenuBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }




        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null when the licence check fails; otherwise returns a serialized ListContainer
        /// or a serialized List of MenuSC, depending on vOperator.
        /// </summary>
        public ServiceResponse GetAuthorizedMenu(CompanySC vCompanySC, String vOperator = null)
        {
            string errorMessage = null;
            bool lvThirdParty = false;
            // The DAL fills lvThirdParty and errorMessage through ref. lvThirdParty later reaches
            // GetAuthorizedMenuDictionary as vBranchViewonly.
            bool lvCheckLicense = new MenuDAL(CurrUserObj).CheckLoginUser(CurrUserObj.IsBranchLogin,vCompanySC.NFIRMNUMBER, vCompanySC.CFINANCIALYEAR, ref lvThirdParty,ref errorMessage);

            vCompanySC.CheckMenuLicenseerr = errorMessage;
            // The match is exact and case-sensitive, so "License Expired" gives "Y" and "license
            // expired" gives "N". Both fields are set before the result is tested, so the
            // CompanySC carries the message whether or not the licence passed.
            vCompanySC.CheckMenuLicense = errorMessage.Contains("Expired") ? "Y" : "N";

            if (lvCheckLicense)
            {
                ServiceResponse lvResponse = null;
                List<MenuSC> mMenuSC = null;

                // A null, empty or whitespace-only operator, such as "  ", which trims to empty,
                // selects the logged-in user's dictionary. Any other value lists that operator's
                // menus instead.
                if (vOperator == null || vOperator.Trim() == string.Empty)
                {
                    lvResponse = this.GetAuthorizedMenuDictionary(vCompanySC, CurrUserObj.LoginName, lvThirdParty);
                }
                else
                {
                    mMenuSC = this.GetAuthorizedMenuList(vCompanySC, vOperator);
                    lvResponse = BLLCompressor.Serialize<List<MenuSC>>(ref mMenuSC);
                }
                return lvResponse;
            }
            else
            {
                // The error text goes to DALException.SendMessage under a fixed title. If
                // SendMessage returns, the caller gets null, not a ServiceResponse.
                DALException.SendMessage(errorMessage, "Invalid License File");

                return null;
              }



        }


        /// <summary>
        /// Get Authorized Menu
        /// </summary>
        public ServiceResponse GetAuthorizedMenuDictionary(CompanySC vCompanySC, String vOperator, bool vBranchViewonly)
        {
            ServiceResponse lvResponse = null;
            ListContainer lvcCollection = new ListContainer();
            lvResponse = null;

            Dictionary<string, MenuSC> mMenuDictionary = new Dictionary<string, MenuSC>();
            CompanyParametersSC mCompanyParameters = null;

            MenuDAL mMenuDAL = new MenuDAL(CurrUserObj);
            // The callback reads the result sets in order: menus first, then company parameters.
            // The DAL query must return them in that order, or the column names will not match.
            mMenuDAL.GetAuthorizedMenu(vCompanySC, vOperator, reader =>
                {
                    // FillMenuDictionary consumes every row of the first set. NextResult is still
                    // called when that set is empty, because the parameters sit in the next set.
                    mMenuDictionary = FillMenuDictionary(reader);
                    reader.NextResult();

                    // For a branch login ("Y"), FillCompanyParameter forces CMultipleDp to "N".
                    mCompanyParameters = FillCompanyParameter(reader, CurrUserObj.IsBranchLogin);
                    reader.NextResult();
                });

            // The head-office check runs only for a branch login whose third-party flag is false
            // and whose company has CRESTRICT "N". For example, IsBranchLogin "Y" with CRESTRICT
            // "Y" leaves the flag false without a query.
            bool lvIsHoLevelViewOnlyuser = false;
            if (CurrUserObj.IsBranchLogin == "Y" && !vBranchViewonly && vCompanySC.CRESTRICT=="N")
                lvIsHoLevelViewOnlyuser = new MenuDAL(CurrUserObj).CheckForHoLevelUser(CurrUserObj.LoginName, vCompanySC.NFIRMNUMBER);


            // Readers of the container depend on this position order: menu dictionary, company
            // parameters, view-only flag, head-office flag.
            lvcCollection.AddCollection(new object[] { mMenuDictionary, mCompanyParameters, vBranchViewonly , lvIsHoLevelViewOnlyuser });
            lvResponse = BLLCompressor.Serialize<ListContainer>(ref lvcCollection);

            return lvResponse;
        }

        /// <summary>
        /// Only an exact "Y" counts, so "y", empty and null all give false. This is stricter than
        /// FillMenuSC, where any value other than "N" means quick launch.
        /// </summary>
        private static bool IsQuickMenu(string vValue)
        {
            if (vValue == "Y")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Reads only the first result set the DAL returns. Company parameters are not loaded on
        /// this path.
        /// </summary>
        public List<MenuSC> GetAuthorizedMenuList(CompanySC vCompanySC, String vOperator)
        {
            List<MenuSC> mMenuSC = new List<MenuSC>();
            MenuDAL mMenuDAL = new MenuDAL(CurrUserObj);
            mMenuDAL.GetAuthorizedMenu(vCompanySC, vOperator, reader =>
            {
                mMenuSC = FillMenuSC(vOperator, reader) ?? new List<MenuSC>();
            });

            // FillMenuSC sets COPERATORNAME to vOperator for rows with a non-empty coperator and
            // to "NULL" for the rest. This case-insensitive comparison therefore keeps only the
            // operator's assigned menus. An operator literally named "null" in any case would also
            // keep the unassigned rows.
            mMenuSC = mMenuSC.Where(x => x.COPERATORNAME.ToUpper() == vOperator.ToUpper()).ToList();

            return mMenuSC;
        }

        /// <summary>
        /// Passes the licence file and firm number straight to MenuDAL.UpdateLicense, with no
        /// checks here.
        /// </summary>
        public void UpdateLicense(string vLicenseFile, int vFirmNumber)
        {
            new MenuDAL(CurrUserObj).UpdateLicense(vLicenseFile, vFirmNumber);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fill Menu Details from reader
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <returns>Menu Model</returns>
        private static Dictionary<string, MenuSC> FillMenuDictionary(DbDataReader vDbDataReader)
        {
            // Stays null when the result set has no rows, or when building the dictionary throws.
            Dictionary<string, MenuSC> mMenuDictionary = null;

            if (vDbDataReader.HasRows)
            {
                try
                {
                    // The rows are keyed by ccontrolname, so two rows with the same control name
                    // make ToDictionary throw. That exception is caught below, and no partial
                    // dictionary is returned. IsAuthorized is true for any value other than an
                    // exact "N", including empty. Add, edit and delete rights come from
                    // UserBLL.setrole combined with ISALLCOL.
                    mMenuDictionary = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new MenuSC()
                                       {
                                           ID = ReaderHelper.GetString(dr, "nmenuindex"),
                                           MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                                           MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                                           IsAuthorized = (ReaderHelper.GetString(dr, "cmenuauthorised") == "N" ? false : true),
                                           IsAllCol = (ReaderHelper.GetString(dr, "IsAllCol") == "Y" ? true : false),
									
                                           IsAddCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsAddCol")),
                                           IsEditCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsEditCol")),
                                           IsDeleteCol = UserBLL.setrole(ReaderHelper.GetString(dr, "ISALLCOL"), ReaderHelper.GetString(dr, "IsDeleteCol")),
                                           KeyGesture = ReaderHelper.GetString(dr, "cKeyGesture"),
                                           IsQuickLaunch = IsQuickMenu(ReaderHelper.GetString(dr, "csetasquicklaunch")),
                                           COPERATORNAME="zzz"
                                       }).ToDictionary(x => x.MenuName, v => v);
                }
                catch (Exception ex)
                {
                    // Reports the duplicate-name failure with the full exception text. The method
                    // then returns null, and the caller still calls NextResult.
                    DAL.DALException.SendException("Menu names are repeated in database " , Convert.ToString(ex));
                }
            }

            return mMenuDictionary;
        }

        /// <summary>
        /// Fill Company Parameters From Reader
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <returns></returns>
        private static CompanyParametersSC FillCompanyParameter (DbDataReader vDbDataReader, string isbrachlogin)
        {

            // Builds one CompanyParametersSC from the current result set through
            // ReaderHelper.Single. Each column maps to the property of the same name. The
            // exception is CMultipleDp, which is always "N" when isbrachlogin is "Y" and is
            // otherwise read from CMULTIPLEDP.
            return ReaderHelper.Single<CompanyParametersSC>(vDbDataReader, dr => new CompanyParametersSC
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

                NInstInwardControlOn = ReaderHelper.GetInt32(dr, "NINSTINWARDCONTROLON"),
                CPrintRunDate = ReaderHelper.GetString(dr, "CPRINTRUNDATE"),

                CChargeInstLateFees = ReaderHelper.GetString(dr, "CCHARGEINSTLATEFEES"),

                CChgPldgClosureToPledgee = ReaderHelper.GetString(dr, "CCHGPLCLOSURETOPLEDGEE"),

                CEnableBSDABilling = ReaderHelper.GetString(dr, "CENABLEBSDABILLING"),

                CExcludeClosedAc = ReaderHelper.GetString(dr, "CEXCLUDECLOSEDAC"),

                CMultipleRemiSharing = ReaderHelper.GetString(dr, "CMultipleRemiSharing"),

                CCHECKDEFAULTDPINLD = ReaderHelper.GetString(dr,"CCHECKDEFAULTDPINLD"),

                CCLIENTEXCHACTIVEINLD = ReaderHelper.GetString(dr,"CCLIENTEXCHACTIVEINLD"),

                NHTMLPASSWORD =  ReaderHelper.GetInt32(dr, "NHTMLPASSWORD"),
                CMultipleDp = isbrachlogin=="Y"?"N" : ReaderHelper.GetString(dr, "CMULTIPLEDP"),
                CPRINTOLDDOSFORMAT = ReaderHelper.GetString(dr, "cprintolddosformat"),
                CBILLPOSTDATE = ReaderHelper.GetString(dr, "CBILLPOSTDATE"),
                CAPPLYBSDAAMCRATE = ReaderHelper.GetString(dr, "CAPPLYBSDAAMCRATE")
            });
        }
        /// <summary>
        /// Fill Menu Details from reader
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <returns>Menu Model</returns>
        private static List<MenuSC> FillMenuSC(string vOperator, DbDataReader vDbDataReader)
        {
            // Unlike FillMenuDictionary, authorization here depends only on whether coperator is
            // non-empty, and add, edit and delete rights need an exact "Y". No rows gives null
            // rather than an empty list.
            List<MenuSC> mMenuSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mMenuSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new MenuSC()
                                 {
                                     // For example, a row with coperator empty and
                                     // csetasquicklaunch "" gives IsAuthorized false,
                                     // IsQuickLaunch true and COPERATORNAME "NULL".
                                     ID = ReaderHelper.GetString(dr, "nmenuindex"),
                                     MenuName = ReaderHelper.GetString(dr, "ccontrolname"),
                                     MenuCaption = ReaderHelper.GetString(dr, "ccaptionprompt"),
                                     IsAuthorized = (ReaderHelper.GetString(dr, "coperator") == string.Empty ? false : true),
                                     IsAllCol = (ReaderHelper.GetString(dr, "IsAllCol") == "Y" ? true : false),
                                     IsAddCol = (ReaderHelper.GetString(dr, "IsAddCol") == "Y" ? true : false),
                                     IsEditCol = (ReaderHelper.GetString(dr, "IsEditCol") == "Y" ? true : false),
                                     IsDeleteCol = (ReaderHelper.GetString(dr, "IsDeleteCol") == "Y" ? true : false),
                                     KeyGesture = ReaderHelper.GetString(dr, "cKeyGesture"),
                                     IsQuickLaunch = (ReaderHelper.GetString(dr, "csetasquicklaunch") == "N" ? false : true),
                                     COPERATORNAME = ReaderHelper.GetString(dr, "coperator") == string.Empty ? "NULL" : vOperator
                                 }).ToList();

            return mMenuSC;
        }

        #endregion
    }
}
