/*
 * Collects, as public string constants of one class, the fully qualified names of the stored
 * procedures the data layer calls, so code refers to a member such as Spr.GetCompanyMaster rather
 * than spelling the procedure name where the command is built. The class has no fields with state,
 * no constructor logic and no methods; each member is a compile-time constant whose text is all
 * that matters at run time. Names come in two shapes, schema.package.procedure and
 * schema.procedure, and most regions pair a Get member with a Save member that often names a
 * procedure in another package. Several members hold exactly the same text, so they are aliases
 * for one procedure rather than separate ones.
 */
namespace DAL
{
    /// <summary>
    /// Because the members are const rather than static readonly, every assembly that references
    /// one embeds the string when it is built; editing a value here reaches callers in other
    /// assemblies only after they are rebuilt as well. The class is not static, so it can be
    /// instantiated, but an instance carries nothing, since const members belong to the type.
    /// </summary>
    public class Spr
    {

        #region Click Event for Change Fee Desription

        /// <summary>
        /// Three dot-separated parts name an owner schema, a package inside it and a procedure
        /// inside that package: here dpcdsl, pk_executequeryutils and sp_getnewchargedescription.
        /// Nothing in this class splits or checks the parts, so a mistyped segment shows up only
        /// when the database is asked to run the name.
        /// </summary>
        public const string GetChangeFeesDescriptionDetails = "dpcdsl.pk_executequeryutils.sp_getnewchargedescription";
        /// <summary>
        /// The save procedure sits in the same package as the read above it. That is not the usual
        /// shape in this class: most Save members further down name a standalone procedure with
        /// only two parts, schema and procedure.
        /// </summary>
        public const string SaveChangeFeesDescriptionDetails = "dpcdsl.pk_executequeryutils.sp_chargenew";

        #endregion

        #region Click Event for Create Financial Flag

        /// <summary>
        /// Reads for the flag regions come from pk_executequeryaddonutils, the package that also
        /// serves the read members of most early utility regions in this class.
        /// </summary>
        public const string GetFinancialFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getfinancialflag";
        /// <summary>
        /// Setting and removing the flag are two separate two-part procedures. Each action has its
        /// own member, so renaming one procedure in the database means editing only the member for
        /// that action.
        /// </summary>
        public const string SaveSetFinancialFlagDetails = "dpcdsl.sp_fintransferupdate";
        public const string SaveRemoveFinancialFlagDetails = "dpcdsl.sp_fintransferremove";

        #endregion

        #region Click Event for Set InternetClientFlag Flag

        /// <summary>
        /// Same read, set and remove triplet as the financial flag, one member per action. The read
        /// procedure name ends in inettrflag, not internetclientflag, so it cannot be guessed from
        /// the save names.
        /// </summary>
        public const string GetInternetClientFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getinettrflag";
        public const string SaveInternetClientFlagDetails = "dpcdsl.sp_setinternetclientflag";
        public const string SaveRemoveInternetClientFlagDetails = "dpcdsl.sp_removeinternetclientflag";

        #endregion

        #region Click Event for Set Digital Flag Flag

        /// <summary>
        /// The save and remove procedures here end in status, while the read ends in flag. The
        /// names within one triplet do not follow a single pattern, so each one has to be taken as
        /// written.
        /// </summary>
        public const string GetDigitalFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getdigitalflag";
        public const string SaveDigitalFlagDetails = "dpcdsl.sp_setdigitalstatus";
        public const string SaveRemoveDigitalFlagDetails = "dpcdsl.sp_removedigitalstatus";

        #endregion

        #region Click Event for Set GST Flag Flag
        /// <summary>
        /// Follows the digital triplet's naming exactly: sp_getgstflag reads, sp_setgststatus sets
        /// and sp_removegststatus removes, with the two writes standalone under the schema.
        /// </summary>
        public const string GetGSTFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getgstflag";
        public const string SaveGSTFlagDetails = "dpcdsl.sp_setgststatus";
        public const string SaveRemoveGSTFlagDetails = "dpcdsl.sp_removegststatus";

        #endregion

        #region Click Event for Instruction Delete Flag

        /// <summary>
        /// A delete has its own read member and a single write member; the region has no member for
        /// undoing the delete.
        /// </summary>
        public const string GetInstructionDeleteDetails = "dpcdsl.pk_executequeryaddonutils.sp_getinstdelete";
        public const string SaveInstructionDeleteDetails = "dpcdsl.sp_instdelete";

        #endregion

        #region Click Event for Import JV

        /// <summary>
        /// The series combo is read through sp_getbulkimport, the same package and name family as
        /// the delete read sp_getdelbulkimport in the region below.
        /// </summary>
        public const string GetJVSeriesCombo = "dpcdsl.pk_executequeryaddonutils.sp_getbulkimport";
        /// <summary>
        /// The journal voucher imports live in pk_cashbankjournal, the package that also holds the
        /// journal, cash-bank, narration and invoice procedures further down.
        /// </summary>
        public const string ImportJVFile = "dpcdsl.pk_cashbankjournal.sp_bulkjvimport";
        /// <summary>
        /// Single and bulk journal imports are separate procedures, sp_bulkjvsingleimport and
        /// sp_bulkjvimport, in the same package.
        /// </summary>
        public const string ImportSingleJVFile = "dpcdsl.pk_cashbankjournal.sp_bulkjvsingleimport";
        /// <summary>
        /// Holds exactly the same text as ImportCashBankExcel in the Import region, so the two
        /// members are aliases; editing one leaves the other pointing at the old name.
        /// </summary>
        public const string ImportCashBankFile = "dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport";

        #endregion

        #region Click Event for re-set signature based on POA

        /// <summary>
        /// Read through the addon utility package; the save below is a standalone procedure.
        /// </summary>
        public const string GetResetSignatureDetails = "dpcdsl.pk_executequeryaddonutils.sp_getresetsignature";
        /// <summary>
        /// Written in upper case, unlike most names here. C# string equality is ordinal by default,
        /// so any code that compares these texts sees different capitalisations as different
        /// strings.
        /// </summary>
        public const string SaveResetSignatureDetails = "dpcdsl.SP_ALLREIMPSIGN";

        #endregion

        #region Delete bulk Imported Data

        /// <summary>
        /// Journal and cash-bank deletions use two distinct standalone procedures, sp_bulkjvdelete
        /// and sp_bulkcbdelete, mirroring the split between ImportJVFile and ImportCashBankFile
        /// above.
        /// </summary>
        public const string GetDeleteBulkImport = "dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport";
        public const string SaveDeleteBulkImport = "dpcdsl.sp_bulkjvdelete";
        public const string SaveCashBankDelete = "dpcdsl.sp_bulkcbdelete";

        #endregion

        #region Click Event for Change execution date

        /// <summary>
        /// The execution date has one read in the addon utility package and one standalone save.
        /// </summary>
        public const string GetChangeExeDate = "dpcdsl.pk_executequeryaddonutils.sp_getchgexecdate";
        public const string SaveChangeExeDate = "dpcdsl.sp_changeexecdate";

        #endregion

        #region Click Event for DELETE DATA

        /// <summary>
        /// DeleteData stands alone in its region with no read member beside it; its procedure name
        /// ends in ForSL in mixed case.
        /// </summary>
        public const string DeleteData = "dpcdsl.sp_bankrecodeleteForSL";

        #endregion

        #region Click Event for Settling Sell First and Sell First

        /// <summary>
        /// Settlements have only a read member in this class.
        /// </summary>
        public const string GetSettlementDetails = "dpcdsl.pk_executequeryaddonutils.sp_getsettlements";

        #endregion

        #region Click Event for Intrest Calculation

        /// <summary>
        /// The calculation list and the journal both come from the addon utility package; the
        /// journal procedure name has no get prefix, unlike the list.
        /// </summary>
        public const string GetIntrestCalculation = "dpcdsl.pk_executequeryaddonutils.sp_getintcalclist";
        /// <summary>
        /// Named as a Get member although its procedure is sp_intcalcjournal; the member name and
        /// the procedure name follow different words.
        /// </summary>
        public const string GetIntrestCalculationDetails = "dpcdsl.pk_executequeryaddonutils.sp_intcalcjournal";

        #endregion

        #region Click Event for AMC transfer to LD

        /// <summary>
        /// The AMC list has a read member only, in the addon utility package.
        /// </summary>
        public const string GetAMCDetails = "dpcdsl.pk_executequeryaddonutils.sp_getamclist";

        #endregion

        #region Click Event for  authorised signatory

        /// <summary>
        /// The report list is read through the addon utility package, but the signature is written
        /// through a separate pk_authorisedsignatory package.
        /// </summary>
        public const string GetReportNamesForAuthorisedSign = "dpcdsl.pk_executequeryaddonutils.sp_getreportlist";
        /// <summary>
        /// The only member of pk_authorisedsignatory in this class.
        /// </summary>
        public const string SaveAuthorisedSignatureInReport = "dpcdsl.pk_authorisedsignatory.sp_setreportsignature";
        #endregion

        #region Remove Inactive Clients

        /// <summary>
        /// Unlike the flag regions, both the read and the save for inactive clients are procedures
        /// inside the same package.
        /// </summary>
        public const string GetDataForRemoveInactiveClientspr = "dpcdsl.pk_executequeryaddonutils.sp_getremoveiaclients";
        /// <summary>
        /// Uses a Set prefix for the member name where most regions use Save; only the text matters
        /// to callers.
        /// </summary>
        public const string SetDataForRemoveInactiveClientspr = "dpcdsl.pk_executequeryaddonutils.sp_saveremoveiaclients";

        #endregion

        #region Company Master Details

        /// <summary>
        /// One member serves both the add and delete named in it; both go to pk_company.sp_company.
        /// </summary>
        public const string AdddeleteCompanyDetails = "dpcdsl.pk_company.sp_company";
        /// <summary>
        /// The company master read is in pk_executequeryutils, a different package from the write
        /// above.
        /// </summary>
        public const string GetCompanyMaster = "dpcdsl.pk_executequeryutils.sp_companymaster";

        #endregion

        #region  Get Company Details

        /// <summary>
        /// This region's title repeats the one two regions below. Regions are editor folding
        /// markers only, so duplicate titles have no effect on the compiled class.
        /// </summary>
        public const string GetCompanyDetails = "dpcdsl.pk_executequeryutils.sp_getcompanydetails";

        #endregion

        #region Set Company Parameters for open company

        /// <summary>
        /// Writes parameters through pk_parameter.sp_parameterwpf, while the read of the same data
        /// is GetcompanyParameters two regions below in pk_executequeryutils.
        /// </summary>
        public const string SetCompanyParameters = "dpcdsl.pk_parameter.sp_parameterwpf";

        #endregion

        #region  Get Company Details

        /// <summary>
        /// Note the lower-case c in Getcompany. Member names are case-sensitive in C#, so code that
        /// writes GetCompanyParameters will not compile against this class.
        /// </summary>
        public const string GetcompanyParameters = "dpcdsl.pk_executequeryutils.sp_getparameter";

        #endregion

        #region Financial Year Creation/Updation/Deletion

        /// <summary>
        /// The financial year read is in pk_executequeryutils and the save is the standalone
        /// sp_finyear.
        /// </summary>
        public const string GetfinancialYear = "dpcdsl.pk_executequeryutils.sp_getfinancialyear";
        /// <summary>
        /// One save member is the only write for financial years in this class, whichever of
        /// create, update or delete the region title refers to.
        /// </summary>
        public const string SavefinancialYear = "dpcdsl.sp_finyear";

        #endregion

        #region User Creation

        /// <summary>
        /// User add, edit and delete are three separate upper-case standalone procedures; the read
        /// comes from pk_executequeryutils like most lookups in the early regions.
        /// </summary>
        public const string GetUsers = "dpcdsl.pk_executequeryutils.sp_getcreateuser";
        public const string AddUser = "dpcdsl.SP_CREATEUSERADD";
        public const string EditUser = "dpcdsl.SP_CREATEUSEREDIT";
        public const string DeleteUser = "dpcdsl.SP_CREATEUSERDELETE";

        #endregion

        #region Show Active Onlinr Users

        /// <summary>
        /// Active online users have a read member only.
        /// </summary>
        public const string GetActiveOnlineUser = "dpcdsl.pk_executequeryutils.sp_ActiveUsers";

        #endregion

        #region   Quick Email

        /// <summary>
        /// GetEmailNotes names sp_emailnote inside pk_executequeryutils, and SaveEmailNotes names
        /// the standalone dpcdsl.sp_emailnote. The last segment is the same, but the package prefix
        /// makes them two different procedures.
        /// </summary>
        public const string GetEmailNotes = "dpcdsl.pk_executequeryutils.sp_emailnote";
        public const string SaveEmailNotes = "dpcdsl.sp_emailnote";

        #endregion

        #region  Branch Profile

        /// <summary>
        /// Branch profile reads in pk_executequeryutils and saves in its own package
        /// pk_branchprofile.
        /// </summary>
        public const string GetBranchProfile = "dpcdsl.pk_executequeryutils.sp_BranchProfile";
        public const string SaveBranchProfile = "dpcdsl.pk_branchprofile.sp_newbranchprofile";

        #endregion

        #region Branch Security

        /// <summary>
        /// The branch security read procedure is named sp_getinternetusers, and its save,
        /// SP_INTERNETUSER, matches that name rather than the region title.
        /// </summary>
        public const string GetBranchLevelsDetails = "dpcdsl.pk_executequeryutils.sp_getinternetusers";
        /// <summary>
        /// GetBranch holds pk_help.sp_gethelp, the same text as GetHelp, GetCountryMasater and
        /// GetHelpList, so all four members are aliases for one procedure.
        /// </summary>
        public const string GetBranch = "dpcdsl.pk_help.sp_gethelp";
        public const string AddBranchSecurityDetails = "dpcdsl.SP_INTERNETUSER";

        #endregion

        #region Menu Settings

        /// <summary>
        /// Menu settings have a standalone save, sp_menusave.
        /// </summary>
        public const string SaveMenuSettings = "dpcdsl.sp_menusave";
        public const string GetUserMenuRightsDetails = "dpcdsl.sp_updatemenutreereport";

        #endregion

        #region Multi DP Setting

        /// <summary>
        /// Multi DP reads go through pk_executequeryutils and the save is the standalone
        /// sp_setcompany.
        /// </summary>
        public const string GetMultiDPs = "dpcdsl.pk_executequeryutils.sp_multipledpsettings";
        public const string SaveMultiDPs = "dpcdsl.sp_setcompany";

        #endregion

        #region Report Notes

        /// <summary>
        /// Report notes are read in pk_executequeryutils and saved by the standalone sp_comnote.
        /// </summary>
        public const string GetReportNotes = "dpcdsl.pk_executequeryutils.sp_getreportnotes";
        public const string SaveReportNotes = "dpcdsl.sp_comnote";

        #endregion

        #region Profile Setting

        /// <summary>
        /// Profile settings follow the same read-in-package, standalone-save shape.
        /// </summary>
        public const string GetProfileSettings = "dpcdsl.pk_executequeryutils.sp_getprofiledetails";
        public const string SaveProfileSettings = "dpcdsl.sp_profile";

        #endregion

        #region Firm Level Security

        /// <summary>
        /// Firm level security: read procedure sp_getfirmSecurity in mixed case, save procedure
        /// sp_firmsecure.
        /// </summary>
        public const string GetFirmLevelSecurity = "dpcdsl.pk_executequeryutils.sp_getfirmSecurity";
        public const string SaveFirmLevelSecurity = "dpcdsl.sp_firmsecure";

        #endregion

        #region QuickLaunch

        /// <summary>
        /// Saving the quick launch menu is a standalone procedure, while ImportQuickLaunch below
        /// names the read sp_getquickmenu in the utility package.
        /// </summary>
        public const string SaveQuickLaunch = "dpcdsl.sp_setQuickMenu";
        public const string ImportQuickLaunch = "dpcdsl.pk_executequeryutils.sp_getquickmenu";
        #endregion

        #region User Menu Rights
        
        /// <summary>
        /// All three user menu rights members live in pk_usermenuroles, so any change to that
        /// package's procedures affects the list, the read and the save together.
        /// </summary>
        public const string GetUserList = "dpcdsl.pk_usermenuroles.sp_getuserlist";
        public const string GetUserMenuRoles = "dpcdsl.pk_usermenuroles.sp_getmenuroleswpf";
        public const string SetUserMenuRoles = "dpcdsl.pk_usermenuroles.sp_usermenuroleswpf";

        #endregion

        #region Hide Client
        
        /// <summary>
        /// Both hide-client members are procedures of the addon utility package.
        /// </summary>
        public const string GetHideClientList = "dpcdsl.pk_executequeryaddonutils.sp_getHideclientlist";
        public const string SetHideClientList = "dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist";

        #endregion

        #region  Import Signature

        /// <summary>
        /// ImportSignatures names sp_impsigns inside pk_importcdslmasters, whereas
        /// ImportBoPoaSignatures further down names a standalone dpcdsl.sp_impsigns; they share a
        /// last segment but are separate procedures.
        /// </summary>
        public const string ImportSignatures = "dpcdsl.pk_importcdslmasters.sp_impsigns";

        #endregion

        #region Import

        /// <summary>
        /// Both LD instruction imports are procedures in pk_importldinstructions, together with the
        /// DPN6 and EDIS imports below.
        /// </summary>
        public const string ImportInstructionsData = "dpcdsl.pk_importldinstructions.sp_importldinstructions";
        public const string ImportEasyInstructionData = "dpcdsl.pk_importldinstructions.sp_importldeasiinst";
        /// <summary>
        /// pk_importcdsltransactions.spreadlines is shared word for word by
        /// ImportTransactionsReadline, ImportHoldingsReadline, ImportPledgeUnpledgeData,
        /// ImportHoldingValuationDPJ9 and ImportDematData: five aliases for one procedure.
        /// </summary>
        public const string ImportTransactionsReadline = "dpcdsl.pk_importcdsltransactions.spreadlines";
        public const string ImportEasiestOnLine = "dpcdsl.pk_importldinstructions.sp_importdpn6";
        public const string ImportEDISInstruction = "dpcdsl.pk_importldinstructions.sp_importedis";
        public const string ImportHoldingsReadline = "dpcdsl.pk_importcdsltransactions.spreadlines";
        public const string ImportCDSLTransactions = "dpcdsl.pk_importcdsltransactions.spimpcdsltransactions ";
        /// <summary>
        /// The bank, DP, RTA, NSDL DP and ISIN imports each have their own procedure in
        /// pk_importcdslmasters, unlike the generic readline imports that share one name.
        /// </summary>
        public const string ImportBankDetails = "dpcdsl.pk_importcdslmasters.sp_bankdetails";
        public const string ImportDpDetails = "dpcdsl.pk_importcdslmasters.sp_dpdetails";
        public const string ImportRTADetails = "dpcdsl.pk_importcdslmasters.sp_rtadetails";
        public const string ImportNSDLDpDetails = "dpcdsl.pk_importcdslmasters.sp_nsdldpdetails";
        public const string ImportISINDetails = "dpcdsl.pk_importcdslmasters.sp_isindetails";
        /// <summary>
        /// pk_importcdslmasters.sp_readlines is the text of ImportFiles, ImportBO, ImportSlipBook,
        /// ImportPinCodes, ImportIssuerDeatils, ImportPoorPendingDematDetails and
        /// ImportNSDLISINMaster: seven members for one procedure.
        /// </summary>
        public const string ImportFiles = "dpcdsl.pk_importcdslmasters.sp_readlines";
        /// <summary>
        /// ImportDPC2 also ends in sp_readlines, but inside pk_corporateaction, so it is a
        /// different procedure from the master readline group despite the same last segment.
        /// </summary>
        public const string ImportDPC2 = "dpcdsl.pk_corporateaction.sp_readlines";
        /// <summary>
        /// A single all-files import procedure sits beside the per-file imports in the same masters
        /// package.
        /// </summary>
        public const string ImportAllFiles = "dpcdsl.pk_importcdslmasters.sp_importallfiles";
        /// <summary>
        /// Closing rates, settlement details and exchange details each have a dedicated masters
        /// import procedure.
        /// </summary>
        public const string ImportClosingDetails = "dpcdsl.pk_importcdslmasters.sp_closingrates";
        public const string ImportSettlementDetails = "dpcdsl.pk_importcdslmasters.sp_settlementdetails";
        public const string ImportExchangeDetails = "dpcdsl.pk_importcdslmasters.sp_exchangedetails";
        /// <summary>
        /// The client master import procedure name ends in dpb9; the member name does not carry
        /// that suffix.
        /// </summary>
        public const string ImportClientMaster = "dpcdsl.pk_importcdslmasters.sp_clientmasterdpb9";
        public const string ImportBO = "dpcdsl.pk_importcdslmasters.sp_readlines";
        public const string ImportBoPoaSignatures = "dpcdsl.sp_impsigns";
        public const string ImportSlipBook = "dpcdsl.pk_importcdslmasters.sp_readlines";
        public const string ImportPinCodes = "dpcdsl.pk_importcdslmasters.sp_readlines";
        public const string ImportIssuerDeatils = "dpcdsl.pk_importcdslmasters.sp_readlines";
        /// <summary>
        /// pk_importcdslresponse.sp_readlines is a third readline procedure, shared by
        /// ImportBoModifyDPH1, ImportEasiestAndCommonResponse, ImportDormantTransactionsDPF7 and
        /// ImportBoSetup.
        /// </summary>
        public const string ImportBoModifyDPH1 = "dpcdsl.pk_importcdslresponse.sp_readlines";
        /// <summary>
        /// The three NBFC pledge imports are in pk_pledge, and their procedure names start with
        /// spimp with no underscore after sp.
        /// </summary>
        public const string ImportNBFCFile = "dpcdsl.pk_pledge.spimppledgeinstructions";
        public const string ImportNBFCPledgeSetup = "dpcdsl.pk_pledge.spimppledgesetupinst";
        public const string ImportNBFCUnpledge = "dpcdsl.pk_pledge.spimpunpledgeinstructions";
        /// <summary>
        /// Margin pledge, unpledge and confiscate imports each use their own package,
        /// pk_marginpledge, pk_marginunpledge and pk_marginconfiscate, the same packages as the
        /// margin entry regions later in the class.
        /// </summary>
        public const string ImportMarginPledgeFromLD = "dpcdsl.pk_marginpledge.sp_importldpledge";
        public const string ImportMarginUnPledgeFromLD = "dpcdsl.pk_marginunpledge.sp_importldunpledge";
        public const string ImportMarginConfiscateFromLD = "dpcdsl.pk_marginconfiscate.sp_importldconfiscate";
        /// <summary>
        /// The bank statement import lives in pk_bankreco, the package that also holds
        /// GetBankDetails.
        /// </summary>
        public const string ImportBankStatement = "dpcdsl.pk_bankreco.sp_impbankstatement";
        public const string ImportEasiestAndCommonResponse = "dpcdsl.pk_importcdslresponse.sp_readlines";
        /// <summary>
        /// Read and check for the cash bank Excel import sit in pk_bodataimport, while the import
        /// itself goes to pk_cashbankjournal.sp_bulkcashbankimport, the same text as
        /// ImportCashBankFile.
        /// </summary>
        public const string GetImportCashBankExcelDetails = "dpcdsl.pk_bodataimport.sp_getimportcashbankdata";
        public const string CheckImportCashBankFile = "dpcdsl.pk_bodataimport.sp_checkimportcashbankfile";
        public const string ImportCashBankExcel = "dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport";
        /// <summary>
        /// The reason code read for instruction transfers is in pk_bodetails, not in an import
        /// package.
        /// </summary>
        public const string GetInstTranReasonCodeDetails = "dpcdsl.pk_bodetails.sp_getinsttrfreason";
        /// <summary>
        /// The LD import members from here on are two-part standalone procedures. Each single
        /// variant has an All counterpart: sp_lddb with sp_lddball, and sp_ldcldp with
        /// sp_ldcldpall.
        /// </summary>
        public const string ImportIsinInLd = "dpcdsl.sp_ldisin";
        public const string ImportLdDb = "dpcdsl.sp_lddb";
        public const string ImportLdDbAll = "dpcdsl.sp_lddball";
        /// <summary>
        /// POA stocks have a single LD import procedure with no All variant.
        /// </summary>
        public const string ImportLdPoaStock = "dpcdsl.sp_ldpoastocks";
        public const string ImportLdClDp = "dpcdsl.sp_ldcldp";
        public const string ImportLdClDpAll = "dpcdsl.sp_ldcldpall";
        public const string ImportPledgeUnpledgeData = "dpcdsl.pk_importcdsltransactions.spreadlines";
        public const string ImportDormantTransactionsDPF7 = "dpcdsl.pk_importcdslresponse.sp_readlines";
        public const string ImportHoldingValuationDPJ9 = "dpcdsl.pk_importcdsltransactions.spreadlines";
        public const string ImportBoSetup = "dpcdsl.pk_importcdslresponse.sp_readlines";
        public const string ImportPoorPendingDematDetails = "dpcdsl.pk_importcdslmasters.sp_readlines";
        public const string ImportNSDLISINMaster = "dpcdsl.pk_importcdslmasters.sp_readlines";
        public const string ImportDematData = "dpcdsl.pk_importcdsltransactions.spreadlines";
        public const string ImportFIUTransaction = "pk_importfiutransactions.Spreadlines";

        #endregion

        #region Export

        /// <summary>
        /// ExportGetBoRecords and GetBoVerifyUnverify both end in sp_getborecords, yet one is in
        /// Pk_executequeryexports and the other in Pk_executequeryverify, so they are separate
        /// procedures.
        /// </summary>
        public const string ExportGetBoRecords = "dpcdsl.Pk_executequeryexports.sp_getborecords";
        /// <summary>
        /// The details read for BO exports sits in the same exports package as the records read
        /// above.
        /// </summary>
        public const string ExportGetBoRecordsDetails = "dpcdsl.Pk_executequeryexports.sp_getbodetailsrecords";
        /// <summary>
        /// The BSDA list is read from pk_executequerymasters but exported through
        /// pk_exportcdsldata.
        /// </summary>
        public const string ExportGetBSDAList = "dpcdsl.pk_executequerymasters.sp_getbsdaclientlist";
        public const string ExportBSDAList = "dpcdsl.pk_exportcdsldata.sp_expbsdapandetails";
        /// <summary>
        /// The NACH export list has a read member only.
        /// </summary>
        public const string ExportGetNachList = "dpcdsl.pk_executequerymasters.sp_getnachexportlist";
        /// <summary>
        /// BO setup exports sit in pk_cdslbosetup and BO modify exports in pk_cdslbomodify; the
        /// nominee variant adds nm to the modify procedure name.
        /// </summary>
        public const string ExportBoRecords = "dpcdsl.pk_cdslbosetup.sp_exportbodata";
        public const string ExportEDisBo = "dpcdsl.pk_cdslbosetup.sp_expedisreg";
        /// <summary>
        /// BO closure export is a standalone procedure, unlike the setup and modify exports around
        /// it.
        /// </summary>
        public const string ExportBoClosure = "dpcdsl.sp_expboclose";
        public const string ExportBoModify = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodify";
        public const string ExportBoModifyNominee = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifynm";
        /// <summary>
        /// The BO POA signature export reads through the verify package rather than an export
        /// package.
        /// </summary>
        public const string ExportBOPOASignatures = "dpcdsl.Pk_executequeryverify.sp_getbosignature";
        /// <summary>
        /// Multiple POA signatures use a standalone procedure, not the verify package used by the
        /// line above.
        /// </summary>
        public const string ExportMultiplePOASignatures = "dpcdsl.Sp_expbodataformultiplepoa";
        /// <summary>
        /// The common file read and export sit in two different packages, Pk_executequeryexports
        /// and Pk_exportcdsldata.
        /// </summary>
        public const string ExportGetCommonFileRecords = "dpcdsl.Pk_executequeryexports.Sp_getcommonexportrecords";
        public const string ExportCommonFileRecords = "dpcdsl.Pk_exportcdsldata.spexportcdsldatawpf";
        /// <summary>
        /// Pk_ExpoHolding differs from pk_expoholding in the lines below only in letter case; code
        /// that compares these texts as C# strings treats them as different.
        /// </summary>
        public const string ExportODINFile = "dpcdsl.Pk_ExpoHolding.sp_expholdingodin";
        public const string ExportOtherFrontEndNew = "dpcdsl.pk_expoholding.sp_expholding";
        /// <summary>
        /// The Asian CERC export has a plain and a FreeBal variant, sp_expholdingasian and
        /// sp_expholdingasianFreeBal.
        /// </summary>
        public const string ExportOtherFrontEndAsianCERC = "dpcdsl.pk_expoholding.sp_expholdingasian";
        public const string ExportOtherFrontEndAsianCERCFreeBal = "dpcdsl.pk_expoholding.sp_expholdingasianFreeBal";
        /// <summary>
        /// ODIN has two export members, sp_expholdingodin and sp_expholdingodinnew, both in the
        /// holding export package.
        /// </summary>
        public const string ExportODINFileNew = "dpcdsl.pk_expoholding.sp_expholdingodinnew";
        /// <summary>
        /// Miles transactions and holdings are two procedures in the same holding export package.
        /// </summary>
        public const string ExportMilesTransaction = "dpcdsl.pk_expoholding.sp_exptransactionsmiles";
        public const string ExportMilesHolding = "dpcdsl.pk_expoholding.sp_expholdingmiles";

        #endregion

        #region Reconciation

        /// <summary>
        /// DP57 comparisons live in pk_compareholding, while the DPM3 comparison is in
        /// pk_executequeryutils.
        /// </summary>
        public const string RecoTranHoldingDP57 = "dpcdsl.pk_compareholding.sp_comparedp57dpm3";
        public const string RecoTranHoldingDPM3 = "dpcdsl.pk_executequeryutils.sp_dpm3comparision";
        /// <summary>
        /// Two DP57 procedures in one package: sp_comparedp57dpm3 and spcomparedp57, the second
        /// without an underscore after sp.
        /// </summary>
        public const string TransHistoryCompareDP57 = "dpcdsl.pk_compareholding.spcomparedp57";

        #endregion

        #region Bill Transalate

        /// <summary>
        /// pk_billtran and pk_billtransl are different packages even though one name is a prefix of
        /// the other; GetBillAssociatedData uses the first, the next two members the second.
        /// </summary>
        public const string GetBillAssociatedData = "dpcdsl.pk_billtran.sp_getimportbill";
        public const string GetBillImportDetails = "dpcdsl.pk_billtransl.sp_importcdslbillsallfiles";
        /// <summary>
        /// GetDataForBillCompare near the end of the class names pk_billtran.sp_trnbillcompSL,
        /// which matches this procedure segment apart from case but lies in the other package.
        /// </summary>
        public const string GetCompareBillData = "dpcdsl.pk_billtransl.sp_trnbillcompsl";

        #endregion

        #region ExportInstaBoRecords

        /// <summary>
        /// The Insta BO export sits in pk_cdslbosetup with the other BO setup exports.
        /// </summary>
        public const string ExportInstaBoRecords = "dpcdsl.pk_cdslbosetup.sp_expbodatainsta";

        #endregion

        #region Quarterly Statement

        /// <summary>
        /// Both quarterly members are in pk_querydatabase: a quarter list and the quarterly data.
        /// </summary>
        public const string GetQuarterList = "dpcdsl.pk_querydatabase.sp_getquarterlist";
        public const string GetQuarterlyData = "dpcdsl.pk_querydatabase.sp_quarterlydata";

        #endregion

        #region Branch Master

        /// <summary>
        /// Branch master read and save are both procedures of Pk_branchmaster.
        /// </summary>
        public const string GetBranchMaster = "dpcdsl.Pk_branchmaster.sp_getbranchmasterwpf";
        public const string SaveBranchMaster = "dpcdsl.Pk_branchmaster.sp_updatebranchmaster";

        #endregion

        #region Sub Group Master

        /// <summary>
        /// Sub group read and save both sit in the masters query package.
        /// </summary>
        public const string GetSubGroupDetails = "dpcdsl.Pk_executequerymasters.sp_getaccountsubgroup";
        public const string SaveSubGroupDetails = "dpcdsl.Pk_executequerymasters.sp_saveaccountsubgroup";

        #endregion

        #region Family Master

        /// <summary>
        /// Family master read and save are both in pk_familymaster, with the wpf suffix on the read
        /// only.
        /// </summary>
        public const string GetFamilyMaster = "dpcdsl.pk_familymaster.sp_getfamilymasterwpf";
        public const string SaveFamilyDetail = "dpcdsl.pk_familymaster.sp_updatefamilymaster";

        #endregion

        #region Courier Master

        /// <summary>
        /// Courier master: read in the masters package, save as the upper-case standalone
        /// SP_COURIER.
        /// </summary>
        public const string GetCourierMaster = "dpcdsl.pk_executequerymasters.sp_getcourier";
        public const string SaveCourierDetail = "dpcdsl.SP_COURIER";

        #endregion

        #region SubFamily Master

        /// <summary>
        /// Sub family master follows the courier shape, with an upper-case standalone save.
        /// </summary>
        public const string GetSubFamilyMaster = "dpcdsl.pk_executequerymasters.sp_getsubfamilymaster";
        public const string SaveSubFamilyDetail = "dpcdsl.SP_SUBFAMILYMASTER";

        #endregion

        #region Zone Master

        /// <summary>
        /// Zone and region masters follow one pattern: a get procedure in pk_executequerymasters
        /// and a lower-case standalone save.
        /// </summary>
        public const string GetZoneMaster = "dpcdsl.pk_executequerymasters.sp_getzonemaster";
        public const string SaveZoneDetail = "dpcdsl.sp_zonemaster";

        #endregion

        #region Region Master

        public const string GetRegionMaster = "dpcdsl.pk_executequerymasters.sp_getregionmaster";
        public const string SaveRegionDetail = "dpcdsl.sp_regionmaster";

        #endregion

        #region Cheque Book Module

        /// <summary>
        /// The cheque book region covers three holders: client, POA and branch. Client and POA
        /// procedures are in pk_chequebook, branch procedures in pk_branchchequebook.
        /// </summary>
        public const string SaveChqInwardBook = "dpcdsl.sp_chqbookinward";
        /// <summary>
        /// Inward and destroy saves are standalone procedures, unlike the issue saves further down.
        /// </summary>
        public const string SaveChqBookDestroy = "dpcdsl.sp_ChqBookDestroy";
        /// <summary>
        /// Master and detail reads of the inward book are two procedures in pk_chequebook.
        /// </summary>
        public const string GetChqInwardBookMst = "dpcdsl.pk_chequebook.sp_getchqinward";
        public const string GetChqInwardBookDet = "dpcdsl.pk_chequebook.sp_getchqinwarddet";
        public const string GetChqBookIssuedTo = "dpcdsl.pk_chequebook.sp_getchqissuedto";
        /// <summary>
        /// Slip reads come from pk_slipinformation, a package shared with the stopped slip regions
        /// below.
        /// </summary>
        public const string GetSlipInfo = "dpcdsl.pk_slipinformation.sp_slipinformation";
        public const string GetStoppedSlipInfo = "dpcdsl.pk_slipinformation.sp_stoppedslipinformation";
        public const string GetInstructions = "dpcdsl.pk_slipinformation.sp_getinstructions";
        public const string GetBranchToClient = "dpcdsl.pk_chequebook.spchqbookbranchtoclient";
        public const string GetChqBookDetails = "dpcdsl.pk_chequebook.sp_getchqbookdetails";
        /// <summary>
        /// Client, POA and branch record lookups are three parallel procedures; only the client one
        /// carries the wpf suffix.
        /// </summary>
        public const string GetClientRecordClient = "dpcdsl.pk_chequebook.spgetborecordwpf";
        public const string GetClientRecordPOA = "dpcdsl.pk_chequebook.spgetpoarecord";
        public const string GetClientRecordBranch = "dpcdsl.pk_chequebook.spgetbranchrecord";
        /// <summary>
        /// Unused slips are read per holder: client and POA in pk_chequebook, branch in
        /// pk_branchchequebook.
        /// </summary>
        public const string GetUnusedSlipForClient = "dpcdsl.pk_chequebook.spunusedslips";
        public const string GetUnusedSlipForBranch = "dpcdsl.pk_branchchequebook.spunusedbranch";
        public const string GetUnusedSlipForPOA = "dpcdsl.pk_chequebook.spunusedpoaslips";
        /// <summary>
        /// Issued-book reads follow the same three-holder split as the unused slip reads above.
        /// </summary>
        public const string GetChqBookIssuePOA = "dpcdsl.pk_chequebook.sppoachequebookissued";
        public const string GetChqBookIssueClient = "dpcdsl.pk_chequebook.spchequebookissued";
        public const string GetChqBookIssueBranch = "dpcdsl.pk_branchchequebook.spgetslipesissued";
        /// <summary>
        /// Next slip numbers exist for client and POA only; the branch has no such member here.
        /// </summary>
        public const string GetClientNextSlipNo = "dpcdsl.pk_chequebook.spgetnextslipbook";
        public const string GetPOANextSlipNo = " dpcdsl.pk_chequebook.spgetnextpoaslipbook";
        /// <summary>
        /// Client and branch saves both end in spchequebook, in different packages and with
        /// different case; POA uses sppoachequebook.
        /// </summary>
        public const string SaveChequeBookClient = "dpcdsl.pk_chequebook.spchequeBook";
        public const string SaveChequeBookBranch = "dpcdsl.pk_branchchequebook.spchequebook";
        /// <summary>
        /// Distint is spelled as it appears in both the member and the procedure name.
        /// </summary>
        public const string GetDistintClientInstructionBook = "dpcdsl.pk_chequebook.spGetDistintInstructionBook";
        public const string SaveChequeBookPOA = "dpcdsl.pk_chequebook.sppoachequebook";

        #endregion

        #region Client Master Module

        /// <summary>
        /// Client fee details are read through the masters package.
        /// </summary>
        public const string GetClientFeesDetails = "dpcdsl.pk_executequerymasters.sp_getclientfeedetails";
        /// <summary>
        /// Client record reads and saves both go through pk_clientmaster.
        /// </summary>
        public const string GetClientDetails = "dpcdsl.pk_clientmaster.sp_getclientrecord";
        public const string GetRevertDetails = "dpcdsl.pk_cdslbomodify.sp_clrevertdetails";
        /// <summary>
        /// Saving a client uses pk_clientmaster, while SaveClientModifyDetails below uses
        /// pk_cdslbomodify, the package that also holds GetRevertDetails.
        /// </summary>
        public const string SaveClientDetails = "dpcdsl.pk_clientmaster.sp_clientbomaster";
        /// <summary>
        /// Client fee, specific CM fee and specific AMC fee saves are three standalone procedures.
        /// </summary>
        public const string SaveClientFeesDetails = "dpcdsl.sp_cldpfees";
        public const string SaveSpecificFeeCMChargeDetails = "dpcdsl.sp_clspecificfees";
        public const string SaveSpecificFeeAMCChargeDetails = "dpcdsl.sp_clspecificAMCfees";
        /// <summary>
        /// Of the Excel exports only the client master one is standalone, sp_excelii; the rest are
        /// procedures of pk_excel.
        /// </summary>
        public const string ExportToExcelForClientMasterSetup = "dpcdsl.sp_excelii";
        public const string ExportToExcelForBranchMasterSetup = "dpcdsl.pk_excel.sp_branchmaster";
        public const string ExportToExcelForFamilyMasterSetup = "dpcdsl.pk_excel.sp_familymaster";
        public const string ExportToExcelForExcludeISINforBillingSetup = "dpcdsl.pk_excel.sp_excludeisin";
        public const string ExportToExcelForIssueInstructionBookSetup = "dpcdsl.pk_excel.sp_branchchqbook";
        public const string ExportToExcelForRemissierChgSetup = "dpcdsl.pk_excel.sp_remischeme";
        public const string ExportToExcelForBSDAChargesSetup = "dpcdsl.pk_excel.sp_bsdacharges";
        /// <summary>
        /// The main nominee name is read through the masters package.
        /// </summary>
        public const string GetMainNomineeDetails = "dpcdsl.pk_executequerymasters.sp_getcdslmainnomineename";
        /// <summary>
        /// Incremental charges are saved by the standalone sp_cdslcharges.
        /// </summary>
        public const string SaveIncrementalChargeData = "dpcdsl.sp_cdslcharges";
        public const string SaveClientModifyDetails = "dpcdsl.pk_cdslbomodify.sp_clientbomodify";
        /// <summary>
        /// The client query column list is read through the masters package.
        /// </summary>
        public const string GetClientQueryColumns = "dpcdsl.pk_executequerymasters.sp_getclientquerycolumns";
        /// <summary>
        /// GetDetails is the generic member name for pk_bodetails.sp_getbopoaholder.
        /// </summary>
        public const string GetDetails = "dpcdsl.pk_bodetails.sp_getbopoaholder";
        /// <summary>
        /// Another alias of pk_help.sp_gethelp, with the same text as GetBranch, GetCountryMasater
        /// and GetHelpList.
        /// </summary>
        public const string GetHelp = "dpcdsl.pk_help.sp_gethelp";

        #endregion

        #region View Stopped Slips

        /// <summary>
        /// Stopped slip data is read through the masters package, while the all-stopped and
        /// all-instruction reads use pk_slipinformation.
        /// </summary>
        public const string GetStoppedSlip = "dpcdsl.pk_executequerymasters.sp_getstoppedslipsdata";
        public const string GetAllStoppedSlips = "dpcdsl.pk_slipinformation.sp_allstoppedslips";
        public const string GetAllInstruction = "dpcdsl.pk_slipinformation.sp_getallinstructions";
        /// <summary>
        /// Stopping and destroying a client slip share one procedure, sp_clientchequestop; the POA
        /// region below has the matching sp_poachequestop.
        /// </summary>
        public const string StopDestroyCheque = "dpcdsl.sp_clientchequestop";

        #endregion

        #region POA STOP DESTROY CHEQUE

        /// <summary>
        /// POA reads add a poa suffix to the client procedure names in pk_slipinformation.
        /// </summary>
        public const string GetAllStoppedSlipsPOA = "dpcdsl.pk_slipinformation.sp_allstoppedslipspoa";
        public const string GetAllInstructionPOA = "dpcdsl.pk_slipinformation.sp_getallinstructionspoa";
        public const string StopDestroyChequePOA = "dpcdsl.sp_poachequestop";

        #endregion

        #region Client and POA Slip Revoke

        /// <summary>
        /// Client and POA revokes are separate standalone procedures, matching the stop procedures
        /// above.
        /// </summary>
        public const string SaveClientSlipToRevoke = "dpcdsl.sp_clientchequerevoke";
        public const string SavePOASlipToRevoke = "dpcdsl.sp_poachequerevoke";

        #endregion

        #region Voucher Series

        /// <summary>
        /// Voucher series: read in the masters package, standalone save.
        /// </summary>
        public const string GetVoucherDetails = "dpcdsl.pk_executequerymasters.sp_getvoucherseries";
        public const string SaveVoucherDetails = "dpcdsl.sp_voucherseries";

        #endregion

        #region  General Account Module

        /// <summary>
        /// General accounts follow the masters read and standalone save pattern.
        /// </summary>
        public const string GetGeneralAccountDetails = "dpcdsl.Pk_executequerymasters.sp_getgeneralaccounts";
        public const string SaveGeneralAccountDetails = "dpcdsl.Sp_generalacct";

        #endregion

        #region DIS Module

        /// <summary>
        /// Reads go through Pk_executequeryverify; the save is in Pk_verifyunverify, a different
        /// package.
        /// </summary>
        public const string GetBoVerifyUnverify = "dpcdsl.Pk_executequeryverify.sp_getborecords";
        /// <summary>
        /// The CDSL signature read sits in the verify package beside the BO records read.
        /// </summary>
        public const string GetCDSLSign = "dpcdsl.pk_executequeryverify.sp_getcdslsign";
        public const string SaveBoVerifyUnverify = "dpcdsl.Pk_verifyunverify.sp_boverify";

        #endregion

        #region Holiday List

        /// <summary>
        /// The holiday read procedure is named sp_holidaymaster, with no get prefix.
        /// </summary>
        public const string GetHolidaysList = "dpcdsl.Pk_executequerymasters.sp_holidaymaster";
        public const string SaveHolidayList = "dpcdsl.Sp_holiday";

        #endregion

        #region Remissier Master

        /// <summary>
        /// The remissier save is spelled sp_remissieremaster, with an extra e, and the member uses
        /// Remissers; both are kept as written.
        /// </summary>
        public const string GetRemissersList = "dpcdsl.pk_executequerymasters.sp_remissiermaster";
        public const string SaveRemissersList = "dpcdsl.sp_remissieremaster";

        #endregion

        #region RTA/ISIN Details

        /// <summary>
        /// Three view reads share pk_executequerymasters: a general view, RTA details and ISIN
        /// details.
        /// </summary>
        public const string GetViewDetails = "dpcdsl.Pk_executequerymasters.sp_viewdetails";
        public const string GetRTAdetails = "dpcdsl.Pk_executequerymasters.sp_viewrtadetails";
        public const string GetISINdetails = "dpcdsl.Pk_executequerymasters.sp_viewisindetails";

        #endregion

        #region Closing Rates

        /// <summary>
        /// Closing rates: Sp_closingratesnew in the masters package for reading, sp_clratesnew for
        /// saving.
        /// </summary>
        public const string GetClosingRatesDetail = "dpcdsl.Pk_executequerymasters.Sp_closingratesnew";
        public const string SaveClosingRatesDetail = "dpcdsl.sp_clratesnew";

        #endregion

        #region Remissier Charges

        /// <summary>
        /// Remissier charges are read as schemes and saved by the upper-case-prefixed
        /// SP_remischeme.
        /// </summary>
        public const string GetRemissierCharges = "dpcdsl.Pk_executequerymasters.Sp_remissierschemes";
        public const string SaveRemissierCharges = "dpcdsl.SP_remischeme";

        #endregion

        #region  Stamp Duty Master

        /// <summary>
        /// Both stamp duty members are in pk_stampduty.
        /// </summary>
        public const string GetStampDutyDetails = "dpcdsl.pk_stampduty.sp_getstampduty";
        public const string SaveStampDutyDetails = "dpcdsl.pk_stampduty.sp_savestampduty";

        #endregion
        #region  NSDL&CDSL DP Merging

        /// <summary>
        /// The NSDL DP master is read in the masters package and saved by SP_nsdldpmaster.
        /// </summary>
        public const string GetNSDLDPMaster = "dpcdsl.Pk_executequerymasters.sp_getnsdldpdetails";
        public const string SaveNSDLDPMaster = "dpcdsl.SP_nsdldpmaster";

        #endregion

        #region  Bank Cheque Book Master

        /// <summary>
        /// The bank cheque book master read and save follow the masters pattern.
        /// </summary>
        public const string GetChequebookMaster = "dpcdsl.Pk_executequerymasters.Sp_getbankchequebook";
        public const string SaveChequebookMaster = "dpcdsl.sp_bankchqbookmaster";

        #endregion

        #region  Pledge Preference

        /// <summary>
        /// The pledgee preference procedures are spelled pledgeepref and pledgeepreference.
        /// </summary>
        public const string GetPledgePreferenceMaster = "dpcdsl.Pk_executequerymasters.Sp_getpledgeepref";
        public const string SavePledgePreferenceMaster = "dpcdsl.sp_pledgeepreference";

        #endregion

        #region  Exclude ISIN For Billing

        /// <summary>
        /// Three different procedures end in excludeisin: the read in Pk_executequerymasters, the
        /// save SP_excludeisin directly under the schema, and the Excel export in pk_excel.
        /// </summary>
        public const string GetExcludeISINBilling = "dpcdsl.Pk_executequerymasters.Sp_excludeisin";
        public const string SaveExcludeISINBilling = "dpcdsl.SP_excludeisin";

        #endregion
        #region Promoters Stock 

        /// <summary>
        /// Promoters stock: masters read, SP_promoters save.
        /// </summary>
        public const string GetPromotersStock = "dpcdsl.Pk_executequerymasters.Sp_getpromotersstock";
        public const string SavePromotersStock = "dpcdsl.SP_promoters";

        #endregion
        #region  External Pledgee Master

        /// <summary>
        /// External pledgee and pledgor masters mirror each other: an Sp_getExternal read and an
        /// SP_ master save.
        /// </summary>
        public const string GetExternalPledgeeMaster = "dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee";
        public const string SaveExternalPledgeeMaster = "dpcdsl.SP_pledgeemaster";

        #endregion

        #region External Pledgor Master

        public const string GetExternalPledgorMaster = "dpcdsl.Pk_executequerymasters.Sp_getExternalPledgor";
        public const string SaveExternalPledgorMaster = "dpcdsl.SP_pledgormaster";

        #endregion

        #region Rejection Instuction Codes
        /// <summary>
        /// Rejection codes are read as Sp_getrejectiondetails and saved by SP_rejectionmaster.
        /// </summary>
        public const string GetRejectionMaster = "dpcdsl.Pk_executequerymasters.Sp_getrejectiondetails";
        public const string SaveRejectionMaster = "dpcdsl.SP_rejectionmaster";
        #endregion

        #region Group Master

        /// <summary>
        /// Group master uses the standard masters read and upper-case-prefixed standalone save.
        /// </summary>
        public const string GetGroupMaster = "dpcdsl.Pk_executequerymasters.Sp_getgroupmaster";
        public const string SaveGroupMaster = "dpcdsl.SP_groupmaster";

        #endregion

        #region  Debarred Entity Mster

        /// <summary>
        /// The debarred entity read is Sp_debarredmaster, with no get prefix, and the save is
        /// SP_debarredmaster.
        /// </summary>
        public const string GetDebarredEntityMaster = "dpcdsl.Pk_executequerymasters.Sp_debarredmaster";
        public const string SaveDebarredEntityMaster = "dpcdsl.SP_debarredmaster";
        public const string ImportDebarredEntityMaster = "pk_executequerymasters.sp_debarredimport";

        #endregion

        #region Sms Message Master

        /// <summary>
        /// SMS message master pairs a masters read with SP_smsdetails; the report message list read
        /// and save both sit in the addon utility package.
        /// </summary>
        public const string GetSMSMessageMaster = "dpcdsl.Pk_executequerymasters.Sp_smsmessagemaster";
        public const string SaveSMSMessageMaster = "dpcdsl.SP_smsdetails";
        public const string GetReportMsgList = "dpcdsl.pk_executequeryaddonutils.sp_getreportmsglist";
        public const string SaveReportMsgList = "dpcdsl.pk_executequeryaddonutils.sp_savereportmsglist";

        #endregion

        #region  Auto Template Master

        /// <summary>
        /// Auto email templates: masters read, SP_autoemail save.
        /// </summary>
        public const string GetAutoEmailMaster = "dpcdsl.Pk_executequerymasters.Sp_getautoemail";
        public const string SaveAutoEmailMaster = "dpcdsl.SP_autoemail";

        #endregion

        #region Opening Balance

        /// <summary>
        /// Opening balance has a date read and a data read in the masters package, a standalone
        /// save and a standalone import, and a utility read for import data.
        /// </summary>
        public const string GetOpeningBalanceDate = "dpcdsl.pk_executequerymasters.sp_getopeningbalDate";
        public const string GetOpeningBalanceMaster = "dpcdsl.Pk_executequerymasters.Sp_getopeningbal";
        public const string SaveOpeningBalanceMaster = "dpcdsl.sp_openingbalance";
        /// <summary>
        /// The import procedure name ends in sl and has a capital S in Sp_.
        /// </summary>
        public const string ImportOpeningBalanceMaster = "dpcdsl.Sp_impopeningbalsl";
        public const string GetDataForImportOpBal = "dpcdsl.pk_executequeryutils.sp_gettempacforopbaltran";
        #endregion
        #region Issuer Details
        /// <summary>
        /// Issuer details have a read member only.
        /// </summary>
        public const string GetIssuerDetails = "dpcdsl.Pk_executequerymasters.Sp_getissuerdetails";
        #endregion
        #region Narration Master
        /// <summary>
        /// Narration master procedures are in Pk_cashbankjournal, the journal package.
        /// </summary>
        public const string GetNarrationMasterDetails = "dpcdsl.Pk_cashbankjournal.Sp_getnarrationmaster";
        public const string SaveNarrationMasterDetails = "dpcdsl.Pk_cashbankjournal.sp_updatenarrationmaster";
        #endregion
        #region Account Closure

        /// <summary>
        /// The closure defaults are read from pk_executequerytransactions.
        /// </summary>
        public const string GetAccountClosingDefaultDetails = "dpcdsl.pk_executequerytransactions.sp_getinstclosure";
        /// <summary>
        /// pk_getbodetails and pk_bodetails are two packages: the transfer details and transfer-to
        /// name members use the first, GetBOFreezeLederBal the second.
        /// </summary>
        public const string GetAccountClosingTransferDetails = "dpcdsl.pk_getbodetails.sp_getbodetails";
        /// <summary>
        /// One-to-one closure transfer is saved by the standalone sp_clientBoClosure.
        /// </summary>
        public const string SaveAcClosingTrnsfOneToOne = "dpcdsl.sp_clientBoClosure";
        public const string GettransfertoBoName = "dpcdsl.pk_getbodetails.sp_gettransfertoboname";
        public const string GetBOFreezeLederBal = "dpcdsl.pk_bodetails.sp_getbofreezelederbal";
        #endregion
        #region Document Received Details

        /// <summary>
        /// Document checklist: read in the masters package, save in pk_clientdocuments.
        /// </summary>
        public const string GetDocumentReceivedDetails = "dpcdsl.pk_executequerymasters.sp_getclientchecklist";
        public const string SaveDocumentReceivedDetails = "dpcdsl.pk_clientdocuments.sp_clientchecklist";
        /// <summary>
        /// POA verify sits in this region but goes to pk_verifyunverify, the same package as the BO
        /// verify save.
        /// </summary>
        public const string SavePOAVerifyUnverify = "dpcdsl.pk_verifyunverify.sp_masterpoaverify";
        #endregion
        #region Master POA Details

        /// <summary>
        /// Master POA: read in the masters package, save in pk_poaassignment; the combo list read
        /// is sp_getcmlist.
        /// </summary>
        public const string GetPOAMasterDetails = "dpcdsl.pk_executequerymasters.sp_getmasterpoa";
        public const string SaveMasterPOADetails = "dpcdsl.pk_poaassignment.sp_poaassignment";
        public const string GetPOAComboDetails = "dpcdsl.pk_executequerymasters.sp_getcmlist";

        #endregion

        #region Freeze/Unfreeze Accounts
        
        /// <summary>
        /// Account-level and ISIN-level freezes each have a read, a freeze save and an unfreeze
        /// save in pk_clientfreezeunfreeze.
        /// </summary>
        public const string GetFreezeAccountsDetails = "dpcdsl.pk_executequerytransactions.sp_getclientfreezed";
        public const string SaveFreezeAccountsDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreeze";
        public const string SaveUnFreezeAccountsDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreeze";
        public const string GetFreezeUnFreezeVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getfreezeunfreeze";
        /// <summary>
        /// SaveFreezeUnFreezeVerifyUnverify and SaveClientISINFreezeUnFreezeVerifyUnverify both
        /// hold dpcdsl.SP_instverify, the procedure used by many verify saves in the class, so a
        /// change to that procedure reaches all of them.
        /// </summary>
        public const string SaveFreezeUnFreezeVerifyUnverify = "dpcdsl.SP_instverify";
        public const string GetFreezeClientISINDetails = "dpcdsl.pk_executequerytransactions.sp_getclientisinfreezed";
        public const string SaveFreezeClientISINDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreezeisin";
        public const string SaveUnFreezeClientISINDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreezeisin";
        public const string GetClientISINFreezeUnFreezeVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getisinfreezeunfreeze";
        public const string SaveClientISINFreezeUnFreezeVerifyUnverify = "dpcdsl.SP_instverify";
        #endregion

        #region BO Signatur Scan Details and Preview Details

        /// <summary>
        /// Scan reads and saves are both in pk_scansignatures, which also holds the instruction
        /// scan save further down.
        /// </summary>
        public const string GetScanDetails = "dpcdsl.pk_scansignatures.sp_getsignrecords";
        public const string SaveBOScanDetails = "dpcdsl.pk_scansignatures.sp_scansignature";

        #endregion

        #region CDSL Charges Variation clientwise
        
        /// <summary>
        /// Two variation saves: sp_changefeescode for a charge code and SP_CHANGEFEESCODEALL for
        /// all charges, with the CSV import in the same package.
        /// </summary>
        public const string SaveCDSLChargesVariationDetails = "dpcdsl.pk_chargecodevariation.sp_changefeescode";
        public const string SaveCDSLChargesVariationDetailsAllCharge = "dpcdsl.pk_chargecodevariation.SP_CHANGEFEESCODEALL";
        public const string ImportCDSLChargesVariationFile = "dpcdsl.pk_chargecodevariation.sp_upcustfeesfromcsv";

        #endregion

        #region Client Data Import
        
        /// <summary>
        /// The client data find uses pk_data and the import data read uses pk_bodataimport.
        /// </summary>
        public const string GetQueryFindData = "dpcdsl.pk_data.sp_getclientdata";
        public const string GetDataForClientImport = "dpcdsl.pk_bodataimport.sp_bodataimport";

        #endregion

        #region DIS Verify/Unverify

        /// <summary>
        /// DIS verify reads come from the verify package, but the save is in pk_chequebook, as is
        /// the POA DIS save further down.
        /// </summary>
        public const string GetDISVerifyUnverify = "dpcdsl.Pk_executequeryverify.sp_getbodisrecords";
        public const string SaveDISVerifyUnverify = "dpcdsl.pk_chequebook.spdisverify";

        #endregion

        #region Market Type Details
        
        /// <summary>
        /// Market type read and save are both in pk_othermaster, like the lookup masters below.
        /// </summary>
        public const string GetMarketTypeDetails = "dpcdsl.pk_othermaster.sp_getmarkettype";
        public const string SaveMarketTypeDetails = "dpcdsl.pk_othermaster.sp_savemarkettype";

        #endregion

        #region Fatca Details
        
        /// <summary>
        /// FATCA read and save are both in pk_clientmaster.
        /// </summary>
        public const string GetFatcaDetails = "dpcdsl.pk_clientmaster.sp_getfatcadetails";
        public const string SaveFatcaDetails = "dpcdsl.pk_clientmaster.sp_savefatcadetails";

        #endregion

        #region CMID Details

        /// <summary>
        /// The CMID read uses the POA master lookup; the save is the standalone sp_cmmaster.
        /// </summary>
        public const string GetCMIDDetails = "dpcdsl.pk_executequerymasters.sp_getcmforpoamaster";
        public const string SaveCMIDDetails = "dpcdsl.sp_cmmaster";

        #endregion

        #region BSDACharges Details
        /// <summary>
        /// BSDA charge read and save are both in pk_bsdacharges.
        /// </summary>
        public const string GetBSDAChargesDetails = "dpcdsl.pk_bsdacharges.sp_getbsdadetails";
        public const string SaveBSDAChargesDetails = "dpcdsl.pk_bsdacharges.sp_bsdacharges";

        #endregion

        #region POA DIS Verify/Unverify

        /// <summary>
        /// The POA DIS save is sppoadisverify in pk_chequebook, parallel to spdisverify above.
        /// </summary>
        public const string GetPOADISVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getpoadisrecords";
        public const string SavePOADISVerifyUnverify = "dpcdsl.pk_chequebook.sppoadisverify";

        #endregion

        #region State Master
        /// <summary>
        /// The state master save is named sp_updatestates and lives in the masters query package
        /// with the read.
        /// </summary>
        public const string GetStateMasterDetails = "dpcdsl.pk_executequerymasters.sp_getstates";
        public const string SaveStateMasterDetails = "dpcdsl.pk_executequerymasters.sp_updatestates";

        #endregion

        #region Auto Book DIS

        /// <summary>
        /// Auto DIS read and save are in pk_chequebook, while printing uses pk_executequerymasters.
        /// </summary>
        public const string GetAutoDISClientDetails = "dpcdsl.pk_chequebook.spgetautodisdetails";
        public const string SaveAutoDISClientDetails = "dpcdsl.pk_chequebook.spsaveautodisdetails";
        public const string PrintAutoDISClientDetails = "dpcdsl.pk_executequerymasters.sp_autochqbookprint";

        #endregion

        #region Pincode

        /// <summary>
        /// The pincode master has a read member only.
        /// </summary>
        public const string GetPincodeMaster = "dpcdsl.pk_executequerymasters.sp_getpinmaster";

        #endregion

        #region Countrymaster

        /// <summary>
        /// GetCountryMasater, spelled as written, holds the help procedure text shared with
        /// GetBranch, GetHelp and GetHelpList.
        /// </summary>
        public const string GetCountryMasater = "dpcdsl.pk_help.sp_gethelp";

        #endregion

        #region  Get Combo Master Details for client modify

        /// <summary>
        /// The CDSL masters for client modify combos are read through pk_executequeryutils.
        /// </summary>
        public const string GetCDSLMasters = "dpcdsl.pk_executequeryutils.sp_getcdslmasters";

        #endregion

        #region Create Multiple CDSL Lookup Master

        /// <summary>
        /// Every member of this region is a get and save pair in pk_othermaster; the save name
        /// usually swaps get for save in the read name.
        /// </summary>
        public const string GetCustCategory = "dpcdsl.pk_othermaster.sp_getcustcategory";
        public const string SaveCustCategory = "dpcdsl.pk_othermaster.sp_savecustcategory";
        public const string GetCustProduct = "dpcdsl.pk_othermaster.sp_getcustproduct";
        public const string SaveCustProduct = "dpcdsl.pk_othermaster.sp_savecustproduct";
        public const string GetCustStatus = "dpcdsl.pk_othermaster.sp_getcuststatus";
        public const string SaveCustStatus = "dpcdsl.pk_othermaster.sp_savecuststatus";
        /// <summary>
        /// The sub-status save is sp_savecustsubstatus while its read is sp_getsubstatus, without
        /// cust, so save names here cannot always be derived from read names.
        /// </summary>
        public const string GetCustSubStatus = "dpcdsl.pk_othermaster.sp_getsubstatus";
        public const string SaveCustSubStatus = "dpcdsl.pk_othermaster.sp_savecustsubstatus";
        public const string GetCustEducation = "dpcdsl.pk_othermaster.sp_getcusteducation";
        public const string SaveCustEducation = "dpcdsl.pk_othermaster.sp_savecusteducation";
        public const string GetCustNationality = "dpcdsl.pk_othermaster.sp_getnationality";
        public const string SaveCustNationality = "dpcdsl.pk_othermaster.sp_savenationality";
        public const string GetGeographicalMaster = "dpcdsl.pk_othermaster.sp_getgeolookup";
        public const string SaveGeographicalMaster = "dpcdsl.pk_othermaster.sp_savegeolookup";
        public const string GetLanguageLookup = "dpcdsl.pk_othermaster.sp_getlanguagelookup";
        public const string SaveLanguageLookup = "dpcdsl.pk_othermaster.sp_savelanguagelookup";
        /// <summary>
        /// The annual lookup procedures are sp_getailookup and sp_saveailookup; ai is kept as
        /// written.
        /// </summary>
        public const string GetAnnualLookup = "dpcdsl.pk_othermaster.sp_getailookup";
        public const string SaveAnnualLookup = "dpcdsl.pk_othermaster.sp_saveailookup";
        public const string GetBillingFrequencyMaster = "dpcdsl.pk_othermaster.sp_getbillingfreq";
        public const string SaveBillingFrequencyMaster = "dpcdsl.pk_othermaster.sp_savebillingfreq";
        public const string GetCaseModeMaster = "dpcdsl.pk_othermaster.sp_getcasemode";
        public const string SaveCaseModeMaster = "dpcdsl.pk_othermaster.sp_savecasemode";
        public const string GetPreferedDPMaster = "dpcdsl.pk_othermaster.sp_getprefereddp";
        public const string SavePreferedDPMaster = "dpcdsl.pk_othermaster.sp_saveprefereddp";
        public const string GetCaseFlagMaster = "dpcdsl.pk_othermaster.sp_getcaseflag";
        public const string SaveCaseFlagMaster = "dpcdsl.pk_othermaster.sp_savecaseflag";
        public const string GetAMCDescriptionMaster = "dpcdsl.pk_othermaster.sp_getamcdesc";
        public const string SaveAMCDescriptionMaster = "dpcdsl.pk_othermaster.sp_saveamcdesc";
        public const string GetBonafiedFlagMaster = "dpcdsl.pk_othermaster.sp_getbonafiedflag";
        public const string SaveBonafiedFlagMaster = "dpcdsl.pk_othermaster.sp_savebonafiedflag";
        public const string GetBOClosureBalanceMaster = "dpcdsl.pk_othermaster.sp_getboclosurebal";
        public const string SaveBOClosureBalanceMaster = "dpcdsl.pk_othermaster.sp_saveboclosurebal";
        public const string GetBOClosureTypeMaster = "dpcdsl.pk_othermaster.sp_getboclosuretype";
        public const string SaveBOClosureTypeMaster = "dpcdsl.pk_othermaster.sp_saveboclosuretype";
        public const string GetBOClosureReasonMaster = "dpcdsl.pk_othermaster.sp_getboclosurereason";
        public const string SaveBOClosureReasonMaster = "dpcdsl.pk_othermaster.sp_saveboclosurereason";
        public const string GetChangeNameReasonMaster = "dpcdsl.pk_othermaster.sp_getchangename";
        public const string SaveChangeNameReasonMaster = "dpcdsl.pk_othermaster.sp_savechangename";
        public const string GetDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_getdocument";
        public const string SaveDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_savedocument";
        /// <summary>
        /// The lower-case p in Getpledgetype and Savepledgetype is part of the member names, which
        /// C# treats as case-sensitive.
        /// </summary>
        public const string Getpledgetype = "dpcdsl.pk_othermaster.sp_getpledgetype";
        public const string Savepledgetype = "dpcdsl.pk_othermaster.sp_savepledgetype";
        public const string GetpledgeSubtype = "dpcdsl.pk_othermaster.sp_getpledgesubtype";
        public const string SavepledgeSubtype = "dpcdsl.pk_othermaster.sp_savepledgesubtype";
        public const string GetClientDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_getcldocuments";
        public const string SaveClientDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_savecldocuments";
        public const string GetDISCancel = "dpcdsl.pk_othermaster.sp_getdiscancel";
        public const string SaveDISCancel = "dpcdsl.pk_othermaster.sp_savediscancel";
        public const string GetDispatchMode = "dpcdsl.pk_othermaster.sp_getdispatchmode";
        public const string SaveDispatchMode = "dpcdsl.pk_othermaster.sp_savedispatchmode";
        public const string GetDISStatus = "dpcdsl.pk_othermaster.sp_getdisstatus";
        public const string SaveDISStatus = "dpcdsl.pk_othermaster.sp_savedisstatus";
        /// <summary>
        /// Freeze lookups in this stretch use shortened procedure names such as freezeacttype,
        /// freezinitby and freezqtytype, not the full words of the member names.
        /// </summary>
        public const string GetFreezeActivationTypeMaster = "dpcdsl.pk_othermaster.sp_getfreezeacttype";
        public const string SaveFreezeActivationTypeMaster = "dpcdsl.pk_othermaster.sp_savefreezeacttype";
        public const string GetFreezedForMaster = "dpcdsl.pk_othermaster.sp_getfreezedfor";
        public const string SaveFreezedForMaster = "dpcdsl.pk_othermaster.sp_savefreezedfor";
        public const string GetFreezeInitiatedBy = "dpcdsl.pk_othermaster.sp_getfreezinitby";
        public const string SaveFreezeInitiatedBy = "dpcdsl.pk_othermaster.sp_savefreezinitby";
        public const string GetFreezeQuantityType = "dpcdsl.pk_othermaster.sp_getfreezqtytype";
        public const string SaveFreezeQuantityType = "dpcdsl.pk_othermaster.sp_savefreezqtytype";
        public const string GetInstructionPaymentMode = "dpcdsl.pk_othermaster.sp_getinstpaymode";
        public const string SaveInstructionPaymentMode = "dpcdsl.pk_othermaster.sp_saveinstpaymode";
        public const string GetInstructionMode = "dpcdsl.pk_othermaster.sp_getinstmode";
        public const string SaveInstructionMode = "dpcdsl.pk_othermaster.sp_saveinstmode";
        public const string GetFreezeReason = "dpcdsl.pk_othermaster.sp_getfreezreason";
        public const string SaveFreezeReason = "dpcdsl.pk_othermaster.sp_savefreezreason";
        /// <summary>
        /// Another unmatched pair: the read is sp_getfreesuboption and the save
        /// sp_savefreezsuboption.
        /// </summary>
        public const string GetFreezeSubOption = "dpcdsl.pk_othermaster.sp_getfreesuboption";
        public const string SaveFreezeSubOption = "dpcdsl.pk_othermaster.sp_savefreezsuboption";
        public const string GetStatementFrequency = "dpcdsl.pk_othermaster.sp_getstatementfreq";
        public const string SaveStatementFrequency = "dpcdsl.pk_othermaster.sp_savestatementfreq";
        public const string GetAccountType = "dpcdsl.pk_othermaster.sp_getaccounttype";
        public const string SaveAccountType = "dpcdsl.pk_othermaster.sp_saveaccounttype";
        public const string GetInstructionTransfer = "dpcdsl.pk_othermaster.sp_getinsttrf";
        public const string SaveInstructionTransfer = "dpcdsl.pk_othermaster.sp_saveinsttrf";
        /// <summary>
        /// CDSL pledge type and subtype lookups are separate from the pledgetype and pledgesubtype
        /// lookups above, each with its own procedures.
        /// </summary>
        public const string GetCdslPledgeType = "dpcdsl.pk_othermaster.sp_getcdslpledgetype";
        public const string SaveCdslPledgeType = "dpcdsl.pk_othermaster.sp_savecdslpledgetype";
        public const string GetCdslPledgeSubType = "dpcdsl.pk_othermaster.sp_getcdslpledgesubtype";
        public const string SaveCdslPledgeSubType = "dpcdsl.pk_othermaster.sp_savecdslpledgesubtype";
        public const string GetConsentFlag = "dpcdsl.pk_othermaster.sp_getconsentflag";
        public const string SaveConsentFlag = "dpcdsl.pk_othermaster.sp_saveconsentflag";
        public const string GetSegmentMaster = "dpcdsl.pk_othermaster.sp_getsegmentmaster";
        public const string SaveSegmentMaster = "dpcdsl.pk_othermaster.sp_savesegmentmaster";

        #endregion

        #region  Authorized Menu

        /// <summary>
        /// The authorized menu read carries the wpf suffix, like several other menu procedures.
        /// </summary>
        public const string GetAuthorizedMenu = "dpcdsl.pk_executequeryutils.sp_getmenudetailswpf";

        #endregion

        #region HelpList

        /// <summary>
        /// GetHelpList is the fourth alias of pk_help.sp_gethelp.
        /// </summary>
        public const string GetHelpList = "dpcdsl.pk_help.sp_gethelp";

        #endregion

        #region  SignatureList

        /// <summary>
        /// The signature list is read through the masters package.
        /// </summary>
        public const string GetSignatureList = "dpcdsl.pk_executequerymasters.sp_getsignature";

        #endregion

        #region  Save User Config

        /// <summary>
        /// User config save is standalone; the menu hit member points at sp_dailyhitswpf.
        /// </summary>
        public const string SaveUserConfig = "dpcdsl.sp_userconfig";
        public const string GetMenuHit = "dpcdsl.sp_dailyhitswpf";

        #endregion

        #region

        /// <summary>
        /// This region has no title. CheckISIN holds exactly the same text as CheckISINDetails in
        /// the instruction entry region.
        /// </summary>
        public const string CheckPan = "dpcdsl.pk_executequerymasters.sp_checkpan";
        public const string CheckISIN = "dpcdsl.Pk_executequerymasters.sp_getisindetails";
        /// <summary>
        /// The layout config save is standalone, separate from SaveLayoutDetails in
        /// pk_reportimagedata.
        /// </summary>
        public const string SaveLayoutUserConfig = "dpcdsl.sp_userlayoutconfig";

        #endregion

        #region  Bank Reco
        
        /// <summary>
        /// The bank details procedure is named get_bankdetails, without the sp_ prefix most names
        /// use.
        /// </summary>
        public const string GetBankDetails = "dpcdsl.pk_bankreco.get_bankdetails";

        #endregion

        #region  Common Combo
        
        /// <summary>
        /// The charge code combo reads the variation charges through the masters package.
        /// </summary>
        public const string GetCDSLChargeCode = "dpcdsl.pk_executequerymasters.sp_getchargesvariation";

        #endregion

        #region multiple summary billing frequency fee code

        /// <summary>
        /// All four billing summary members are in pk_executequeryMis: frequency and fees code,
        /// each as a summary and a details procedure.
        /// </summary>
        public const string GetBillingFrqSummary = "dpcdsl.pk_executequeryMis.sp_getbillingfreqsummary";
        public const string GetBillingFreqDetails = "dpcdsl.pk_executequeryMis.sp_getbillingfreqdetails";
        public const string GetFeesCodeSummary = "dpcdsl.pk_executequeryMis.sp_getmultifeescodesum";
        public const string GetFeesCodeDetails = "dpcdsl.pk_executequeryMis.sp_getmultifeescodedet";

        #endregion

        #region  Holding
        /// <summary>
        /// Client holding is read through the utility package.
        /// </summary>
        public const string GetClientHolding = "dpcdsl.pk_executequeryutils.sp_getclientholdingquery";

        #endregion

        #region Transa Stat to Excel

        /// <summary>
        /// The transaction statement Excel export is in pk_excel.
        /// </summary>
        public const string ExportToExcelForTranStat = "dpcdsl.pk_excel.sp_transactionstat";

        #endregion

        #region  Bill
        
        /// <summary>
        /// Global bill and client bill reads both sit in pk_executequeryutils.
        /// </summary>
        public const string GetGlobBill = "dpcdsl.pk_executequeryutils.sp_getglobbillquery";
        /// <summary>
        /// GetBoCompany holds the same text as GetChargesFirstData in the second Bill region, so
        /// the two are aliases.
        /// </summary>
        public const string GetBoCompany = "dpcdsl.pk_executequeryutils.sp_getclientbillquery";
        public const string GetBoCompanyClientStatus = "dpcdsl.pk_executequeryutils.sp_getclienttranquery";

        #endregion

        #region Company to excel

        /// <summary>
        /// sp_getcompanydetail here and sp_getcompanydetails in GetCompanyDetails differ by a final
        /// s; both are in pk_executequeryutils and are separate procedures.
        /// </summary>
        public const string GetCompanyAddr = "dpcdsl.pk_executequeryutils.sp_getcompanydetail";

        #endregion
        
        #region Client Info

        /// <summary>
        /// Client information uses pk_clientinformationnew, and the LD ledger balance the
        /// standalone sp_ldledgerbal.
        /// </summary>
        public const string GetClientInfo = "dpcdsl.pk_clientinformationnew.sp_clientinformation";
        public const string GetClientInfoLdBal = "dpcdsl.sp_ldledgerbal";

        #endregion

        #region Bill
        
        /// <summary>
        /// This second Bill region repeats an earlier region title and holds an alias of
        /// GetBoCompany.
        /// </summary>
        public const string GetChargesFirstData = "dpcdsl.pk_executequeryutils.sp_getclientbillquery";

        #endregion

        #region Report Settings

        /// <summary>
        /// Report settings procedures are in pk_ReportImageData; the default read is named
        /// get_defaultreportsetting without the sp_ prefix.
        /// </summary>
        public const string GetDefaultReportSetting = "dpcdsl.pk_ReportImageData.get_defaultreportsetting";
        public const string SavingTemplate = "dpcdsl.pk_ReportImageData.sp_SaveReportSettings";
        public const string UpdateSelectedTemplate = "dpcdsl.pk_ReportImageData.SP_InsertUpdateTemplate";

        #endregion

        #region SPforReportTransactionBreakup

        /// <summary>
        /// The breakup and its zoom use pk_cdslservicetaxnew, while the GST zoom below uses
        /// pk_cdslservicetaxgst.
        /// </summary>
        public const string GetReportTransactionBreakup = "dpcdsl.pk_cdslservicetaxnew.sp_cdslallservicetaxquery";
        public const string GetReportTransactionBreakupZoom = "dpcdsl.pk_cdslservicetaxnew.sp_cdslfeeservicetaxquery";
        public const string GetReportTransactionBreakupZoomGST = "dpcdsl.pk_cdslservicetaxgst.sp_cdslfeeservicetaxquery";

        #endregion
        

        #region To Get Holding Pattern Client Wise
        /// <summary>
        /// Client-wise exposure is read through pk_clexposure.sp_clexposure.
        /// </summary>
        public const string GetReportHoldingPatternClientWise = "dpcdsl.pk_clexposure.sp_clexposure";
        #endregion

        #region To Get Holding Pattern Isin Wise
        /// <summary>
        /// PK_CLexposure differs from pk_clexposure above only in case; the ISIN-wise procedure is
        /// SP_ISexposure.
        /// </summary>
        public const string GetReportHoldingPatternIsinWise=  "dpcdsl.PK_CLexposure.SP_ISexposure";

        #endregion

        #region Report Of Service Tax Register
        /// <summary>
        /// Plain and GST service tax registers are two procedures in PK_DATA.
        /// </summary>
        public const string GetReportServiceTaxRegistor = "dpcdsl.PK_DATA.sp_servicetaxcal";
        public const string GetReportServiceTaxGstRegistor = "dpcdsl.PK_DATA.sp_servicetaxgstcal";

        #endregion

        #region To Get Unused Slip report
        /// <summary>
        /// The unused slip report reads sp_getdatafordislet in PK_DATA.
        /// </summary>
        public const string GetReportUnusedSlip = "dpcdsl.PK_DATA.sp_getdatafordislet";
        #endregion

        #region TO Get amc refund report
        /// <summary>
        /// AMC refund status uses pk_amcrefundnew.
        /// </summary>
        public const string GetReportAmcRefund = "dpcdsl.pk_amcrefundnew.sp_refundstatus";
        #endregion
        
        #region  Freeze Module For Debit/Credit Flow
        /// <summary>
        /// The debit/credit ageing save is sp_freezeaccount in the transactions package.
        /// </summary>
        public const string SaveDebitcredtAgeingAnalysis = "dpcdsl.pk_executequerytransactions.sp_freezeaccount";
        #endregion

        //Export to Excel for Closing Balance Reco  & Statements
        public const string GetDataForBillCompare = "dpcdsl.pk_billtran.sp_trnbillcompSL";
        //For Bank Reconciliation

        public const string GetExcelBankRecoReport = "dpcdsl.pk_bankrecoexcel.sp_bankrecoexcel";

        /// <summary>
        /// Lies outside any region. Its package pk_cdslservicetaxGST matches the GST zoom package
        /// above apart from letter case.
        /// </summary>
        public const string GetReportTransactionBreakupGST = "dpcdsl.pk_cdslservicetaxGST.sp_cdslallservicetaxquery";

        /// <summary>
        /// Corporate action ISIN details share pk_corporateaction with ImportDPC2.
        /// </summary>
        public const string GetCaisinDetails = "dpcdsl.pk_corporateaction.sp_getcaisindetails";

        /// <summary>
        /// Layout saving goes through pk_reportimagedata, the package the Report Settings members
        /// write as pk_ReportImageData.
        /// </summary>
        public const string SaveLayoutDetails = "dpcdsl.pk_reportimagedata.sp_savelayout";

        #region Dmat Entry Details

        /// <summary>
        /// Demat reads go through pk_executequerytransactions, while the save and check are
        /// standalone.
        /// </summary>
        public const string GetDemat = "dpcdsl.pk_executequerytransactions.sp_getdematwpf";
        public const string SaveDemat = "dpcdsl.sp_Demat";
        /// <summary>
        /// The demat detail check is a standalone procedure alongside the save.
        /// </summary>
        public const string CheckDematDetails = "dpcdsl.sp_checkdematdetails";

        #endregion

        #region Remat Entry Details

        /// <summary>
        /// Remat follows the demat shape: a transactions package read and a standalone save.
        /// </summary>
        public const string GetRematDetails = "dpcdsl.pk_executequerytransactions.sp_getrematdetails";
        public const string SaveRemat = "dpcdsl.sp_remat";

        #endregion

        #region Demat Reject Entry Details

        /// <summary>
        /// Demat reject remarks are read in the transactions package, whose read name is spelled
        /// dematrject.
        /// </summary>
        public const string GetDematRejectRemark = "dpcdsl.pk_executequerytransactions.sp_getdematrject";
        public const string SaveDematRejectRemark = "dpcdsl.sp_dematremark";
        /// <summary>
        /// The remat reject remark save sits in pk_executequerytransactions, whereas the demat one
        /// is the standalone sp_dematremark.
        /// </summary>
        public const string SaveRematRejectRemark = "dpcdsl.pk_executequerytransactions.sp_rematremark";

        #endregion

        #region Destat Entry Details

        /// <summary>
        /// Destat has two reads, a general one and a DRF one, both with the wpf suffix.
        /// </summary>
        public const string GetDestat = "dpcdsl.pk_executequerytransactions.sp_getdestatdetailswpf";

        public const string GetDestatDrf = "dpcdsl.pk_executequerytransactions.sp_getdestatdetailsdrfwpf";

        /// <summary>
        /// One destat save serves both reads above.
        /// </summary>
        public const string SaveDestat = "dpcdsl.sp_destat";

        #endregion

        #region Restat Entry Details

        /// <summary>
        /// Restat reads in the transactions package; its save carries the wpf suffix.
        /// </summary>
        public const string GetRestatDetails = "dpcdsl.pk_executequerytransactions.sp_getrestatdetails";
        public const string SaveRestat = "dpcdsl.sp_restatwpf";

        #endregion

        #region DR STATUS DETAILS

        /// <summary>
        /// DR status has a read member only.
        /// </summary>
        public const string GetDrStatusDetails = "dpcdsl.pk_executequerytransactions.sp_getdrstatus";

        #endregion

        #region Dmat Verify/Unverify Details

        /// <summary>
        /// Demat verify reads through the verify package and saves through SP_instverify.
        /// </summary>
        public const string GetDematVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getdematrecords";
        public const string SaveDematVerifyUnverify = "dpcdsl.SP_instverify";
        /// <summary>
        /// Demat verify rejects use the separate sp_dematrejremark, not the shared verify
        /// procedure.
        /// </summary>
        public const string SaveDematVerifyReject = "dpcdsl.sp_dematrejremark";

        #endregion

        #region Destat Verify/Unverify Details

        public const string GetDestatVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getdestatverify";
        /// <summary>
        /// The destat, remat and restat verify saves write sp_instverify in lower case, while the
        /// demat one uses SP_instverify; the texts differ only in case.
        /// </summary>
        public const string SaveDestatVerifyUnverify = "dpcdsl.sp_instverify";

        #endregion

        #region Remat Verify/Unverify Details

        public const string GetRematVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getrematverify";
        public const string SaveRematVerifyUnverify = "dpcdsl.sp_instverify";

        #endregion

        #region Restat Verify/Unverify Details

        public const string GetRestatVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getrestatverify";
        public const string SaveRestatVerifyUnverify = "dpcdsl.sp_instverify";

        #endregion

        #region BO INTERNAL REJECT DETAILS

        /// <summary>
        /// Every internal reject and revoke region from here to Internal Reject Help uses
        /// pk_internalrejection, pairing an sp_get read with a save named after the action.
        /// </summary>
        public const string GetBOInternalReject = "dpcdsl.pk_internalrejection.sp_getboreject";
        public const string SaveBOInternalReject = "dpcdsl.pk_internalrejection.sp_boreject";

        #endregion

        #region BO INTERNAL REJECT REVOKE DETAILS

        /// <summary>
        /// Each reject region is followed by a revoke region with matching sp_get...revoke and
        /// sp_...revoke procedures.
        /// </summary>
        public const string GetBOInternalRevoke = "dpcdsl.pk_internalrejection.sp_getborevoke";
        public const string SaveBOInternalRevoke = "dpcdsl.pk_internalrejection.sp_borevoke";

        #endregion

        #region INSTRUCTION INTERNAL REJECT DETAILS

        /// <summary>
        /// GetInstructionRejectDetails has the same text as GetInstructionDetails in the
        /// instruction entry region.
        /// </summary>
        public const string GetInstructionRejectDetails = "dpcdsl.pk_bodetails.sp_getrecs";
        /// <summary>
        /// Matches GetInstructionDetailsForUpdate except that the package there is written
        /// Pk_executequerytransactions with a capital P.
        /// </summary>
        public const string GetInstructionRejectDetailsForUpdate = "dpcdsl.pk_executequerytransactions.sp_getinstructiondetails";
        public const string GetEditInstructionRejectDetails = "dpcdsl.pk_internalrejection.sp_getinstreject";
        public const string SaveInstructionReject = "dpcdsl.pk_internalrejection.sp_instructionreject";

        #endregion

        #region INSTRUCTION INTERNAL REJECT REVOKE DETAILS

        public const string GetInstructionRevokeDetails = "dpcdsl.pk_internalrejection.sp_getinstrevoke";
        /// <summary>
        /// The slip total read sits beside the instruction revoke in the same package.
        /// </summary>
        public const string GetTotalSlipDetails = "dpcdsl.pk_internalrejection.sp_getsliptotal";
        public const string SaveInstructionRevoke = "dpcdsl.pk_internalrejection.sp_instructionrevoke";

        #endregion

        #region DEMAT INTERNAL REJECT DETAILS 

        public const string GetDematInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getdematreject";
        public const string SaveDematInternalReject = "dpcdsl.pk_internalrejection.sp_dematreject";

        #endregion

        #region DEMAT INTERNAL REJECT REVOKE DETAILS

        public const string GetDematInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getdematrevoke";
        public const string SaveDematInternalRevoke = "dpcdsl.pk_internalrejection.sp_dematrevoke";

        #endregion

        #region PLEDGE INTERNAL REJECT DETAILS 

        public const string GetPledgeInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getpledgereject";
        public const string SavePledgeInternalReject = "dpcdsl.pk_internalrejection.sp_pledgereject";

        #endregion

        #region PLEDGE INTERNAL REJECT REVOKE DETAILS

        public const string GetPledgeInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getpledgerevoke";
        public const string SavePledgeInternalRevoke = "dpcdsl.pk_internalrejection.sp_pledgerevoke";

        #endregion

        #region REMAT INTERNAL REJECT DETAILS

        public const string GetRematInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getrematreject";
        public const string SaveRematInternalReject = "dpcdsl.pk_internalrejection.sp_rematreject";

        #endregion

        #region REMAT INTERNAL REJECT REVOKE DETAILS

        public const string GetRematInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getrematrevoke";
        public const string SaveRematInternalRevoke = "dpcdsl.pk_internalrejection.sp_rematrevoke";

        #endregion

        #region DESTAT INTERNAL REJECT DETAILS 

        public const string GetDestatInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getdestatreject";
        public const string SaveDestatInternalReject = "dpcdsl.pk_internalrejection.sp_destatreject";

        #endregion

        #region DESTAT INTERNAL REJECT REVOKE DETAILS

        public const string GetDestatInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getdestatrevoke";
        public const string SaveDestatInternalRevoke = "dpcdsl.pk_internalrejection.sp_destatrevoke";

        #endregion

        #region RESTAT INTERNAL REJECT DETAILS

        public const string GetRestatInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getrestatreject";
        public const string SaveRestatInternalReject = "dpcdsl.pk_internalrejection.sp_restatreject";

        #endregion

        #region RESTAT INTERNAL REJECT  REVOKE DETAILS

        public const string GetRestatInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getrestatrevoke";
        public const string SaveRestatInternalRevoke = "dpcdsl.pk_internalrejection.sp_restatrevoke";

        #endregion

        #region Internal Reject Help

        /// <summary>
        /// GetInternalRejectHelpDetails and GetInstructionRejectHelpDetails hold identical text,
        /// two aliases for one procedure.
        /// </summary>
        public const string GetInternalRejectHelpDetails = "dpcdsl.pk_internalrejection.sp_getinternalrejecthelp";
        public const string GetInstructionRejectHelpDetails = "dpcdsl.pk_internalrejection.sp_getinternalrejecthelp";

        #endregion

        #region Instruction Entry Click Event Start

        /// <summary>
        /// The on-market and early pay-in save is the standalone Sp_onmarket.
        /// </summary>
        public const string SaveOnMarketEarlyPayIn = "dpcdsl.Sp_onmarket";
        public const string GetInstructionDetailsForUpdate = "dpcdsl.Pk_executequerytransactions.sp_getinstructiondetails";
        public const string GetInstructionDetails = "dpcdsl.pk_bodetails.sp_getrecs";
        /// <summary>
        /// Interdepository and off-market saves are standalone procedures carrying the wpf suffix.
        /// </summary>
        public const string SaveInterdepository = "dpcdsl.sp_interdepowpf";
        public const string SaveOffMarket = "dpcdsl.sp_offmarketwpf";
        public const string CheckISINDetails = "dpcdsl.Pk_executequerymasters.sp_getisindetails";
        /// <summary>
        /// Loose slip checks use PK_getbodetails, the same package name as pk_getbodetails in
        /// Account Closure apart from case.
        /// </summary>
        public const string CheckSlipForLooseSlip = "dpcdsl.PK_getbodetails.sp_checkslipnumber";
        public const string GetBoHoldingForLooseSlip = "dpcdsl.PK_getbodetails.sp_getboholding";

        #endregion Instruction Entry Click Event End

        #region Instruction Reconciliation 

        /// <summary>
        /// Slip reconciliation reads and the Excel export are in pk_slipreco; the save is the
        /// standalone sp_allslipreco.
        /// </summary>
        public const string GetSlipReconciliation = "dpcdsl.pk_slipreco.sp_instslipsnew";
        public const string GetSlipGridDetails = "dpcdsl.pk_slipreco.sp_slipdetails";
        public const string SaveSlipReco = "dpcdsl.sp_allslipreco";
        public const string ExcelSlipReconciliation = "dpcdsl.pk_slipreco.sp_instslipsexcel";

        #endregion Instruction Reconciliation End

        #region Instruction Status Module

        /// <summary>
        /// Instruction status members mirror the reconciliation names in pk_inststatus: instslips,
        /// slipdetails and instslipsexcel.
        /// </summary>
        public const string ExcelInstructionStatus = "dpcdsl.pk_inststatus.sp_instslipsexcel";
        public const string GetInstructionStatus = "dpcdsl.pk_inststatus.sp_instslips";
        public const string GetInstructionStatusGrid = "dpcdsl.pk_inststatus.sp_slipdetails";
        /// <summary>
        /// POA instruction records come from pk_bodetails, next to the sp_getrecs read used for
        /// instructions.
        /// </summary>
        public const string GetPOAINstructionDetails = "dpcdsl.pk_bodetails.sp_getpoarecs";
        /// <summary>
        /// The instruction count uses the standalone sp_checkinwardentry.
        /// </summary>
        public const string GetNoOfInstructions = "dpcdsl.sp_checkinwardentry";
        public const string GetInstructionStatusReportList = "dpcdsl.pk_inststatus.sp_instsummary";

        #endregion Instruction Status End

        #region Verify Module

        /// <summary>
        /// On-market, off-market, interdepository and early pay-in each have a verify read in the
        /// verify package.
        /// </summary>
        public const string GetInstructionVerifyOnMarket = "dpcdsl.pk_executequeryverify.sp_getinstonmarket";
        public const string GetInstructionVerifyOffMarket = "dpcdsl.pk_executequeryverify.sp_getinstoffmarket";
        public const string GetInstructionVerifyInterdepository = "dpcdsl.pk_executequeryverify.sp_getinstinterdepository";
        public const string GetInstructionVerifyEarlyPayIn = "dpcdsl.Pk_executequeryverify.Sp_getinstearlypayin";
        /// <summary>
        /// SaveInstructionVerify writes Sp_instverify, a third capitalisation of the shared verify
        /// procedure.
        /// </summary>
        public const string SaveInstructionVerify = "dpcdsl.Sp_instverify";

        #endregion Verify Module End

        #region ScanInstructionDetails
        
        /// <summary>
        /// Instruction scan read is in the transactions package, save in pk_scansignatures and the
        /// zip update in pk_exportcdsldata.
        /// </summary>
        public const string GetScanInstructionDetails = "dpcdsl.pk_executequerytransactions.sp_getinstformdetails";
        public const string SaveScanInstructionDetails = "dpcdsl.pk_scansignatures.sp_scaninstructions";
        public const string UpdateScanInstructionZip = "dpcdsl.pk_exportcdsldata.sp_updatezipinst";

        #endregion

        #region BO Closre Instruction Verify and Re-verify

        /// <summary>
        /// BO closure verify read and save are separate from the shared verify procedure; the save
        /// is sp_instverifyboclosureSL.
        /// </summary>
        public const string GetBoClosureInstVerifyReVerifyData = "dpcdsl.pk_executequeryverify.sp_getinstboclosurerecords";

        public const string SaveBoClosureInstVerifyReVerifyData = "dpcdsl.sp_instverifyboclosureSL";

        #endregion

        #region Margin Invocation Request

        /// <summary>
        /// Margin invocation help, read and save are all in pk_marginconfiscate.
        /// </summary>
        public const string GetMarginInvocationReqHelp = "dpcdsl.pk_marginconfiscate.spmarginconfiscatehelp";
        public const string GetMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_getmarginconfiscate";
        public const string SaveMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_marginconfiscate";

        #endregion

        #region Click Event for Margin PLedge

        /// <summary>
        /// Margin pledge read, save and name lookup are all in pk_marginpledge.
        /// </summary>
        public const string GetMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_getpledgedata";
        public const string SaveMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_marginpledge";
        /// <summary>
        /// MPGetBOName and GetBOName in the pledge region both fetch a BO name, through
        /// pk_marginpledge.sp_getboname and pk_pledge.getboname.
        /// </summary>
        public const string MPGetBOName = "dpcdsl.pk_marginpledge.sp_getboname";

        #endregion

        #region Click Event for Pledge

        /// <summary>
        /// The pledge BO read is in the transactions package; details, save and accept are in
        /// pk_pledge.
        /// </summary>
        public const string GetPledgeBo = "dpcdsl.pk_executequerytransactions.sp_getpledgewpf";
        public const string GetPledgeDetails = "dpcdsl.pk_pledge.spgetpledgedetails";
        public const string SavePledgeDetails = "dpcdsl.pk_pledge.sppledge";
        public const string SavePledgeAcceptReject = "dpcdsl.pk_pledge.sppledgeaccept";
        /// <summary>
        /// External pledgor accept is spextpledgeaccept; the external unpledgor save further down
        /// is spextpledgeacceptwpf, a separate procedure.
        /// </summary>
        public const string SaveExternalPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spextpledgeaccept";
        /// <summary>
        /// Holdings are read from pk_bodetails, not from the pledge package.
        /// </summary>
        public const string GetHoldingDetails = "dpcdsl.pk_bodetails.sp_getholding";
        public const string GetBOName = "dpcdsl.pk_pledge.getboname";

        #endregion

        #region Click Event for Pledge Verify/ Unverify

        /// <summary>
        /// The pledge, margin pledge and margin repledge verify regions all hold the same read
        /// text, Pk_Executequeryverify.Sp_getpledgerecords, and the same save, SP_instverify.
        /// </summary>
        public const string GetPledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        public const string SavePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";

        #endregion
        #region Click Event for Margin Pledge Verify/ Unverify

        public const string GetMarginePledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        public const string SaveMarginePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";

        #endregion
        #region Click Event for Margin RePledge Verify/ Unverify


        public const string GetMargineRePledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        public const string SaveMargineRePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";
        #endregion
        #region Margin Unpledge
        /// <summary>
        /// pk_marginUnpledge in the help and read members and pk_marginunpledge in the save differ
        /// only in case.
        /// </summary>
        public const string MarginHelp = "dpcdsl.pk_marginUnpledge.spmarginunpledgehelp";
        public const string GetMaginUnPledgeDetails = "dpcdsl.pk_marginUnpledge.spgetmarginunpledge";
        public const string SaveMarginUnPledgeDetails = "dpcdsl.pk_marginunpledge.sp_marginunpledge";
        #endregion

        #region Click Event for Margin RePledge

        /// <summary>
        /// Margin repledge read and save are in pk_marginRepledge; the save name is spelled
        /// spmarginrepladgedetais.
        /// </summary>
        public const string GetMaginRePledgeDetails = "dpcdsl.pk_marginRepledge.spmarginrepledge";
        public const string SaveMarginRePledgeDetails = "dpcdsl.pk_marginRepledge.spmarginrepladgedetais";
        #endregion

        #region Click Event for UnPledge

        /// <summary>
        /// Unpledge read and save carry the wpf suffix in pk_pledge; the package is written
        /// Pk_pledge and Pk_Pledge.
        /// </summary>
        public const string GetUnPledgeDetails = "dpcdsl.Pk_pledge.Spunpledgewpf";
        public const string SaveUnPledgeDetails = "dpcdsl.Pk_Pledge.spunpledgedetailswpf";
        public const string SaveUnpledgeAcceptRejectDetails = "dpcdsl.Pk_pledge.spunpledgeaccept";

        #endregion

        #region Click Event for UnPledge Verify

        /// <summary>
        /// Unpledge verify and unverify each have a plain and an accept variant in pk_pledge.
        /// </summary>
        public const string GetUnPledgeVerifyDetails = "dpcdsl.pk_pledge.SPVERIFYUNPLEDGE";
        public const string GetUnpledgeVerifyAcptRjctDetails = "dpcdsl.pk_pledge.spverifyunpledgeaccept";

        #endregion

        #region Click Event for UnPledge UN-Verify

        public const string GetUnPledgeUnVerifyDetails = "dpcdsl.pk_pledge.SPUNVERIFYUNPLEDGE";
        public const string GetUnpledgeUnVerifyAcptRjctDetails = "dpcdsl.pk_pledge.spunverifyunpledgeaccept";

        #endregion

        #region Save Unpledge Verify Unverify Deatils

        /// <summary>
        /// The unpledge verify and unverify save is SP_instverify, shared with the other verify
        /// saves.
        /// </summary>
        public const string SaveUnPledgeVerifyUnVerifyDetails = "dpcdsl.SP_instverify";

        #endregion


        #region Cash Bank Journal 

        /// <summary>
        /// Cash bank masters, BO id and the receipt/payment save are all in the cash bank journal
        /// package.
        /// </summary>
        public const string GetCashBankDetails = "dpcdsl.pk_cashbankjournal.Sp_getcashbankmasters";
        public const string GetCashBankBOID = "dpcdsl.pk_cashbankjournal.sp_getcashbankboid";
        public const string SaveCashBankReceiptPayment = "dpcdsl.Pk_cashbankjournal.sp_updateCashBank";

        #endregion

        #region  Journal Voucher

        /// <summary>
        /// Journal masters, the series search and the journal save sit in the same package as the
        /// cash bank members.
        /// </summary>
        public const string GetJournalVoucherDetails = "dpcdsl.Pk_cashbankjournal.Sp_getjournalmasters";
        public const string GetJVSeriesSearchFilter = "dpcdsl.pk_cashbankjournal.sp_getcbjventered";
        public const string SaveJournalDetails = "dpcdsl.pk_cashbankjournal.sp_updatejournal";

        #endregion

        #region Generate Invoice

        /// <summary>
        /// Invoice reads, the state lookup and the invoice generation are in pk_cashbankjournal.
        /// </summary>
        public const string GetJVInvoiceCreationDetails = "dpcdsl.pk_cashbankjournal.sp_getinvoice";
        public const string GetStateDetails = "dpcdsl.pk_cashbankjournal.sp_getstate";

        public const string SaveInvoice = "dpcdsl.pk_cashbankjournal.sp_generateinvoice";

        #endregion

        #region Confiscate

        /// <summary>
        /// Confiscate reads, the edit read and the save are in pk_pledge, with verify and unverify
        /// reads beside them.
        /// </summary>
        public const string GetConfiscateDetails = "dpcdsl.pk_pledge.spconfiscatewpf";
        public const string GetConfiscateEditDetails = "dpcdsl.pk_pledge.spconfiscateeditsl";
        public const string SaveConfiscateDetails = "dpcdsl.pk_pledge.spconfiscatedetailswpf";

        public const string GetConfiscateVerifyDetails = "dpcdsl.pk_pledge.spverifyconfiscate";
        public const string GetConfiscateUnverifyDetails = "dpcdsl.pk_pledge.spunverifyconfiscate";

        #endregion

        #region Confiscate Save Verify/Unverify details

        /// <summary>
        /// Confiscate verify and unverify also save through SP_instverify.
        /// </summary>
        public const string SaveConfiscateVerifyUnverifyDetails = "dpcdsl.SP_instverify";

        #endregion

        #region External UnPledgor Accept / Reject 

        /// <summary>
        /// The external unpledgor read is spunpledgeexternal; its save is spextpledgeacceptwpf.
        /// </summary>
        public const string GetExternalUnPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spunpledgeexternal";
        public const string SaveExternalUnPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spextpledgeacceptwpf";

        #endregion

        #region External UnPledgor Accept / Reject  Verify

        /// <summary>
        /// External unpledgor verify and unverify reads are two procedures in pk_pledge.
        /// </summary>
        public const string GetExternalUnPledgorAcceptRejectVerifyDetails = "dpcdsl.pk_pledge.spverifyunpledgeextaccept";
        public const string GetExternalUnPledgorAcceptRejectUnverifyDetails = "dpcdsl.pk_pledge.spunverifyunpledgeextaccept";

        #endregion

        #region External Confiscate Accept/Reject

        /// <summary>
        /// The external confiscate unverify read ends in extrev, while the verify read ends in
        /// extaccept.
        /// </summary>
        public const string GetExternalConfiscateAcceptRejectVerifyDetails = "dpcdsl.pk_pledge.spverifyconfiscateextaccept";
        public const string GetExternalConfiscateAcceptRejectUnverifyDetails = "dpcdsl.pk_pledge.spunverifyconfiscateextrev";


        #endregion

        #region Inward Transaction Processing

        /// <summary>
        /// Inward processing read and save are in pk_executequerytransactions, with a separate read
        /// for cash bank and journal series.
        /// </summary>
        public const string GetInwardTrasactionProcessingDetails = "dpcdsl.pk_executequerytransactions.sp_getinwarddetails";
        public const string SaveInwardTrasactionProcessingDetails = "dpcdsl.pk_executequerytransactions.sp_inward";

        public const string GetCBAndJVSeriesDetails = "dpcdsl.pk_executequerytransactions.sp_inwardotherdata";
        #endregion

        #region Inward Client Transaction Processing

        /// <summary>
        /// Client inward read and save mirror the general inward members with client in their
        /// names.
        /// </summary>
        public const string GetInwardClientDetails = "dpcdsl.pk_executequerytransactions.sp_getclientinwarddetails";
        public const string SaveInwardClientDetails = "dpcdsl.pk_executequerytransactions.sp_inwardclient";

        #endregion

        #region Bank ReconcilitationS

        /// <summary>
        /// Automatic and manual bank reconciliation are two standalone procedures, the manual one
        /// in upper case.
        /// </summary>
        public const string SaveAutoReco = "dpcdsl.sp_bankautoreco";
        public const string SaveManualReco = "dpcdsl.SP_BANKMANUALRECO";
              

        #endregion

        #region Courier Doc Receive Entry

        /// <summary>
        /// Courier document receipts are saved through pk_courier.
        /// </summary>
        public const string savecourierDocdetails = "dpcdsl.pk_courier.sp_savecourierDocdetails";

        #endregion

        #region Inward Outward Register

        /// <summary>
        /// The inward/outward register save is standalone.
        /// </summary>
        public const string SaveInwardOutwardRegister = "dpcdsl.sp_inwardoutwardreg";

        #endregion

        #region ADDITIONAL CHARGES DEBITED DETAILS

        /// <summary>
        /// Additional charges are read through pk_data and saved by the standalone
        /// sp_additionalchargeswpf.
        /// </summary>
        public const string GetAdditionalChg = "dpcdsl.pk_data.sp_getdataforadditionalchg";
        public const string SaveAdditionalChg = "dpcdsl.sp_additionalchargeswpf";

        #endregion


        #region ADDITIONAL BULK CHARGES DEBITED DETAILS

        /// <summary>
        /// Bulk additional charges have a pk_data read, a standalone import and a separate
        /// standalone save.
        /// </summary>
        public const string GetBulkAdditionalChg = "dpcdsl.pk_data.sp_getdataforBulkadditionalchg";
        public const string SaveBulkAdditionalChgImport = "dpcdsl.sp_bulkaddchgimport";
        public const string SaveBulkAdditionalChg = "dpcdsl.sp_ADDITIONALBulkCHARGES";

        #endregion

        #region Bill Entry

        /// <summary>
        /// Bill entry splits into check procedures in pk_billGenCheck and generation procedures in
        /// pk_billgennewSLBO.
        /// </summary>
        public const string GetBillLoadcheck = "dpcdsl.pk_billGenCheck.sp_BillLoadcheck";
        public const string GetBillRefreshCheckforMissData = "dpcdsl.pk_billGenCheck.sp_BillRefreshCheckforMissData";
        public const string GetBillCheckDataforMissData = "dpcdsl.pk_billGenCheck.sp_BillCheckDataforMissData";
        public const string GetBillCheckDataforMissRate = "dpcdsl.pk_billGenCheck.sp_BillCheckDataforMissRate";

        /// <summary>
        /// Missing-data and missing-rate saves live in the check package next to the reads of the
        /// same data.
        /// </summary>
        public const string SaveBillGenMissData = "dpcdsl.pk_billGenCheck.sp_unbilltranupd";
        public const string SaveBillGenMissRate = "dpcdsl.pk_billGenCheck.sp_clrates";

        /// <summary>
        /// AMC creation and regeneration are separate procedures in the generation package.
        /// </summary>
        public const string SaveBillGenAMC = "dpcdsl.pk_billgennewSLBO.sp_amccreation";
        public const string SaveBillGenDATA = "dpcdsl.pk_billgennewSLBO.sp_regen";

        /// <summary>
        /// The regeneration date check sits in the check package; the manual rates save in the
        /// generation package.
        /// </summary>
        public const string GetBillRegenDatecheck = "dpcdsl.pk_billGenCheck.sp_BillRegenDatecheck";
        public const string SaveBillReGenDATA = "dpcdsl.pk_billgennewSLBO.sp_manualrates";


        /// <summary>
        /// Bill amendment has a date check member only.
        /// </summary>
        public const string GetBillAmendLoadCheck = "dpcdsl.pk_billGenCheck.sp_BillAmendDatecheck";

        /// <summary>
        /// Bill deletion pairs a date check in pk_billGenCheck with sp_allbilldelete in
        /// pk_billgennewSLBO.
        /// </summary>
        public const string GetBillDeleDatecheck = "dpcdsl.pk_billGenCheck.sp_BillDeleDatecheck";
        public const string SaveBillDelete = "dpcdsl.pk_billgennewSLBO.sp_allbilldelete";

        /// <summary>
        /// Written pk_billgennewslbo here and pk_billgennewSLBO above; the texts differ only in
        /// case.
        /// </summary>
        public const string DeleteObligatoryBill = "dpcdsl.pk_billgennewslbo.sp_DeleteObligatoryBill";
        #endregion

       #region Switch In

        /// <summary>
        /// Switch-in reads, the holding read, the save and the verify read are all in
        /// pk_switchisininout.
        /// </summary>
        public const string GetSwitchInDetails = "dpcdsl.pk_switchisininout.sp_getswisin";
        #endregion

        #region Switch In Client ISIN Details

        public const string GetClientISINDetails = "dpcdsl.pk_switchisininout.sp_getswisinholding";
        public const string SaveSwitchInISINDetails = "dpcdsl.pk_switchisininout.sp_saveswisin";

        #endregion

        #region Switch In Verify/Unverify

        public const string GetSwitchInVerifyUnverfyDetails = "dpcdsl.pk_switchisininout.sp_getswisinverifywpf";

        #endregion

        #region Batch Init Module Detailss

        /// <summary>
        /// Individual and common batch initialisation are two procedures in pk_initbatch.
        /// </summary>
        public const string GetBOInitializeBatchDetails = "dpcdsl.pk_initbatch.sp_individualbatch";
        public const string GetReInitializeBatchCommon = "dpcdsl.pk_initbatch.sp_commonbatch";

        #endregion

        #region Batch Init Module Details

        /// <summary>
        /// This region and the one above have titles that differ by one letter; regions do not
        /// affect the compiled class.
        /// </summary>
        public const string GetInitBatchDetails = "dpcdsl.pk_executequeryutils.sp_initbatch";
        public const string SaveInitBatchDetails = "dpcdsl.SP_INITBATCH";

        #endregion

        #region Branch Change Module Details

        /// <summary>
        /// The branch change read is in pk_executequeryutils.
        /// </summary>
        public const string GetBranchChangeDetails = "dpcdsl.pk_executequeryutils.sp_getbranchchange";
        /// <summary>
        /// Both branch change saves end in SP_BRANCHCHANGE, one in PK_BRANCHCHANGENEW and one in
        /// PK_BRANCHCHANGE; the package decides which procedure runs.
        /// </summary>
        public const string SaveBranchChangeNewDetails = "dpcdsl.PK_BRANCHCHANGENEW.SP_BRANCHCHANGE";
        public const string SaveBranchChangeDetails = "dpcdsl.PK_BRANCHCHANGE.SP_BRANCHCHANGE";

        #endregion

        #region Multiple Branch Change Module Details

        /// <summary>
        /// The initial data check for multiple branch change is in pk_branchchangenew, and the save
        /// is the standalone sp_OpbalMultiBrtrf.
        /// </summary>
        public const string CheckInitialData = "dpcdsl.pk_branchchangenew.check_initdata";
        public const string SaveMultiBranchChange = "dpcdsl.sp_OpbalMultiBrtrf";

        #endregion

        #region Send Email Click Module Details

        /// <summary>
        /// The send email details read is in pk_executequeryutils.
        /// </summary>
        public const string GetSendEmailDetails = "dpcdsl.pk_executequeryutils.SP_GETSENDEMAILDETAILS";
        public const string SaveSendEmail = "dpcdsl.Sp_sendemailnew";
        /// <summary>
        /// Branch email sends are two procedures in pk_sendmailbranchwpf; the HTML one ends in
        /// sp_sendemailnew like the standalone SaveSendEmail.
        /// </summary>
        public const string SaveSendEmailBranchHtml = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailnew";
        public const string SaveSendEmailBranchPrn = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailbranch";
        /// <summary>
        /// The file email procedure sits in the same branch mail package.
        /// </summary>
        public const string SentEmailFile = "dpcdsl.pk_sendmailbranchwpf.sp_Wpfemail";
        public const string SaveTranEmailBody = "dpcdsl.pk_executequeryutils.sp_saveTranEmailBody";
        /// <summary>
        /// SMS and email sent-today responses are two standalone procedures.
        /// </summary>
        public const string GetSMSSendResponse = "dpcdsl.sp_smssenttodaysl" ;
        public const string GetEmailSendResponse = "dpcdsl.sp_emailsenttodaysl" ;
       
        #endregion Send Module

        #region Audit Trail Module

        /// <summary>
        /// The audit trail has a read member only.
        /// </summary>
        public const string GetAuditTrail = "dpcdsl.pk_executequeryutils.sp_getaudittrail";

        #endregion

        #region Lock/Unlock Module

        /// <summary>
        /// Lock/unlock: utility read and standalone save.
        /// </summary>
        public const string GetLockUnlockDetails = "dpcdsl.pk_executequeryutils.sp_getlockunlock";
        public const string SaveLockUnlockDetails = "dpcdsl.sp_lockunlock";

        #endregion

        #region Restrict Outwards Module

        /// <summary>
        /// Restricted outwards are read in the utility package and saved by sp_ldrestrictupdate.
        /// </summary>
        public const string GetRestrictOutwardsDetails = "dpcdsl.pk_executequeryutils.sp_getrestoutid";
        public const string SaveRestrictOutwardDetails = "dpcdsl.sp_ldrestrictupdate";

        #endregion

        #region LD DATABASE QUERY

        //Update Lddemat

        public const string UpdateLdDemat = "dpcdsl.sp_lddematupdate";
        /// <summary>
        /// LD demat updates and deletes each have a single and an All procedure, all standalone.
        /// </summary>
        public const string UpdateLdDematAll = "dpcdsl.sp_lddematupdateAll";
        public const string DeleteLdDemat = "dpcdsl.sp_lddematDelete";
        public const string DeleteLdDematAll = "dpcdsl.sp_lddematDeleteAll";
        //Client Account Update

        public const string ClientAccountVerify = "dpcdsl.pk_lddatabasequery.sp_getldclientdetails";
        /// <summary>
        /// The client account check and update are both in pk_lddatabasequery.
        /// </summary>
        public const string UpdateLdClientCode = "dpcdsl.pk_lddatabasequery.sp_ldclientupdate";

        //Poa Client Account Update

        public const string PoaAccountVerify = "dpcdsl.pk_lddatabasequery.sp_getldpoadetails";
        /// <summary>
        /// POA account check and update follow the client pair in the same package.
        /// </summary>
        public const string UpdatePoaCode = "dpcdsl.pk_lddatabasequery.sp_ldpoaupdate";

        //Regenerate Client password

        public const string GenerateClientPassword = "dpcdsl.sp_clpassSL";

        // PAN Crossverification

         public const string GetPANCrossVerification = "dpcdsl.pk_lddatabasequery.sp_getpancross";

        // Isin Verification

        public const string GetIsinStatus = "dpcdsl.pk_lddatabasequery.sp_getisinstatus";

        /// <summary>
        /// ISIN status read and set are both in pk_lddatabasequery.
        /// </summary>
        public const string SaveIsinStatus = "dpcdsl.pk_lddatabasequery.sp_setisinstatus";

        // Id Mismatched

        public const string GetIDMismatched = "dpcdsl.pk_lddatabasequery.sp_getldidmismatch";

        #endregion

        #region Financial Transfer

        /// <summary>
        /// The CDSL transfer read is in pk_cashbankjournal, while the LD read is in
        /// pk_lddatabasequery.
        /// </summary>
        public const string GetTransferTOCDSLDetails = "dpcdsl.pk_cashbankjournal.sp_getcdslldtransjvdatanew";
        public const string GetTransferToLDdetails = "dpcdsl.pk_lddatabasequery.sp_ldjvdetails";

        //Transfer to LD

        public const string SaveFinancialTransferToLD = "dpcdsl.pk_LdFinancialTran.SP_LDJV";

        //Multiple Transfer to LD

        public const string SaveTransferToLDRecords = "dpcdsl.pk_LdFinancialTran.SP_LDJVindividual";

        //Bill Transfer to LD

        public const string SaveTransferToLDRecordsBill = "dpcdsl.pk_LdFinancialTran.sp_ldbilljvindividual";

        //Verify Unverify

        public const string GetCdslldjvNodetails = "dpcdsl.pk_lddatabasequery.sp_CdslldjvNodetails";
        #endregion

        #region Credit Financial Transfer

        /// <summary>
        /// The credit transfer save is in pk_LdFinancialTran with the other LD journal saves.
        /// </summary>
        public const string SaveCreditFinancialTransferToLD = "dpcdsl.pk_LdFinancialTran.sp_ldcrjv";
        /// <summary>
        /// The balance adjustment account read is in pk_executequeryutils.
        /// </summary>
        public const string GetBalAdjAcct = "dpcdsl.pk_executequeryutils.sp_getadjestacopbaltrfnew";

        #endregion

        #region Opening Balance

        /// <summary>
        /// This region's title repeats the earlier Opening Balance region; the two hold different
        /// members.
        /// </summary>
        public const string GetExportOpeningBalance = "dpcdsl.sp_opbaltrf";
        public const string SaveExportOpeningBalance = "dpcdsl.sp_opbalimpexp";

        #endregion

        #region Audit Trail Daily Hits Report

        /// <summary>
        /// The daily hits report read is in pk_executequeryutils, separate from GetMenuHit.
        /// </summary>
        public const string GetDailyHitReport = "dpcdsl.pk_executequeryutils.sp_getdailyhits";
        #endregion
    }
}
