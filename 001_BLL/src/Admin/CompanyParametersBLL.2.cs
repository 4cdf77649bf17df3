/*
 * Loads and saves company parameter settings in the business layer. Saving passes five file inputs
 * through UploadFileBLL.GenerateCSVFile and hands the results, the parameter object and an action
 * string to CompanyParametersDAL.SetCompanyParameters. Reading gets a multi-result-set reader from
 * the DAL through a callback and maps each result set, in a fixed order, into one ListContainer,
 * which BLLCompressor.Serialize turns into a ServiceResponse. The user object given at
 * construction is passed to every DAL instance these methods create, and the mapping order must
 * match the order in which the DAL returns its result sets.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections;
using Ionic.Zip;

using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using DAL.Admin;
using System.Linq;

namespace BLL.Admin
{
    /// <summary>
    /// Builds a new CompanyParametersDAL on every public call, so the only state an instance keeps
    /// between calls is the user object.
    /// </summary>
    public sealed class CompanyParametersBLL
    {
        /// <summary>
        /// Set only in the constructor and handed to each CompanyParametersDAL built here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Stores the user as given, with no null check, so a null user reaches the DAL unchanged.
        /// </summary>
        public CompanyParametersBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the DAL's string result unchanged. vFiles must hold at least five entries
        /// because WriteFile indexes positions 0 to 4. The conversion runs before the DAL call, so
        /// if it throws, SetCompanyParameters is never reached.
        /// </summary>
        public String SetCompParameters(CompanyParametersSC vCompPara, String vUact, List<String> vFiles)
        {
            String mReturn = String.Empty;
            CompanyParametersDAL mCompDAL = new CompanyParametersDAL(CurrUserObj);
            // The converted list keeps the input order, and the DAL receives it positionally in
            // place of the raw vFiles values.
            List<string> mFiles = WriteFile(ref vCompPara, vFiles);
            mReturn = mCompDAL.SetCompanyParameters(vCompPara, vUact, mFiles);
            return mReturn;
        }

        /// <summary>
        /// Returns a five-entry list in the same order as the input. An input with fewer than five
        /// elements throws ArgumentOutOfRangeException from the list indexer, and a null list
        /// throws NullReferenceException. Entries beyond index 4 are ignored. For example,
        /// ["a","b","c","d","  "] gives four GenerateCSVFile results followed by an empty string.
        /// </summary>
        private List<String> WriteFile(ref CompanyParametersSC vCompPara, List<String> vFiles)
        {
            // Positions 0 to 3 are always converted, even when they are empty or whitespace; only
            // position 4 is optional.
            List<string> mFiles = new List<string>
            {
                UploadFileBLL.GenerateCSVFile(vFiles[0]), 
                UploadFileBLL.GenerateCSVFile(vFiles[1]), 
                UploadFileBLL.GenerateCSVFile(vFiles[2]), 
                UploadFileBLL.GenerateCSVFile(vFiles[3]),
                String.IsNullOrWhiteSpace(vFiles[4]) ? string.Empty : UploadFileBLL.GenerateCSVFile(vFiles[4])
            };
            return mFiles;
        }

        /// <summary>
        /// Builds a nine-entry container in this order: parameters, CISA codes, exchange MIDs,
        /// settlement-pocket accounts, firms, last settlements, billing-description combo source,
        /// exchanges, and MTF codes. vFirmnumber is only forwarded to the DAL.
        /// </summary>
        public ServiceResponse GetCompanyParameters(Int32 vFirmnumber)
        {
            ServiceResponse mResponse = null;
            CompanyParametersDAL mCompDAL = null;
            // The container is captured by the anonymous delegate and filled inside it. Serialize
            // runs after the DAL call returns, so it sees whatever the callback added, or an empty
            // container if the callback never runs.
            ListContainer mListContainer = new ListContainer();

            mCompDAL = new CompanyParametersDAL(CurrUserObj);
            // Each mapper reads the reader's current result set, and NextResult moves to the next
            // one. Removing or reordering a NextResult call would feed the wrong columns to every
            // later mapper and shift every later container position. The return value of
            // NextResult is not checked.
            mCompDAL.GetCompanyParameters(vFirmnumber, delegate(DbDataReader vReader)
            {
                // Position 0 holds a single CompanyParametersSC, not a list.
                mListContainer.Add(GetParamList(vReader));
                vReader.NextResult();
                // Position 1: the helper returns null rather than an empty list when this result
                // set has no rows, and the same holds for every list mapper below.
                mListContainer.Add(GetCISAList(vReader));
                vReader.NextResult();
                // Position 2 holds the exchange MID rows.
                mListContainer.Add(GetExchMidList(vReader));
                vReader.NextResult();
                // Position 3 holds the settlement-pocket account rows.
                mListContainer.Add(GetCmAcDetails(vReader));
                vReader.NextResult();
                // Position 4 holds the firm list, which the public GetFirmList also uses as its
                // only entry.
                mListContainer.Add(GetFirmList(vReader));
                vReader.NextResult();
                // Position 5 holds the last-settlement rows per exchange.
                mListContainer.Add(GetLastSettlement(vReader));
                vReader.NextResult();
                // Position 6 is a combo-box source built from the cbillingdescription column,
                // which is used for both arguments.
                mListContainer.Add(BLLHelper.FillComboBoxSource(vReader, "cbillingdescription", "cbillingdescription", false));
                vReader.NextResult();
                // Position 7 holds the exchange id and short code pairs.
                mListContainer.Add(GetExchList(vReader));
                vReader.NextResult();
                // Position 8 is the last result set read, so no NextResult follows it.
                mListContainer.Add(GetMTFBoidSCList(vReader));
            }
            );
            // Passes the container by ref to the serializer; its result is returned as is.
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Returns a one-entry container holding the firm list, or null when the DAL's result has
        /// no rows.
        /// </summary>
        public ServiceResponse GetFirmList()
        {
            ServiceResponse mResponse = null;
            CompanyParametersDAL mCompDAL = null;
            ListContainer mListContainer = new ListContainer();

            mCompDAL = new CompanyParametersDAL(CurrUserObj);
            mCompDAL.GetFirmList(delegate (DbDataReader vReader)
            {
                // Resolves to the private static overload that takes a DbDataReader, not to this
                // public parameterless method.
                mListContainer.Add(GetFirmList(vReader));
            }
            );
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Maps one record of the first result set to a CompanyParametersSC. Each quoted column
        /// name must match the DAL's column alias exactly, and each getter (GetInt32, GetInt64,
        /// GetDouble, GetString) must fit that column's type. Several properties read columns with
        /// different names, for example CPOASetting from capplytoallholders, CNotStartWith from
        /// ccustomparameter1, NMTFPledgeMarginCharges from ncustomparametre2 and CSPLITPOA from
        /// csplitpoaposting. Renaming a property therefore does not change the column it reads.
        /// </summary>
        private static CompanyParametersSC GetParamList(DbDataReader vDbDataReader)
        {
            String[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            // ReaderHelper.Single decides how the record is handed over; the delegate only builds
            // the object from the record it receives.
            return ReaderHelper.Single<CompanyParametersSC>(vDbDataReader, delegate (DbDataRecord mDbDataRecord)
            {
                return new CompanyParametersSC
                {
                    NReportTop = ReaderHelper.GetInt32(mDbDataRecord, "NREPORTTOP"),
                    CLdConnectionString = ReaderHelper.GetString(mDbDataRecord, "CLDCONNECTIONSTRING"),
                    CPrePrinted = ReaderHelper.GetString(mDbDataRecord, "CPREPRINTED"),
                    CYearlyAmc = ReaderHelper.GetString(mDbDataRecord, "CYEARLYAMC"),
                    CMergeCourierCharges = ReaderHelper.GetString(mDbDataRecord, "CMERGECOURIERCHARGES"),
                    CManagedIsinStWise = ReaderHelper.GetString(mDbDataRecord, "CMANAGEDISINSTWISE"),
                    CRoundOffBillAmount = ReaderHelper.GetString(mDbDataRecord, "CROUNDOFFBILLAMOUNT"),
                    NRoundOffOption = ReaderHelper.GetInt32(mDbDataRecord, "NROUNDOFFOPTION"),
                    CBillOnClosingRate = ReaderHelper.GetString(mDbDataRecord, "CBILLONCLOSINGRATE"),
                    COnMktEPaySame = ReaderHelper.GetString(mDbDataRecord, "CONMKTEPAYSAME"),
                    CPrintZero = ReaderHelper.GetString(mDbDataRecord, "CPRINTZERO"),
                    NDormantDays = ReaderHelper.GetInt32(mDbDataRecord, "NDORMANTDAYS"),
                    NPaymentDueDays = ReaderHelper.GetInt32(mDbDataRecord, "NPAYMENTDUEDAYS"),
                    NAdvanceAmount = ReaderHelper.GetInt32(mDbDataRecord, "NADVANCEAMOUNT"),
                    CPrintBranchName = ReaderHelper.GetString(mDbDataRecord, "CPRINTBRANCHNAME"),
                    CPrintFamilyName = ReaderHelper.GetString(mDbDataRecord, "CPRINTFAMILYNAME"),
                    CShowLdLedgerBalance = ReaderHelper.GetString(mDbDataRecord, "CSHOWLDLEDGERBALANCE"),
                    CInterDpExecTime = ReaderHelper.GetString(mDbDataRecord, "CINTERDPEXECTIME"),
                    CIncludeCdslChg = ReaderHelper.GetString(mDbDataRecord, "CINCLUDECDSLCHG"),
                    CCheckPoaInImpInst = ReaderHelper.GetString(mDbDataRecord, "CCHECKPOAINIMPINST"),
                    NHighValue = ReaderHelper.GetInt32(mDbDataRecord, "NHIGHVALUE"),
                    CCombineAllDpForRpt = ReaderHelper.GetString(mDbDataRecord, "CCOMBINEALLDPFORRPT"),
                    CCombineAllDpForAc = ReaderHelper.GetString(mDbDataRecord, "CCOMBINEALLDPFORAC"),
                    CIncludeCdslInCharges = ReaderHelper.GetString(mDbDataRecord, "CINCLUDECDSLINCHARGES"),
                    CPrintPasswordInLetter = ReaderHelper.GetString(mDbDataRecord, "CPRINTPASSWORDINLETTER"),
                    CGenerateSlipBookAuto = ReaderHelper.GetString(mDbDataRecord, "CGENERATESLIPBOOKAUTO"),
                    CGetMaxSlipBookOnLot = ReaderHelper.GetString(mDbDataRecord, "CGETMAXSLIPBOOKONLOT"),
                    CPromptPrintVoucherMsg = ReaderHelper.GetString(mDbDataRecord, "CPROMPTPRINTVOUCHERMSG"),
                    COptForSettlementPocket = ReaderHelper.GetString(mDbDataRecord, "COPTFORSETTLEMENTPOCKET"),
                    CExcludeAmcMonth = ReaderHelper.GetString(mDbDataRecord, "CEXCLUDEAMCMONTH"),
                    CIncludeSpan = ReaderHelper.GetString(mDbDataRecord, "CINCLUDESPAN"),
                    CEncryptInstFiles = ReaderHelper.GetString(mDbDataRecord, "CENCRYPTINSTFILES"),
                    CLdFirmCode = ReaderHelper.GetString(mDbDataRecord, "CLDFIRMCODE"),
                    CDefaultFolder = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTFOLDER"),
                    CDefaultBillFreq = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTBILLFREQ"),
                    CDefaultState = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTSTATE"),
                    CDefaultCity = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTCITY"),
                    CDefaultExpUser = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTEXPUSER"),
                    CDigiCertificate = ReaderHelper.GetString(mDbDataRecord, "CDIGICERTIFICATE"),
                    CDpa5Updation = ReaderHelper.GetString(mDbDataRecord, "CDPA5UPDATION"),
                    CEnableUpFrontInstCharges = ReaderHelper.GetString(mDbDataRecord, "CENABLEUPFRONTINSTCHARGES"),
                    CApplyLatePayInCharges = ReaderHelper.GetString(mDbDataRecord, "CAPPLYLATEPAYINCHARGES"),
                    CLatePayInTime = ReaderHelper.GetString(mDbDataRecord, "CLATEPAYINTIME"),
                    CIgnoreDefaultLdFirm = ReaderHelper.GetString(mDbDataRecord, "CIGNOREDEFAULTLDFIRM"),
                    CLdJvIndividual = ReaderHelper.GetString(mDbDataRecord, "CLDJVINDIVIDUAL"),
                    CAplConfPledgeChrg = ReaderHelper.GetString(mDbDataRecord, "CAPLCONFPLEDGECHG"),
                    CSetAiMandatory = ReaderHelper.GetString(mDbDataRecord, "CSETAIMANDATORY"),
                    CRtaIsinAddress = ReaderHelper.GetString(mDbDataRecord, "CRTAISINADDRESS"),
                    CRkConString = ReaderHelper.GetString(mDbDataRecord, "CRKCONSTRING"),
                    CLynuxox = ReaderHelper.GetString(mDbDataRecord, "CLYNUXOS"),
                    CIgnoreRecPAddSetting = ReaderHelper.GetString(mDbDataRecord, "CIGNORECPADDSETTING"),
                    CScanSignWithSetupAc = ReaderHelper.GetString(mDbDataRecord, "CSCANSIGNWITHSETUPAC"),
                    CPrintPhyShareTranNo = ReaderHelper.GetString(mDbDataRecord, "CPRINTPHYSHARETRANNO"),
                    CMonthlyAmcForNewAc = ReaderHelper.GetString(mDbDataRecord, "CMONTHLYAMCFORNEWAC"),
                    CShowPledgeeHolding = ReaderHelper.GetString(mDbDataRecord, "CSHOWPLEDGEEHOLDING"),
                    CUsingCcmSoftware = ReaderHelper.GetString(mDbDataRecord, "CUSINGCCMSOFTWARE"),
                    CCCMCDSLDataMerged = ReaderHelper.GetString(mDbDataRecord, "CCCMCDSLDATAMERGED"),
                    NInstInwardControlOn = ReaderHelper.GetInt32(mDbDataRecord, "NINSTINWARDCONTROLON"),
                    CPrintRunDate = ReaderHelper.GetString(mDbDataRecord, "CPRINTRUNDATE"),
                    CChargeInstLateFees = ReaderHelper.GetString(mDbDataRecord, "CCHARGEINSTLATEFEES"),
                    CChgPldgClosureToPledgee = ReaderHelper.GetString(mDbDataRecord, "CCHGPLCLOSURETOPLEDGEE"),
                    CEnableBSDABilling = ReaderHelper.GetString(mDbDataRecord, "CENABLEBSDABILLING"),
                    CExcludeClosedAc = ReaderHelper.GetString(mDbDataRecord, "CEXCLUDECLOSEDAC"),
                    CMultipleRemiSharing = ReaderHelper.GetString(mDbDataRecord, "CMultipleRemiSharing"),
                    CCHECKDEFAULTDPINLD = ReaderHelper.GetString(mDbDataRecord, "CCHECKDEFAULTDPINLD"),
                    CCLIENTEXCHACTIVEINLD = ReaderHelper.GetString(mDbDataRecord, "CCLIENTEXCHACTIVEINLD"),
                    NHTMLPASSWORD = ReaderHelper.GetInt32(mDbDataRecord, "NHTMLPASSWORD"),
                    CPRINTTRNNOINBILL = ReaderHelper.GetString(mDbDataRecord, "cprinttrnnoinbill"),
                    CPRINTOLDDOSFORMAT = ReaderHelper.GetString(mDbDataRecord, "cprintolddosformat"),
                    CCHARGEAMC = ReaderHelper.GetString(mDbDataRecord, "cchargeamc"),
                    CGETFACEVALUE = ReaderHelper.GetString(mDbDataRecord, "cgetfacevalue"),
                    CPOASetting = ReaderHelper.GetString(mDbDataRecord, "capplytoallholders"),
                    CGETLASTCLRATE = ReaderHelper.GetString(mDbDataRecord, "CGETLASTCLRATE"),
                    CBILLPOSTDATE = ReaderHelper.GetString(mDbDataRecord, "CBILLPOSTDATE"),
                    CMultipleDp = ReaderHelper.GetString(mDbDataRecord, "CMULTIPLEDP"),
                    CAPPLYBSDAAMCRATE = ReaderHelper.GetString(mDbDataRecord, "CAPPLYBSDAAMCRATE"),
                    CCREATEDEPOSITAC = ReaderHelper.GetString(mDbDataRecord, "CCREATEDEPOSITAC"),
                    CDISPLAYNILHOLDING = ReaderHelper.GetString(mDbDataRecord, "CDISPLAYNILHOLDING"),
                    CDISPLAYCRTRAN = ReaderHelper.GetString(mDbDataRecord, "CDISPLAYCRTRAN"),
                    CDISPLAYFRESHHOLDING = ReaderHelper.GetString(mDbDataRecord, "CDISPLAYFRESHHOLDING"),
                    CSPLITPOA = ReaderHelper.GetString(mDbDataRecord, "csplitpoaposting"),
                    CCOMBINEINVOICE = ReaderHelper.GetString(mDbDataRecord, "ccombineinvoice"),
                    NSERVICEACCCODE = ReaderHelper.GetInt64(mDbDataRecord, "nserviceaccode"),
                    CSHORTDESCRIPTION = ReaderHelper.GetString(mDbDataRecord, "cshortcdsldesc"),
                    CINCLUDEZEROINVOICE = ReaderHelper.GetString(mDbDataRecord, "CINCLUDEZEROINVOICE"),
                    NNETWORTHCHECKAMT = ReaderHelper.GetDouble(mDbDataRecord, "NNETWORTHCHECKAMT"),
                    NNETWORTHPERCENT = ReaderHelper.GetDouble(mDbDataRecord, "NNETWORTHPERCENT"),
                    CINVOICEPREFIX = ReaderHelper.GetString(mDbDataRecord, "CINVOICEPREFIX"),
                    IGNOREACPREFIX = ReaderHelper.GetString(mDbDataRecord, "CIGNOREACPREFIX"),
                    INCLUDEALLDPEXP = ReaderHelper.GetString(mDbDataRecord, "CINCLUDEALLDPINEXP"),
                    CHKLDACCSTATUS = ReaderHelper.GetString(mDbDataRecord, "cchkldacstatus"),
                    COLDEXCELFORMAT = ReaderHelper.GetString(mDbDataRecord, "COLDEXCELFORMAT"),
                    CCRAUTOVOUCHERSEIES = ReaderHelper.GetString(mDbDataRecord, "CCRAUTOVOUCHERSERIES"),
                    CTRFCRBALONLYCLOSEDAC = ReaderHelper.GetString(mDbDataRecord, "CTRFCRBALONLYCLOSEDAC"),
                    CPOSTGSTINLDSEPERATEAC = ReaderHelper.GetString(mDbDataRecord, "CPOSTGSTINLDSEPERATEAC"),
                    CDISPAMCDESCINBILLFIRSTPG = ReaderHelper.GetString(mDbDataRecord, "CDISPAMCDESCINBILLFIRSTPG"),
                    CSUMSPECIFICCHGS = ReaderHelper.GetString(mDbDataRecord, "csumspecificchgs"),
                    CIGNOREBILLPOSTCHGS = ReaderHelper.GetString(mDbDataRecord, "cignorebillpostchgs"),
                    CCHECKPOORDEMATISIN = ReaderHelper.GetString(mDbDataRecord, "ccheckpoordematisin"),
                    CIGNOREZEROCLRATE = ReaderHelper.GetString(mDbDataRecord, "cignorezeroclrate"),
                    CIGNOREMULTIPLEPOA = ReaderHelper.GetString(mDbDataRecord, "cignoremultiplepoa"),
                    CHKBranchServiceState = ReaderHelper.GetString(mDbDataRecord, "cchkbranchservicestate"),
                    ChkSMTPEmailForIndividual = ReaderHelper.GetString(mDbDataRecord, "cusesmtpforindemail"),
                    CGETFACEVALUEFORBILLING = ReaderHelper.GetString(mDbDataRecord, "CGETFACEVALUEFORBILLING"),
                    CFTPEXPBOPATH = ReaderHelper.GetString(mDbDataRecord, "CFTPEXPBOPATH"),
                    CFTPEXPINSTPATH = ReaderHelper.GetString(mDbDataRecord, "CFTPEXPINSTPATH"),
                    CFTPBORESPPATH = ReaderHelper.GetString(mDbDataRecord, "CFTPBORESPPATH"),
                    CFTPINSTRESPPATH = ReaderHelper.GetString(mDbDataRecord, "CFTPINSTRESPPATH"),
                    CALLOWMULTIPLEADDCHGS = ReaderHelper.GetString(mDbDataRecord, "callowmultipleaddchgs"),
                    CCARRYPMTDETAILSININST = ReaderHelper.GetString(mDbDataRecord, "ccarrypmtdetailsininst"),
                    CAPPLYAMCONHOLDINGVALSLAB = ReaderHelper.GetString(mDbDataRecord, "CAPPLYAMCONHOLDINGVALSLAB"),
                    CDEPOSITORYACGROUPCODE = ReaderHelper.GetString(mDbDataRecord, "CDEPOSITORYACGROUPCODE"),
                    CDEPOSITORYSUBGROUPCODE = ReaderHelper.GetString(mDbDataRecord, "CDEPOSITORYSUBGROUPCODE"),
                    CBOIDSUBGROUPCODE = ReaderHelper.GetString(mDbDataRecord, "CBOIDSUBGROUPCODE"),
                    CAPPLYAMCPERIODINDESC = ReaderHelper.GetString(mDbDataRecord, "CAPPLYAMCPERIODINDESC"),
                    ChkBranchChangeEntriesPrint = ReaderHelper.GetString(mDbDataRecord, "cexclbrchgentinprint"),
                    ChkImportHoldingUsingDPM4 = ReaderHelper.GetString(mDbDataRecord, "cimpholdingusingdpm4"),
                    ChkUpdateHoldingInAldeRia = ReaderHelper.GetString(mDbDataRecord, "cupdateholdinginld"),
                    ChkIgnoreHolidaysDefault = ReaderHelper.GetString(mDbDataRecord, "cIgnoreHolidys"),
                    ChkIgnoreInactive = ReaderHelper.GetString(mDbDataRecord, "cIgnoreInactive"),
                    ChkUIgnoreNonPOA = ReaderHelper.GetString(mDbDataRecord, "cIgnoreNonPOA"),
                    CNotStartWith = ReaderHelper.GetString(mDbDataRecord, "ccustomparameter1"),
                    NMTFPledgeMarginCharges = ReaderHelper.GetInt64(mDbDataRecord, "ncustomparametre2"),
                    CSPLITCOURIERCHARGES = ReaderHelper.GetString(mDbDataRecord, "CSPLITCOURIERCHARGES"),
                    CAPPLYEPBLOCKCHGS = ReaderHelper.GetString(mDbDataRecord, "CAPPLYEPBLOCKCHGS"),
                    CDISLETTERPOSTRESPONSE = ReaderHelper.GetString(mDbDataRecord, "CDISLETTERPOSTRESPONSE"),
                    NINCOMEMULTIPLIER = ReaderHelper.GetInt32(mDbDataRecord, "NINCOMEMULTIPLIER"),
                    ChkImportDP57DPM4ondaily = ReaderHelper.GetString(mDbDataRecord, "CCHECKDP57DPM4IMPDAILY"),
                    CPRINTFEESCODEINHOLDING = ReaderHelper.GetString(mDbDataRecord, "CPRINTFEESCODEINHOLDING"),
                    CIGNOREHIGHVALUEREVERIFY = ReaderHelper.GetString(mDbDataRecord, "CIGNOREHIGHVALUEREVERIFY"),
                    CIGNOREDORMANTREVERIFY = ReaderHelper.GetString(mDbDataRecord, "CIGNOREDORMANTREVERIFY"),
                    CDORMANTRECHECKER = ReaderHelper.GetString(mDbDataRecord, "CDORMANTCHECKER"),
                    CRECHECKER = ReaderHelper.GetString(mDbDataRecord, "CRECHECKER"),
                    NACCOUNTCLOSEDINDAYS = ReaderHelper.GetInt32(mDbDataRecord, "NACCOUNTCLOSEDINDAYS"),
                    NSUBSTANTIALPERCENT = ReaderHelper.GetDouble(mDbDataRecord, "NSUBSTANTIALPERCENT"),
                    CINCOMEFLAGINLDJV = ReaderHelper.GetString(mDbDataRecord, "CINCOMEFLAGINLDJV"),
                    CBOMODIFYAUTOREINITBATCH = ReaderHelper.GetString(mDbDataRecord, "CBOMODIFYAUTOREINITBATCH"),
                    NMOREORLESSPERCENT = ReaderHelper.GetDouble(mDbDataRecord, "NMOREORLESSPERCENT"),
                    CGETFACEVALUEFORUI = ReaderHelper.GetString(mDbDataRecord, "CGETFACEVALUEFORUI"),
                    CALLOWCBJVENTRYINCLAC = ReaderHelper.GetString(mDbDataRecord, "CALLOWCBJVENTRYINCLAC"),
                    CBLOCKDEMATENTFORFRZAC = ReaderHelper.GetString(mDbDataRecord, "CBLOCKDEMATENTFORFRZAC"),
                    CBLOCKREMATENTFORFRZAC = ReaderHelper.GetString(mDbDataRecord, "CBLOCKREMATENTFORFRZAC"),
                    CBLOCKDESTATENTFORFRZAC = ReaderHelper.GetString(mDbDataRecord, "CBLOCKDESTATENTFORFRZAC"),
                    CBLOCKRESTATENTFORFRZAC = ReaderHelper.GetString(mDbDataRecord, "CBLOCKRESTATENTFORFRZAC"),
                    CAPPCHGFORMULTIPLEFEESCODE = ReaderHelper.GetString(mDbDataRecord, "CAPPCHGFORMULTIPLEFEESCODE"),
                    CDEFAULTEXCHID = ReaderHelper.GetString(mDbDataRecord, "CDEFAULTEXCHID"),
                    CAUTOSERIALNOFORDEMAT = ReaderHelper.GetString(mDbDataRecord, "CAUTOSERIALNOFORDEMAT"),
                    CAUTOSERIALNOFORREMAT = ReaderHelper.GetString(mDbDataRecord, "CAUTOSERIALNOFORREMAT"),
                    CAUTOSERIALNOFORDESTAT = ReaderHelper.GetString(mDbDataRecord, "CAUTOSERIALNOFORDESTAT"),
                    CAUTOSERIALNOFORRESTAT = ReaderHelper.GetString(mDbDataRecord, "CAUTOSERIALNOFORRESTAT"),
                    CAUTOSERIALNOFORPLEDGE = ReaderHelper.GetString(mDbDataRecord, "CAUTOSERIALNOFORPLEDGE"),
                    CHELPWITHDETAILS = ReaderHelper.GetString(mDbDataRecord, "CHELPWITHDETAILS"),
                };
            });
        }

        /// <summary>
        /// Returns null, not an empty list, when the result set has no rows. Otherwise it returns
        /// one cisaSC per row holding only ccisaaccountcode.
        /// </summary>
        private static IList<cisaSC> GetCISAList(DbDataReader vDbDataReader)
        {
            IList<cisaSC> mClientCdslList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // Cast enumerates the reader's current result set as DbDataRecord items. ToList forces
            // the enumeration right away, which matters because the caller calls NextResult next:
            // a lazy sequence would read from the following result set instead.
            mClientCdslList = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                return new cisaSC
                {
                    ccisaaccountcode = ReaderHelper.GetString(dr, "ccisaaccountcode")
                };
            }).ToList();
            return mClientCdslList;
        }

        /// <summary>
        /// Returns null when there are no rows. The cexchangecode property is filled from the
        /// cexchangeid column, while the client and exchange names come from matching upper-case
        /// columns.
        /// </summary>
        private static IList<CmidSC> GetExchMidList(DbDataReader vDbDataReader)
        {
            IList<CmidSC> mListSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                // Each record becomes one CmidSC carrying the MID, early pay-in value, exchange id
                // and the two names.
                return new CmidSC
                {
                    ccmid = ReaderHelper.GetString(dr, "ccmid"),
                    cearlypayinboid = ReaderHelper.GetString(dr, "cearlypayinboid"),
                    cexchangecode = ReaderHelper.GetString(dr, "cexchangeid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CEXCHANGENAME = ReaderHelper.GetString(dr, "CEXCHANGENAME")
                };
            }).ToList();
            return mListSC;
        }

        /// <summary>
        /// Returns null when there are no rows. Unlike the other exchange mappers, this one reads
        /// cexchangecode directly from a column of that name.
        /// </summary>
        private static IList<SettPocketSC> GetCmAcDetails(DbDataReader vDbDataReader)
        {
            IList<SettPocketSC> mListSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                // Builds one SettPocketSC per row, including each row's own
                // coptforsettlementpocket value.
                return new SettPocketSC
                {
                    ccmboid = ReaderHelper.GetString(dr, "ccmboid"),
                    coptforsettlementpocket = ReaderHelper.GetString(dr, "coptforsettlementpocket"),
                    cexchangecode = ReaderHelper.GetString(dr, "cexchangecode"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                };
            }).ToList();
            return mListSC;
        }

        /// <summary>
        /// Shared by both public methods. It returns null for an empty result set, otherwise a list
        /// of firm name and user firm code pairs.
        /// </summary>
        private static IList<FirmSC> GetFirmList(DbDataReader vDbDataReader)
        {
            IList<FirmSC> mListSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            // ToList makes the list complete before the reader is advanced or the callback ends.
            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                return new FirmSC
                {
                    cfirmname = ReaderHelper.GetString(dr, "cfirmname"),
                    cuserfirmcode = ReaderHelper.GetString(dr, "cuserfirmcode")
                };
            }).ToList();
            return mListSC;
        }

        /// <summary>
        /// Returns null when there are no rows. Each row maps the exchange short code and last
        /// settlement as strings, and the exchange id into cexchangecode.
        /// </summary>
        private static IList<LastSettlementSC> GetLastSettlement(DbDataReader vDbDataReader)
        {
            IList<LastSettlementSC> mListSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                return new LastSettlementSC
                {
                    cexchshortcode = ReaderHelper.GetString(dr, "cexchshortcode"),
                    clastsettlement = ReaderHelper.GetString(dr, "clastsettlement"),
                    cexchangecode = ReaderHelper.GetString(dr, "cexchangeid")
                };
            }).ToList();
            return mListSC;
        }

        /// <summary>
        /// Returns null when there are no rows. Each ExchSC gets the exchange id as cexchangecode
        /// and the short code as Exch.
        /// </summary>
        private static IList<ExchSC> GetExchList(DbDataReader vDbDataReader)
        {
            IList<ExchSC> mListSC = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mListSC = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                return new ExchSC
                {
                    cexchangecode = ReaderHelper.GetString(dr, "cexchangeid"),
                    Exch = ReaderHelper.GetString(dr, "cexchshortcode")
                };
            }).ToList();
            return mListSC;
        }

        /// <summary>
        /// Returns null when there are no rows, otherwise one MTFBoidSC per row with the client
        /// code and an active flag.
        /// </summary>
        private static IList<MTFBoidSC> GetMTFBoidSCList(DbDataReader vDbDataReader)
        {
            IList<MTFBoidSC> mClientCdslList = null;
            if (vDbDataReader.HasRows == false)
                return null;
            mClientCdslList = vDbDataReader.Cast<DbDataRecord>().Select(delegate (DbDataRecord dr)
            {
                return new MTFBoidSC
                {
                    cmtfclientcode = ReaderHelper.GetString(dr, "cmtfclientcode"),
                    cactive = ReaderHelper.GetString(dr, "cactive") == "N" ? false : true
                };
            }).ToList();
            return mClientCdslList;
        }
    }
}
