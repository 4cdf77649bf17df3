/*
 * Saves a firm's company parameter settings after converting four uploaded files, and loads those
 * settings along with related lookup lists. Saving runs the four file entries through
 * UploadFileBLL.GenerateCSVFile and hands the results, the settings object and the action code to
 * CompanyParametersDAL. Loading passes a reader callback to the DAL that walks eight result sets
 * in a fixed order. Each set is mapped into a list and added to one ListContainer, which
 * BLLCompressor.Serialize turns into the ServiceResponse. The mapping delegates are static and
 * built once, so all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Model;

using System.Data;
using DAL.DALBase;
using Model.Admin;
using System.Data.Common;
using Model.Authentication;
using DAL.Admin;

namespace BLL.Admin
{
    /// <summary>
    /// Every public method creates a fresh CompanyParametersDAL with the current user, so an
    /// instance holds no state between calls apart from that user.
    /// </summary>
    public sealed class CompanyParametersBLL
    {      

        #region Properties

        /// <summary>
        /// Set once by the constructor and passed to every CompanyParametersDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the user as given; a null user is not checked here and reaches the DAL as is.
        /// </summary>
        public CompanyParametersBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// The four files are converted before the DAL is called, so an exception from any
        /// conversion stops the save before anything is written. The string returned by the DAL is
        /// passed back unchanged.
        /// </summary>
        public string SetCompParameters(CompanyParametersSC vCompPara,string vUact,List<string> vFiles)
        {
           
            string lResult = string.Empty;
            CompanyParametersDAL lCompPara = new CompanyParametersDAL(CurrUserObj);

           // vFiles needs at least four entries, or indexing inside WriteFile throws
           // ArgumentOutOfRangeException; entries after the fourth are ignored.
           List<string> lFiles = WriteFile(ref vCompPara,vFiles);
            lResult = lCompPara.SetCompanyParameters(vCompPara,vUact, lFiles);
          
            return lResult;
        }

        /// <summary>
        /// Builds the four-element list the DAL receives, keeping input positions: results[0] comes
        /// from vFiles[0] and so on to results[3].
        /// </summary>
        private List<string> WriteFile(ref CompanyParametersSC vCompPara,List<string> vFiles)
        {
            // The conversions run in order from index 0 to 3. If vFiles[2] fails, the first two
            // conversions have already run and the exception goes up to SetCompParameters.
            List<string> results = new List<string>() { UploadFileBLL.GenerateCSVFile(vFiles[0]), UploadFileBLL.GenerateCSVFile(vFiles[1]), UploadFileBLL.GenerateCSVFile(vFiles[2]), UploadFileBLL.GenerateCSVFile(vFiles[3]) };

            return results;
        }
        /// <summary>
        /// Loads everything the parameter screen needs for one firm in a single DAL round trip. The
        /// container holds eight entries in a fixed order, and a client reading it relies on those
        /// positions.
        /// </summary>
        public ServiceResponse GetCompanyParameters(int vFirmnumber)
        {
            ServiceResponse results = null;
            CompanyParametersDAL obj = null;
            ListContainer mListContainer = new ListContainer();
            obj = new CompanyParametersDAL(CurrUserObj);
            // Each mapper reads only the current result set, and NextResult moves to the next. The
            // eight calls must follow the order in which the query returns its sets. If one set is
            // added, removed or moved, every later mapper reads the wrong columns.
            obj.GetCompanyParameters(vFirmnumber, vReader =>
            {
                // Position 0 holds the single parameters object. The later positions hold CISA
                // accounts, exchange member IDs, settlement pockets, firms, last settlements,
                // billing descriptions and exchanges, in that order.
                mListContainer.Add(GetParamList(vReader));
                vReader.NextResult();
                mListContainer.Add(GetCISAList(vReader));
                vReader.NextResult();
                mListContainer.Add(GetExchMidList(vReader));
                vReader.NextResult();
                mListContainer.Add(GetCmAcDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(GetFirmList(vReader));
                vReader.NextResult();
                mListContainer.Add(GetLastSettlement(vReader));
                vReader.NextResult();
                // Position 6 uses the column cbillingdescription for both arguments, so the
                // displayed text and the value of each entry are the same string.
                mListContainer.Add(BLLHelper.FillComboBoxSource(vReader, "cbillingdescription", "cbillingdescription", false));
                vReader.NextResult();
                mListContainer.Add(GetExchList(vReader));
            });

            // The container is passed by ref to the serializer, and the response it returns goes
            // back to the caller.
            results = BLLCompressor.Serialize(ref mListContainer);
            return results;
        }
        /// <summary>
        /// Returns a container with a single entry at position 0, filled by the private static
        /// GetFirmList overload. That overload is also used at position 4 of GetCompanyParameters,
        /// so both queries must supply the same firm columns.
        /// </summary>
        public ServiceResponse GetFirmList()
        {
            ServiceResponse results = null;
            CompanyParametersDAL obj = null;
            ListContainer mListContainer = new ListContainer();
            obj = new CompanyParametersDAL(CurrUserObj);
            obj.GetFirmList(vReader =>
            {
                mListContainer.Add(GetFirmList(vReader));
            });
            results = BLLCompressor.Serialize(ref mListContainer);
            return results;
        }
        

        #region Reader

        /// <summary>
        /// Built on the first GetParamList call and reused afterwards by every instance. The lambda
        /// captures nothing, so if two threads race to assign it, both get an equivalent delegate.
        /// </summary>
        private static Func<DbDataRecord, CompanyParametersSC> cParameter = null;
        private static CompanyParametersSC GetParamList(DbDataReader vDbDataReader)
        {
            String[] lColNames = ReaderHelper.GetColumnNames(vDbDataReader);

            // Several properties read columns with other names, for example CPOASetting from
            // capplytoallholders, CSPLITPOA from csplitpoaposting, CSHORTDESCRIPTION from
            // cshortcdsldesc and CHKLDACCSTATUS from cchkldacstatus. Renaming a property or a
            // column therefore needs a check on this map. Most values are read as strings, while
            // nserviceaccode uses GetInt64 and the two net-worth values use GetDouble, so the
            // query's column types must match these getters.
            return ReaderHelper.Single(vDbDataReader, cParameter ?? (cParameter = (dr) => new CompanyParametersSC()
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
                CDefaultExpUser = ReaderHelper.GetString(dr, "CDEFAULTEXPUSER"),  
                CDigiCertificate = ReaderHelper.GetString(dr, "CDIGICERTIFICATE"),
                CDpa5Updation = ReaderHelper.GetString(dr, "CDPA5UPDATION"),
                CEnableUpFrontInstCharges = ReaderHelper.GetString(dr,"CENABLEUPFRONTINSTCHARGES"),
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
                CScanSignWithSetupAc = ReaderHelper.GetString(dr,"CSCANSIGNWITHSETUPAC"),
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
                CCHECKDEFAULTDPINLD = ReaderHelper.GetString(dr, "CCHECKDEFAULTDPINLD"),
                CCLIENTEXCHACTIVEINLD = ReaderHelper.GetString(dr, "CCLIENTEXCHACTIVEINLD"),
                NHTMLPASSWORD = ReaderHelper.GetInt32(dr, "NHTMLPASSWORD"),
                CPRINTTRNNOINBILL = ReaderHelper.GetString(dr, "cprinttrnnoinbill"),
                CPRINTOLDDOSFORMAT = ReaderHelper.GetString(dr, "cprintolddosformat"),
                CCHARGEAMC = ReaderHelper.GetString(dr, "cchargeamc"),
                CGETFACEVALUE = ReaderHelper.GetString(dr, "cgetfacevalue"),
                CPOASetting = ReaderHelper.GetString(dr, "capplytoallholders"),
                CGETLASTCLRATE = ReaderHelper.GetString(dr, "CGETLASTCLRATE"),
                CBILLPOSTDATE = ReaderHelper.GetString(dr, "CBILLPOSTDATE"),
                CMultipleDp = ReaderHelper.GetString(dr, "CMULTIPLEDP"),
                CAPPLYBSDAAMCRATE = ReaderHelper.GetString(dr, "CAPPLYBSDAAMCRATE"),
                CCREATEDEPOSITAC = ReaderHelper.GetString(dr, "CCREATEDEPOSITAC"),
                CDISPLAYNILHOLDING = ReaderHelper.GetString(dr, "CDISPLAYNILHOLDING"),
                CDISPLAYCRTRAN = ReaderHelper.GetString(dr, "CDISPLAYCRTRAN"),
                CDISPLAYFRESHHOLDING = ReaderHelper.GetString(dr, "CDISPLAYFRESHHOLDING"),
                CSPLITPOA = ReaderHelper.GetString(dr, "csplitpoaposting"),
                CCOMBINEINVOICE = ReaderHelper.GetString(dr, "ccombineinvoice"),
                NSERVICEACCCODE = ReaderHelper.GetInt64(dr, "nserviceaccode"),
                CSHORTDESCRIPTION = ReaderHelper.GetString(dr, "cshortcdsldesc"),
                CINCLUDEZEROINVOICE = ReaderHelper.GetString(dr, "CINCLUDEZEROINVOICE"),
                NNETWORTHCHECKAMT = ReaderHelper.GetDouble(dr, "NNETWORTHCHECKAMT"),
                NNETWORTHPERCENT = ReaderHelper.GetDouble(dr, "NNETWORTHPERCENT"),
                CINVOICEPREFIX = ReaderHelper.GetString(dr, "CINVOICEPREFIX"),
                IGNOREACPREFIX = ReaderHelper.GetString(dr, "CIGNOREACPREFIX"),
                INCLUDEALLDPEXP = ReaderHelper.GetString(dr, "CINCLUDEALLDPINEXP"),
                CHKLDACCSTATUS = ReaderHelper.GetString(dr, "cchkldacstatus"),
                COLDEXCELFORMAT = ReaderHelper.GetString(dr, "COLDEXCELFORMAT"),
                
                CCRAUTOVOUCHERSEIES = ReaderHelper.GetString(dr, "CCRAUTOVOUCHERSERIES"),
                CTRFCRBALONLYCLOSEDAC = ReaderHelper.GetString(dr,"CTRFCRBALONLYCLOSEDAC"),
                CPOSTGSTINLDSEPERATEAC = ReaderHelper.GetString(dr,"CPOSTGSTINLDSEPERATEAC"),
                CDISPAMCDESCINBILLFIRSTPG = ReaderHelper.GetString(dr,"CDISPAMCDESCINBILLFIRSTPG"),
                CSUMSPECIFICCHGS = ReaderHelper.GetString(dr,"csumspecificchgs"),
                CIGNOREBILLPOSTCHGS = ReaderHelper.GetString(dr,"cignorebillpostchgs"),
                CCHECKPOORDEMATISIN = ReaderHelper.GetString(dr,"ccheckpoordematisin"),
                CIGNOREZEROCLRATE = ReaderHelper.GetString(dr,"cignorezeroclrate"),
                CIGNOREMULTIPLEPOA = ReaderHelper.GetString(dr,"cignoremultiplepoa"),
                CHKBranchServiceState = ReaderHelper.GetString(dr, "cchkbranchservicestate"),
                ChkSMTPEmailForIndividual=ReaderHelper.GetString(dr,"cusesmtpforindemail"),
                CGETFACEVALUEFORBILLING = ReaderHelper.GetString(dr,"CGETFACEVALUEFORBILLING"),
                  CFTPEXPBOPATH = ReaderHelper.GetString(dr,"CFTPEXPBOPATH"),
                CFTPEXPINSTPATH = ReaderHelper.GetString(dr,"CFTPEXPINSTPATH"),
                CFTPBORESPPATH = ReaderHelper.GetString(dr,"CFTPBORESPPATH"),
                CFTPINSTRESPPATH =ReaderHelper.GetString(dr,"CFTPINSTRESPPATH"),
                CALLOWMULTIPLEADDCHGS = ReaderHelper.GetString(dr,"callowmultipleaddchgs"),
                CCARRYPMTDETAILSININST = ReaderHelper.GetString(dr, "ccarrypmtdetailsininst"),
                CAPPLYAMCONHOLDINGVALSLAB = ReaderHelper.GetString(dr, "CAPPLYAMCONHOLDINGVALSLAB"),
                CDEPOSITORYACGROUPCODE = ReaderHelper.GetString(dr, "CDEPOSITORYACGROUPCODE"),
                CDEPOSITORYSUBGROUPCODE= ReaderHelper.GetString(dr, "CDEPOSITORYSUBGROUPCODE"),
                CBOIDSUBGROUPCODE= ReaderHelper.GetString(dr, "CBOIDSUBGROUPCODE"),
                CAPPLYAMCPERIODINDESC= ReaderHelper.GetString(dr, "CAPPLYAMCPERIODINDESC")

    
            }));
        }

        /// <summary>
        /// Cached in the same lazy, shared way as cParameter.
        /// </summary>
        private static Func<DbDataRecord, cisaSC> cISA = null;
        /// <summary>
        /// When the set has no rows this returns null, not an empty list, so position 1 of the
        /// container can be null. The same holds for the other list mappers below.
        /// </summary>
        private static List<cisaSC> GetCISAList(DbDataReader vDbDataReader)
        {            
            List<cisaSC> mCisaList = null;
            if (!vDbDataReader.HasRows) return null;
            // Casting the reader yields one DbDataRecord for each row of the current result set.
            // ToList reads all rows right away, which must happen before the caller runs
            // NextResult; a lazy query would read the next set instead.
            mCisaList = vDbDataReader.Cast<DbDataRecord>().Select(cISA ?? (cISA = dr => new cisaSC()
            {
                ccisaaccountcode = ReaderHelper.GetString(dr, "ccisaaccountcode")
            })).ToList();
            return mCisaList;
        }
        
        /// <summary>
        /// Cached in the same lazy, shared way as cParameter.
        /// </summary>
        private static Func<DbDataRecord, CmidSC> cExchMidList = null;
        /// <summary>
        /// nexchangecode is read from the column nexchangeid here, while GetCmAcDetails reads the
        /// column nexchangecode. Each query must keep its own column name.
        /// </summary>
        private static List<CmidSC> GetExchMidList(DbDataReader vDbDataReader)
        {
            List<CmidSC> mmcmidList = null;
            if (!vDbDataReader.HasRows) return null;
            mmcmidList = vDbDataReader.Cast<DbDataRecord>().Select(cExchMidList ?? (cExchMidList = dr => new CmidSC()
                                   {
                                       ccmid = ReaderHelper.GetString(dr, "ccmid"),
                                       cearlypayinboid = ReaderHelper.GetString(dr, "cearlypayinboid"),
                                       nexchangecode = ReaderHelper.GetInt32(dr, "nexchangeid"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CEXCHANGENAME = ReaderHelper.GetString(dr, "CEXCHANGENAME"),
                                       
                                   })).ToList();
            return mmcmidList;
        }

        /// <summary>
        /// Cached in the same lazy, shared way as cParameter.
        /// </summary>
        private static Func<DbDataRecord, SettPocketSC> cCmAcDetails = null;
        /// <summary>
        /// Maps the fourth result set into SettPocketSC rows. Each row holds an account ID, its
        /// settlement-pocket option flag, an exchange code and a client name.
        /// </summary>
        private static List<SettPocketSC> GetCmAcDetails(DbDataReader vDbDataReader)
        {
            List<SettPocketSC> mSettPocket = null;
            if (!vDbDataReader.HasRows) return null;
            mSettPocket = vDbDataReader.Cast<DbDataRecord>().Select(cCmAcDetails ?? (cCmAcDetails = dr => new SettPocketSC()
            {
                ccmboid = ReaderHelper.GetString(dr, "ccmboid"),
                coptforsettlementpocket = ReaderHelper.GetString(dr, "coptforsettlementpocket"),
                nexchangecode = ReaderHelper.GetInt32(dr, "nexchangecode"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
            })).ToList();
            return mSettPocket;
        }

        /// <summary>
        /// Cached once and used by both public loading methods.
        /// </summary>
        private static Func<DbDataRecord, FirmSC> cFirmList = null;
        /// <summary>
        /// Needs the columns cfirmname and cuserfirmcode in every result set it is handed. A firm
        /// query with no rows gives null at its position.
        /// </summary>
        private static List<FirmSC> GetFirmList(DbDataReader vDbDataReader)
        {
            List<FirmSC> mmFirmList = null;
            if (!vDbDataReader.HasRows) return null;
            mmFirmList = vDbDataReader.Cast<DbDataRecord>().Select(cFirmList ?? (cFirmList = dr => new FirmSC()
            {
               cfirmname = ReaderHelper.GetString(dr, "cfirmname"),
               cuserfirmcode=ReaderHelper.GetString(dr, "cuserfirmcode")
                   
            })).ToList();
            return mmFirmList;
        }

        /// <summary>
        /// Cached in the same lazy, shared way as cParameter.
        /// </summary>
        private static Func<DbDataRecord, LastSettlementSC> cLastSettlement = null;
        /// <summary>
        /// Maps the sixth result set, pairing an exchange short code and ID with the last
        /// settlement value, which is kept as a string.
        /// </summary>
        private static List<LastSettlementSC> GetLastSettlement(DbDataReader vDbDataReader)
        {
            List<LastSettlementSC> mLastSettlement = null;
            if (!vDbDataReader.HasRows) return null;
            mLastSettlement = vDbDataReader.Cast<DbDataRecord>().Select(cLastSettlement ?? (cLastSettlement = dr => new LastSettlementSC()
            {
                cexchshortcode = ReaderHelper.GetString(dr, "cexchshortcode"),
                clastsettlement = ReaderHelper.GetString(dr, "clastsettlement"),
                 
                nexchangecode=ReaderHelper.GetInt32(dr, "nexchangeid"),

            })).ToList();
            return mLastSettlement;
        }
        /// <summary>
        /// Cached in the same lazy, shared way as cParameter.
        /// </summary>
        private static Func<DbDataRecord, ExchSC> cExchList = null;
        /// <summary>
        /// Reads the eighth and last result set, so no NextResult call follows it. Exch holds the
        /// cexchshortcode value and nexchangecode comes from nexchangeid.
        /// </summary>
        private static List<ExchSC> GetExchList(DbDataReader vDbDataReader)
        {
            List<ExchSC> mExchList = null;
            if (!vDbDataReader.HasRows) return null;
            mExchList = vDbDataReader.Cast<DbDataRecord>().Select(cExchList ?? (cExchList= dr => new ExchSC()
            {
                nexchangecode = ReaderHelper.GetInt32(dr, "nexchangeid"),
                Exch= ReaderHelper.GetString(dr, "cexchshortcode")
 
            })).ToList();
            return mExchList;
        }
        #endregion Reader
    }
}
