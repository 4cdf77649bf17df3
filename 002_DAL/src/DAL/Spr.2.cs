/*
 * Maps each back-office screen action to the name of the stored procedure it calls, as public
 * const strings with no state and no methods. Each value has the form schema.package.procedure, or
 * schema.procedure for a procedure that stands outside any package. Regions group the members by
 * screen, and a read member usually sits next to its save member. Several members hold the same
 * string, so pointing one member at another procedure leaves its twins on the old one. C# copies
 * const values into every assembly that reads them when that assembly is compiled, so a renamed
 * procedure takes effect only after the calling assemblies are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.IO;

namespace DAL
{
    /// <summary>
    /// Methods and constants only for application indepedent sql queries !!
    /// </summary>
    public class Spr
    {
        #region Constants...

        /// <summary>
        /// Charge descriptions are read from the general query package pk_executequeryutils.
        /// Renaming or splitting that package means updating this member and the save on the next
        /// line together.
        /// </summary>
        public const string GetChangeFeesDescriptionDetails = "dpcdsl.pk_executequeryutils.sp_getnewchargedescription";
        /// <summary>
        /// Unlike many save members further down, which name standalone procedures, this save is a
        /// procedure inside the same query package as the read above.
        /// </summary>
        public const string SaveChangeFeesDescriptionDetails = "dpcdsl.pk_executequeryutils.sp_chargenew";

        //Client Account Maintenance Converted to SP_References...
        public const string GetFinancialFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getfinancialflag";
        /// <summary>
        /// Setting the financial-transfer flag calls a standalone procedure directly under dpcdsl.
        /// The read on the line above goes through the add-on query package
        /// pk_executequeryaddonutils instead.
        /// </summary>
        public const string SaveSetFinancialFlagDetails = "dpcdsl.sp_fintransferupdate";
        /// <summary>
        /// Set and remove are two separate procedures here, not one procedure with a mode. Each
        /// screen action therefore maps to exactly one of these two members.
        /// </summary>
        public const string SaveRemoveFinancialFlagDetails = "dpcdsl.sp_fintransferremove";

        /// <summary>
        /// The internet-client flag follows the same get, set and remove triple as the financial,
        /// digital and GST flags nearby. The read sits in the add-on query package and both writes
        /// are standalone.
        /// </summary>
        public const string GetInternetClientFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getinettrflag";
        /// <summary>
        /// Standalone procedure under dpcdsl that sets the internet-client flag. It is the set half
        /// of the triple started on the line above.
        /// </summary>
        public const string SaveInternetClientFlagDetails = "dpcdsl.sp_setinternetclientflag";
        /// <summary>
        /// Standalone procedure that clears the flag. It is a separate object from the set
        /// procedure above, so the two can change independently in the database.
        /// </summary>
        public const string SaveRemoveInternetClientFlagDetails = "dpcdsl.sp_removeinternetclientflag";

        /// <summary>
        /// The digital flag read sits in pk_executequeryaddonutils, next to the other flag reads of
        /// this section.
        /// </summary>
        public const string GetDigitalFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getdigitalflag";
        /// <summary>
        /// This set procedure uses the status wording, sp_setdigitalstatus, while the matching read
        /// member uses the flag wording. A search for one spelling will not find the other.
        /// </summary>
        public const string SaveDigitalFlagDetails = "dpcdsl.sp_setdigitalstatus";
        /// <summary>
        /// Clears the digital status through its own standalone procedure, the remove half of the
        /// pair with the line above.
        /// </summary>
        public const string SaveRemoveDigitalFlagDetails = "dpcdsl.sp_removedigitalstatus";

        /// <summary>
        /// GST flag read, built in the same way as the digital flag read above.
        /// </summary>
        public const string GetGSTFlagDetails = "dpcdsl.pk_executequeryaddonutils.sp_getgstflag";
        /// <summary>
        /// The GST status is set through a standalone procedure whose name follows the digital
        /// pattern, sp_setgststatus.
        /// </summary>
        public const string SaveGSTFlagDetails = "dpcdsl.sp_setgststatus";
        /// <summary>
        /// Removal counterpart of the GST set procedure above.
        /// </summary>
        public const string SaveRemoveGSTFlagDetails = "dpcdsl.sp_removegststatus";

        // Instruction Delete
        public const string GetInstructionDeleteDetails = "dpcdsl.pk_executequeryaddonutils.sp_getinstdelete";
        /// <summary>
        /// Instruction deletion is written by a standalone procedure. The rows offered for deletion
        /// come from sp_getinstdelete in the add-on query package on the line above.
        /// </summary>
        public const string SaveInstructionDeleteDetails = "dpcdsl.sp_instdelete";


        // Bulk Import Journal
        public const string GetJVSeriesCombo = "dpcdsl.pk_executequeryaddonutils.sp_getbulkimport";        
        /// <summary>
        /// Bulk journal-voucher import runs in pk_cashbankjournal, while the series combo above
        /// comes from the add-on query package. The three import members that follow differ only in
        /// which procedure of that same package they name.
        /// </summary>
        public const string ImportJVFile = "dpcdsl.pk_cashbankjournal.sp_bulkjvimport";
        /// <summary>
        /// GST single-voucher variant of the bulk import, in the same pk_cashbankjournal package as
        /// the generic import above.
        /// </summary>
        public const string ImportGSTSingleJVFile = "dpcdsl.pk_cashbankjournal.sp_bulkjvGSTsingleimport";
        /// <summary>
        /// Single-voucher import without the GST wording, the third procedure of the trio in
        /// pk_cashbankjournal.
        /// </summary>
        public const string ImportSingleJVFile = "dpcdsl.pk_cashbankjournal.sp_bulkjvsingleimport";

        /// <summary>
        /// ImportCashBankExcel in the import region holds this identical string. Both members
        /// therefore reach sp_bulkcashbankimport, and editing one of them does not move the other.
        /// </summary>
        public const string ImportCashBankFile = "dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport";        

        // Reset Signature
        public const string GetResetSignatureDetails = "dpcdsl.pk_executequeryaddonutils.sp_getresetsignature";
        /// <summary>
        /// The save names an upper-case standalone procedure. Oracle folds unquoted identifiers to
        /// upper case, so this spelling alone does not make it a different object from a lower-case
        /// one.
        /// </summary>
        public const string SaveResetSignatureDetails = "dpcdsl.SP_ALLREIMPSIGN";

        // Bulk Delete
        public const string GetDeleteBulkImport = "dpcdsl.pk_executequeryaddonutils.sp_getdelbulkimport";
        /// <summary>
        /// Deletes bulk-imported journal vouchers through a standalone procedure. The imports
        /// offered for deletion come from sp_getdelbulkimport above.
        /// </summary>
        public const string SaveDeleteBulkImport = "dpcdsl.sp_bulkjvdelete";
        /// <summary>
        /// Cash and bank counterpart of the journal bulk delete. It mirrors the split between
        /// sp_bulkjvimport and sp_bulkcashbankimport on the import side.
        /// </summary>
        public const string SaveCashBankDelete = "dpcdsl.sp_bulkcbdelete";

        // Change Execution Date
        public const string GetChangeExeDate = "dpcdsl.pk_executequeryaddonutils.sp_getchgexecdate";
        /// <summary>
        /// Execution-date change is saved by a standalone procedure. The candidate rows come from
        /// sp_getchgexecdate in the add-on query package.
        /// </summary>
        public const string SaveChangeExeDate = "dpcdsl.sp_changeexecdate";
        
        // DB Delete
        public const string DeleteData = "dpcdsl.sp_bankrecodeleteForSL";
        
        // Settlement Details
        public const string GetSettlementDetails = "dpcdsl.pk_executequeryaddonutils.sp_getsettlements";

        //Intrest Calculation
        public const string GetIntrestCalculation = "dpcdsl.pk_executequeryaddonutils.sp_getintcalclist";
        /// <summary>
        /// The interest-calculation journal and the interest list above are two procedures of the
        /// same add-on query package. A change to that package affects both members.
        /// </summary>
        public const string GetIntrestCalculationDetails = "dpcdsl.pk_executequeryaddonutils.sp_intcalcjournal";
        /// <summary>
        /// The AMC list also comes from pk_executequeryaddonutils, although it is grouped under
        /// interest calculation.
        /// </summary>
        public const string GetAMCDetails = "dpcdsl.pk_executequeryaddonutils.sp_getamclist";

        // GetAuthorized Signature
        public const string GetReportNamesForAuthorisedSign = "dpcdsl.pk_executequeryaddonutils.sp_getreportlist";
        /// <summary>
        /// The authorised signature for a report is written through the pk_authorisedsignatory
        /// package. The report list it applies to is read from the add-on query package.
        /// </summary>
        public const string SaveAuthorisedSignatureInReport = "dpcdsl.pk_authorisedsignatory.sp_setreportsignature";

        // Remove Inactive Client
        public const string GetDataForRemoveInactiveClientspr = "dpcdsl.pk_executequeryaddonutils.sp_getremoveiaclients";
        /// <summary>
        /// Here the save sits in the same add-on query package as its read, sp_saveremoveiaclients
        /// beside sp_getremoveiaclients, rather than in a standalone procedure.
        /// </summary>
        public const string SetDataForRemoveInactiveClientspr = "dpcdsl.pk_executequeryaddonutils.sp_saveremoveiaclients";

        // Reset Scan Instruction
        public const string GetResetScanInstruction = "dpcdsl.pk_scansignatures.sp_getInstformrecords";
        /// <summary>
        /// Rescanning writes through pk_scansignatures, the package whose sp_getInstformrecords
        /// supplies the records. GetScanDetails, SaveBOScanDetails and SaveScanInstructionDetails
        /// use the same package.
        /// </summary>
        public const string SaveResetScanInstruction = "dpcdsl.pk_scansignatures.sp_rescansignature";

        #region Company Master.
        /// <summary>
        /// Delete / Add  Company Selected in Company Master. Result by "RESULT" Column
        /// </summary>
        /// 
        public const string AdddeleteCompanyDetails = "dpcdsl.pk_company.sp_company";

        /// <summary>
        /// Populated Company Master Details.
        /// </summary>
        public const string GetCompanyMaster = "dpcdsl.pk_executequeryutils.sp_companymaster";

        /// <summary>
        /// combo Company Master Details.
        /// </summary>
        public const string GetCompanyDetails = "dpcdsl.pk_executequeryutils.sp_getcompanydetails";
        #endregion Ends...

        #region Parameter

        ///<summary>
        ///Set Company Parameters.
        ///</summary>
        public const string SetCompanyParameters = "dpcdsl.pk_parameter.sp_parameterwpf";

        ///<summary>
        /// Populate Company Parameters.
        /// </summary>
        public const string GetcompanyParameters = "dpcdsl.pk_executequeryutils.sp_getparameter";
        #endregion Ends...

        #region Financial Year

        ///<summary>
        /// Get Financial Year for current Tskid.
        /// </summary>
        public const string GetfinancialYear = "dpcdsl.pk_executequeryutils.sp_getfinancialyear";

        ///<summary>
        /// Save Company Financial Year.
        /// </summary>
        public const string SavefinancialYear = "dpcdsl.sp_finyear";

        #endregion Ends...

        #region Create User

        ///<summary>
        /// Get Users for populate in Create User.
        /// </summary>
        public const string GetUsers = "dpcdsl.pk_executequeryutils.sp_getcreateuser";

        ///<summary>
        /// Add User for Currently Connected Tskid.
        /// </summary>
        public const string AddUser = "dpcdsl.SP_CREATEUSERADD";

        ///<summary>
        /// Edit User for Currently Connected Tskid.
        /// </summary>
        public const string EditUser = "dpcdsl.SP_CREATEUSEREDIT";

        ///<summary>
        /// Delete  User for Currently Connected Tskid.
        /// </summary>
        public const string DeleteUser = "dpcdsl.SP_CREATEUSERDELETE";

        ///<summary>
        /// Get Active Online Users.
        /// </summary>
        public const string GetActiveOnlineUser = "dpcdsl.pk_executequeryutils.sp_ActiveUsers";
        #endregion Ends...

        #region Email

        /// <summary>
        /// Email notes are read from a procedure named sp_emailnote inside pk_executequeryutils.
        /// </summary>
        public const string GetEmailNotes = "dpcdsl.pk_executequeryutils.sp_emailnote";
        /// <summary>
        /// This name has no package segment, so it resolves to a schema-level sp_emailnote. That is
        /// a different database object from the package procedure of the same name on the line
        /// above.
        /// </summary>
        public const string SaveEmailNotes = "dpcdsl.sp_emailnote";

        #endregion Ends....

        #region Branch Profile

        ///<summary>
        /// Get Branch profile for supplied branch code..
        /// </summary>
        public const string GetBranchProfile = "dpcdsl.pk_executequeryutils.sp_BranchProfile";

        ///<summary>
        /// Save Branch profile for supplied branch code. Result in\success column
        /// </summary>
        public const string SaveBranchProfile = "dpcdsl.pk_branchprofile.sp_newbranchprofile";

        #endregion Ends...

        #region Firm Security

        ///<summary>
        /// Get Branch Levels
        /// </summary>
        public const string GetBranchLevelsDetails = "dpcdsl.pk_executequeryutils.sp_getinternetusers";


        /// <summary>
        /// Get Combo Branch Details.
        /// </summary>
        public const string GetBranch = "dpcdsl.pk_help.sp_gethelp";


        ///<summary>
        /// Add Branch Security Details.
        /// </summary>
        public const string AddBranchSecurityDetails = "dpcdsl.SP_INTERNETUSER";

        #endregion Ends...

        #region Menu Rights

        ///<summary>
        /// Save User Menu Rights
        /// </summary>
        public const string SaveMenuSettings = "dpcdsl.sp_menusave";

        ///<summary>
        /// Get Highlighted Menu..
        /// </summary>
        public const string GetUserMenuRightsDetails = "dpcdsl.sp_updatemenutreereport";


        #endregion Ends...

        #region Multi Dps

        ///<summary>
        /// Get Multi Dps Details
        /// </summary>
        public const string GetMultiDPs = "dpcdsl.pk_executequeryutils.sp_multipledpsettings";

        ///<summary>
        /// Save Multi Dps Details
        /// </summary>
        public const string SaveMultiDPs = "dpcdsl.sp_setcompany";

        #endregion Ends...

        #region Report Notes

        /// <summary>
        /// Get Report Notes.
        /// </summary>
        public const string GetReportNotes = "dpcdsl.pk_executequeryutils.sp_getreportnotes";

        /// <summary>
        /// Save Report Notes.
        /// </summary>
        public const string SaveReportNotes = "dpcdsl.sp_comnote";

        #endregion Ends...

        #region Profile Settings

        ///<summary>
        /// Get Profile Settings.
        /// </summary>
        public const string GetProfileSettings = "dpcdsl.pk_executequeryutils.sp_getprofiledetails";

        ///<summary>
        /// Save Profile Settings.
        /// </summary>
        public const string SaveProfileSettings = "dpcdsl.sp_profile";
        #endregion Ends...

        #region Firm Level Security

        ///<summary>
        /// Get Firm Level Security.
        /// </summary>
        public const string GetFirmLevelSecurity = "dpcdsl.pk_executequeryutils.sp_getfirmSecurity";

        ///<summary>
        /// Save Firm Level Security.
        /// </summary>
        public const string SaveFirmLevelSecurity = "dpcdsl.sp_firmsecure";
        #endregion Ends...

        #region Quick Launch

        ///<summary>
        /// Save Quick Launch.
        /// </summary>
        public const string SaveQuickLaunch = "dpcdsl.sp_setQuickMenu";
        /// <summary>
        /// Despite the Import name, this member names the quick-menu get procedure of the general
        /// query package. The write side is sp_setQuickMenu on the line above.
        /// </summary>
        public const string ImportQuickLaunch = "dpcdsl.pk_executequeryutils.sp_getquickmenu";

        #endregion Ends...

        #region User Menu Roles

        ///<summary>
        /// Get User List.
        /// </summary>
        public const string GetUserList = "dpcdsl.pk_usermenuroles.sp_getuserlist";


        ///<summary>
        /// Get User Menu Roles.
        /// </summary>
        public const string GetUserMenuRoles = "dpcdsl.pk_usermenuroles.sp_getmenuroleswpf";


        ///<summary>
        /// Set User Menu Roles.
        /// </summary>
        public const string SetUserMenuRoles = "dpcdsl.pk_usermenuroles.sp_usermenuroleswpf";
        #endregion Ends...

        #region Hide Client List
        ///<summary>
        /// Get Hide Client List
        /// </summary>
        public const string GetHideClientList = "dpcdsl.pk_executequeryaddonutils.sp_getHideclientlist";

        /// <summary>
        /// The hidden-client list is saved in the same add-on query package that supplies it
        /// through sp_getHideclientlist.
        /// </summary>
        public const string SetHideClientList = "dpcdsl.pk_executequeryaddonutils.sp_saveHideclientlist";
        #endregion Ends...

        #region Import Settings
        /// <summary>
        /// CDSL API upload settings are read from pk_cdslapiupload. GetBoModifyFilesUsingAPI also
        /// reads from this package, through sp_getuploadstatus.
        /// </summary>
        public const string GetCDSLAPISettings = "dpcdsl.pk_cdslapiupload.sp_getcdslapisetting";
        /// <summary>
        /// Writes the API upload settings back through the same pk_cdslapiupload package.
        /// </summary>
        public const string SaveCDSLAPISettings = "dpcdsl.pk_cdslapiupload.sp_savecdslapisetting";
        ///<summary>
        /// Signature Masters.
        /// </summary>
        public const string ImportSignatures = "dpcdsl.pk_importcdslmasters.sp_impsigns";
        /// <summary>
        /// Signature import from archives calls pk_unzipfiles.sp_prepareunzip, not the masters
        /// package that ImportSignatures uses. The two signature imports therefore reach unrelated
        /// procedures.
        /// </summary>
        public const string ImportSignaturesSIMF = "dpcdsl.pk_unzipfiles.sp_prepareunzip";

        ///<summary>
        /// Easiest/LD Instruction.
        /// </summary>
        public const string ImportInstructionsData = "dpcdsl.pk_importldinstructions.sp_importldinstructions";
        /// <summary>
        /// The Easiest instruction import shares pk_importldinstructions with
        /// ImportInstructionsData, ImportEasiestOnLine and ImportEDISInstruction. Each import names
        /// a different procedure of that package.
        /// </summary>
        public const string ImportEasyInstructionData = "dpcdsl.pk_importldinstructions.sp_importldeasiinst";
        /// <summary>
        /// Holds the same string as ImportHoldingsReadline, ImportPledgeUnpledgeData,
        /// ImportHoldingValuationDPJ9, ImportDematData and ImportDPE6. Six members reach one
        /// procedure, so any difference between those imports has to come from what the caller
        /// passes, not from the member chosen.
        /// </summary>
        public const string ImportTransactionsReadline = "dpcdsl.pk_importcdsltransactions.spreadlines";
        /// <summary>
        /// Online Easiest import maps to sp_importdpn6 inside pk_importldinstructions.
        /// </summary>
        public const string ImportEasiestOnLine = "dpcdsl.pk_importldinstructions.sp_importdpn6";
        /// <summary>
        /// EDIS instruction import, a fourth procedure of the same instruction-import package.
        /// </summary>
        public const string ImportEDISInstruction = "dpcdsl.pk_importldinstructions.sp_importedis";

        ///<summary>
        /// Ldth/Ldfd and Ldis (Demat/Rematerialised/Dematerialised) transactions files.
        /// </summary>
        public const string ImportHoldingsReadline = "dpcdsl.pk_importcdsltransactions.spreadlines";

        /// <summary>
        /// Uses the same pk_importcdsltransactions package as the shared spreadlines members above,
        /// but a different procedure, spimpcdsltransactions.
        /// </summary>
        public const string ImportCDSLTransactions = "dpcdsl.pk_importcdsltransactions.spimpcdsltransactions ";
        /// <summary>
        /// Import Masters
        /// </summary>
        /// <returns></returns>
        public const string ImportBankDetails = "dpcdsl.pk_importcdslmasters.sp_bankdetails";
        /// <summary>
        /// The DP master import is one of several per-master procedures in pk_importcdslmasters,
        /// alongside the bank, RTA, NSDL DP and ISIN imports.
        /// </summary>
        public const string ImportDpDetails = "dpcdsl.pk_importcdslmasters.sp_dpdetails";
        /// <summary>
        /// RTA master import, with its own procedure in pk_importcdslmasters.
        /// </summary>
        public const string ImportRTADetails = "dpcdsl.pk_importcdslmasters.sp_rtadetails";
        /// <summary>
        /// The NSDL DP master has its own procedure, separate from the CDSL-side sp_dpdetails on
        /// the line above.
        /// </summary>
        public const string ImportNSDLDpDetails = "dpcdsl.pk_importcdslmasters.sp_nsdldpdetails";
        /// <summary>
        /// ISIN master import through a dedicated procedure. ImportNSDLISINMaster further down uses
        /// the generic sp_readlines of this package instead, so the two ISIN imports take different
        /// paths.
        /// </summary>
        public const string ImportISINDetails = "dpcdsl.pk_importcdslmasters.sp_isindetails";

        /// <summary>
        /// Import Bo Modify and Poor/Pending demat Files
        /// </summary>
        /// <returns></returns>
        public const string ImportFiles = "dpcdsl.pk_importcdslmasters.sp_readlines";
        /// <summary>
        /// Calls sp_readlines of pk_corporateaction. This is a different object from the
        /// pk_importcdslmasters.sp_readlines that ImportFiles and many other members share.
        /// GetCaisinDetails reads from the same corporate-action package.
        /// </summary>
        public const string ImportDPC2 = "dpcdsl.pk_corporateaction.sp_readlines";
        /// <summary>
        /// Buyers-detail import in pk_managebuyersdetails. ImportDPU9, ExportBuyersDetails,
        /// ExportBuyersFile, GetBoidBuyerhelpdata and Insertbuyersdetails reach the same package.
        /// </summary>
        public const string ImportBuyersDetails = "dpcdsl.pk_managebuyersdetails.sp_importbuyersdetails";

        /// <summary>
        /// Imports all master files through one procedure of pk_importcdslmasters, separate from
        /// the per-file procedures and the generic sp_readlines around it.
        /// </summary>
        public const string ImportAllFiles = "dpcdsl.pk_importcdslmasters.sp_importallfiles";
        /// <summary>
        /// The CCM PAN data import is the only member here that names pk_ldccmdetails.
        /// </summary>
        public const string ImportCCMPanData = "dpcdsl.pk_ldccmdetails.sp_ldccmclmast";



        ///<summary>
        /// Closing Rates.
        /// </summary>
        public const string ImportClosingDetails = "dpcdsl.pk_importcdslmasters.sp_closingrates";

        ///<summary>
        /// Settlement Details.
        /// </summary>
        public const string ImportSettlementDetails = "dpcdsl.pk_importcdslmasters.sp_settlementdetails";

        ///<summary>
        /// Exchnage Details.
        /// </summary>
        public const string ImportExchangeDetails = "dpcdsl.pk_importcdslmasters.sp_exchangedetails";

        ///<summary>
        /// Client Master Files.
        /// EasiestCB , Easiest and DPB9.
        /// </summary>
        public const string ImportClientMaster = "dpcdsl.pk_importcdslmasters.sp_clientmasterdpb9";


        ///<summary>
        /// Import BO Setup Details for New Client..
        /// </summary>
        public const string ImportBO = "dpcdsl.pk_importcdslmasters.sp_readlines";
        /// <summary>
        /// Names the standalone dpcdsl.sp_impsigns, not the pk_importcdslmasters.sp_impsigns used
        /// by ImportSignatures. The two members share a procedure name but resolve to different
        /// database objects.
        /// </summary>
        public const string ImportBoPoaSignatures = "dpcdsl.sp_impsigns";

        /// <summary>
        /// Slip BOok
        /// </summary>
        /// <returns></returns>
        public const string ImportSlipBook = "dpcdsl.pk_importcdslmasters.sp_readlines";

        /// <summary>
        /// Import Pin code details
        /// </summary>
        /// <returns></returns>
        public const string ImportPinCodes = "dpcdsl.pk_importcdslmasters.sp_readlines";

        /// <summary>
        /// Import Issuer details
        /// </summary>
        /// <returns></returns>

        public const string ImportIssuerDeatils = "dpcdsl.pk_importcdslmasters.sp_readlines";

        /// <summary>
        /// Import CDSL Successfully Modified Accounts.
        /// </summary>
        public const string ImportBoModifyDPH1 = "dpcdsl.pk_importcdslresponse.sp_readlines";
        /// <summary>
        /// The DPU9 import sits in the buyers package pk_managebuyersdetails, even though it is
        /// declared among the CDSL response imports.
        /// </summary>
        public const string ImportDPU9 = "dpcdsl.pk_managebuyersdetails.sp_importdpu9";

        /// <summary>
        /// Import NBFC Creadit Instruction
        /// </summary>
        public const string ImportNBFCFile = "dpcdsl.pk_pledge.spimppledgeinstructions";
        /// <summary>
        /// Pledge setup import in pk_pledge, the package also used by ImportNBFCFile,
        /// ImportNBFCUnpledge and the normal pledge transaction members.
        /// </summary>
        public const string ImportNBFCPledgeSetup = "dpcdsl.pk_pledge.spimppledgesetupinst";
        /// <summary>
        /// Unpledge import, the third procedure of the pk_pledge import set.
        /// </summary>
        public const string ImportNBFCUnpledge = "dpcdsl.pk_pledge.spimpunpledgeinstructions";

        /// <summary>
        /// Fund Invocation Pledge,Margin Pledge,Margin Un-Pledge,Margin Confiscate
        /// </summary>
        public const string ImportMarginPledgeFromLD = "dpcdsl.pk_marginpledge.sp_importldpledge";
        /// <summary>
        /// Margin pledge, unpledge and confiscate imports each use their own package. The MTF and
        /// normal pledge imports below keep all three procedures in a single package and reuse the
        /// same procedure names.
        /// </summary>
        public const string ImportMarginUnPledgeFromLD = "dpcdsl.pk_marginunpledge.sp_importldunpledge";
        /// <summary>
        /// Margin confiscate import in pk_marginconfiscate. That package also backs the margin
        /// invocation request members in the transaction regions.
        /// </summary>
        public const string ImportMarginConfiscateFromLD = "dpcdsl.pk_marginconfiscate.sp_importldconfiscate";

        /// <summary>
        /// Bank statement import through pk_bankreco, the package GetBankDetails also reads from.
        /// </summary>
        public const string ImportBankStatement = "dpcdsl.pk_bankreco.sp_impbankstatement";

        ///<summary>
        /// Import CDSL Responses Files Easiest and CommonFormats.
        /// </summary>
        public const string ImportEasiestAndCommonResponse = "dpcdsl.pk_importcdslresponse.sp_readlines";

        ///<summary>
        /// Import CDSL Responses Files for common and harmonized format.
        /// </summary>
        public const string ImportCommonResponseHarmonizedResponse = "dpcdsl.pk_importcdslresponsenew.spimpcdslresponse";

        ///<summary>
        /// Get Cash And Bank Details For Import Data.
        /// </summary>
        public const string GetImportCashBankExcelDetails = "dpcdsl.pk_bodataimport.sp_getimportcashbankdata";

        ///<summary>
        /// Check Cash And Bank Details For Import Data.
        /// </summary>
        public const string CheckImportCashBankFile = "dpcdsl.pk_bodataimport.sp_checkimportcashbankfile";

        ///<summary>
        /// Import Cash and Bank File From Excel
        /// </summary>
        public const string ImportCashBankExcel = "dpcdsl.pk_cashbankjournal.sp_bulkcashbankimport";

        ///<summary>
        /// Get Ins Trans Reason Code.
        /// </summary>
        public const string GetInstTranReasonCodeDetails = "dpcdsl.pk_bodetails.sp_getinsttrfreason";

        ///<summary>
        /// Get Bo Modify Input Data From Easiest Tables.
        /// </summary>
        public const string GetBoModifyFilesUsingAPI = "dpcdsl.pk_cdslapiupload.sp_getuploadstatus";

        /// <summary>
        /// Mtf
        /// </summary>
        public const string MTFPledgeImport = "dpcdsl.pk_mtfpledge.sp_importldpledge";
        /// <summary>
        /// MTF unpledge import. It reuses the procedure name sp_importldunpledge from the margin
        /// unpledge import, but inside pk_mtfpledge.
        /// </summary>
        public const string MTFUnpledgeImport = "dpcdsl.pk_mtfpledge.sp_importldunpledge";
        /// <summary>
        /// MTF confiscate import in pk_mtfpledge, completing the pledge, unpledge and confiscate
        /// trio of that package.
        /// </summary>
        public const string MTFtConfiscateImport = "dpcdsl.pk_mtfpledge.sp_importldconfiscate";

        /// <summary>
        /// Normal Pledge
        /// </summary>
        public const string NormalPledgeImport = "dpcdsl.pk_normalpledge.sp_importldpledge";
        /// <summary>
        /// Normal unpledge import. It has the same procedure name as the MTF one above but lives in
        /// pk_normalpledge, so the package segment is what separates the two.
        /// </summary>
        public const string NormalUnpledgeImport = "dpcdsl.pk_normalpledge.sp_importldunpledge";
        /// <summary>
        /// Normal confiscate import in pk_normalpledge.
        /// </summary>
        public const string NormalConfiscateImport = "dpcdsl.pk_normalpledge.sp_importldconfiscate";
        /// <summary>
        /// LD POA holding import through pk_ldpoastock. The transaction counterpart on the next
        /// line uses the same package.
        /// </summary>
        public const string ImportHoldingLdPoaBenStock = "dpcdsl.pk_ldpoastock.sp_ldholdingdata";
        /// <summary>
        /// Pledge transaction import from the same pk_ldpoastock package as the holding import
        /// above.
        /// </summary>
        public const string ImportTransactionLdPoaBenStock = "dpcdsl.pk_ldpoastock.sp_ldplledgedata";
        /// <summary>
        /// From here to ImportLdClDpAll, each member names a standalone procedure directly under
        /// dpcdsl, with no package segment.
        /// </summary>
        public const string ImportIsinInLd = "dpcdsl.sp_ldisin";
        /// <summary>
        /// Standalone sp_lddb. Its variant with the all suffix follows on the next line.
        /// </summary>
        public const string ImportLdDb = "dpcdsl.sp_lddb";
        /// <summary>
        /// Companion of sp_lddb with the all suffix, a separate procedure. The pair mirrors
        /// sp_ldcldp and sp_ldcldpall below.
        /// </summary>
        public const string ImportLdDbAll = "dpcdsl.sp_lddball";
        /// <summary>
        /// Standalone LD POA stock import, distinct from the packaged pk_ldpoastock procedures
        /// above.
        /// </summary>
        public const string ImportLdPoaStock = "dpcdsl.sp_ldpoastocks";
        /// <summary>
        /// Standalone sp_ldcldp, paired with the all variant on the next line.
        /// </summary>
        public const string ImportLdClDp = "dpcdsl.sp_ldcldp";
        /// <summary>
        /// All variant of sp_ldcldp, a separate standalone procedure.
        /// </summary>
        public const string ImportLdClDpAll = "dpcdsl.sp_ldcldpall";

        ///<summary>
        /// Import Pledge Unpledge Margin Details..
        /// </summary>
        public const string ImportPledgeUnpledgeData = "dpcdsl.pk_importcdsltransactions.spreadlines";
        /// <summary>
        /// DP37 margin data goes through pk_marginpledge.sp_importdp37. The pledge and unpledge
        /// data import above instead uses the shared spreadlines procedure.
        /// </summary>
        public const string ImportPledgeUnpledgeMarginData = "dpcdsl.pk_marginpledge.sp_importdp37";

        ///<summary>
        /// Import Quaberel Dormant Client TransactionsDPF7File
        /// </summary>
        public const string ImportDormantTransactionsDPF7 = "dpcdsl.pk_importcdslresponse.sp_readlines";

        ///<summary>
        /// Import Quaberel Client Holding Valuation file DPJ9 File
        /// </summary>
        public const string ImportHoldingValuationDPJ9 = "dpcdsl.pk_importcdsltransactions.spreadlines";

        /// <summary>
        /// Import Bo Setup from easiest output file
        /// </summary>
        public const string ImportBoSetup = "dpcdsl.pk_importcdslresponse.sp_readlines";

        ///<summary>
        /// Import Bo Setup Harmonized response.
        /// </summary>
        public const string ImportBoSetupHarmonizedResponse = "dpcdsl.pk_cdslbosetupnew.sp_impboresponse";


        /// <summary>
        /// Import PoorPendingDematDetails from CDSL-NdML(fixed length)
        /// </summary>
        public const string ImportPoorPendingDematDetails = "dpcdsl.pk_importcdslmasters.sp_readlines";

        /// <summary>
        /// Import NdSL  ISIN Master file
        /// </summary>
        public const string ImportNSDLISINMaster = "dpcdsl.pk_importcdslmasters.sp_readlines";

        /// <summary>
        /// Import Demat Transactions.
        /// </summary>
        public const string ImportDematData = "dpcdsl.pk_importcdsltransactions.spreadlines";

        /// <summary>
        /// Import Fiu TRansaction.
        /// </summary>
        public const string ImportFIUTransaction = "dpcdsl.pk_importfiutransactions.Spreadlines";

        /// <summary>
        /// Import DPE6
        /// </summary>
        public const string ImportDPE6 = "dpcdsl.pk_importcdsltransactions.spreadlines";

        #endregion Import...

        #region Export
        ///<summary>
        /// Export Boid Data from BO For Excel Query.
        /// </summary>
        public const string ExportGetBoRecords = "dpcdsl.Pk_executequeryexports.sp_getborecords";

        ///<summary>
        /// Export Boid Data from BO Details For Excel Query.
        /// </summary>
        public const string ExportGetBoRecordsDetails = "dpcdsl.Pk_executequeryexports.sp_getbodetailsrecords";

        ///<summary>
        /// Export BSDA List.
        /// </summary>
        public const string ExportGetBSDAList = "dpcdsl.pk_executequerymasters.sp_getbsdaclientlist";
        /// <summary>
        /// BSDA PAN export runs in pk_exportcdsldata, the package that also holds the common-file
        /// export. The list to export comes from pk_executequerymasters on the line above.
        /// </summary>
        public const string ExportBSDAList = "dpcdsl.pk_exportcdsldata.sp_expbsdapandetails";

        ///<summary>
        ///Nach Details List.
        /// </summary>
        public const string ExportGetNachList = "dpcdsl.pk_executequerymasters.sp_getnachexportlist";


        ///<summary>
        ///Export BO Setup Records from BO MASTER.
        /// </summary>
        public const string ExportBoRecords = "dpcdsl.pk_cdslbosetup.sp_exportbodata";
        /// <summary>
        /// Harmonized variant: the same procedure name sp_exportbodata, but inside
        /// pk_cdslbosetupnew instead of pk_cdslbosetup. The caller picks the format by picking the
        /// member.
        /// </summary>
        public const string ExportBoRecordsHarmonized = "dpcdsl.pk_cdslbosetupnew.sp_exportbodata";
        ///<summary>
        ///Export BO Setup E-Disregistration Records to Excel Format.
        /// </summary>
        public const string ExportEDisBo = "dpcdsl.pk_cdslbosetup.sp_expedisreg";

        ///<summary>
        ///Export BO Setup BoClosure to Excel Format.
        ///Export Modified Account.
        /// </summary>
        public const string ExportBoClosure = "dpcdsl.sp_expboclose";
        /// <summary>
        /// Harmonized BO closure export in pk_cdslbosetupnew. The current format above calls the
        /// standalone dpcdsl.sp_expboclose.
        /// </summary>
        public const string ExportBoClosureHarmonized = "dpcdsl.pk_cdslbosetupnew.sp_expboclosenew";
        /// <summary>
        /// BO modify export through pk_cdslbomodify, the same package as the nominee and
        /// multiple-BSDA variants on the next two lines.
        /// </summary>
        public const string ExportBoModify = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodify";
        /// <summary>
        /// Nominee variant of the BO modify export in pk_cdslbomodify.
        /// </summary>
        public const string ExportBoModifyNominee = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifynm";
        /// <summary>
        /// Multiple-BSDA variant, the third procedure of pk_cdslbomodify used here.
        /// </summary>
        public const string ExportBoModifyMutipleBSDA = "dpcdsl.pk_cdslbomodify.sp_expbodataforbomodifybsda";
        /// <summary>
        /// The harmonized modified-account export is in pk_cdslboclosenew, not in pk_cdslbomodify
        /// or pk_cdslbosetupnew.
        /// </summary>
        public const string ExportBoModifiedAccountHarmonized = "dpcdsl.pk_cdslboclosenew.sp_exportmodifybodata";

        ///<summary>
        ///Scan POA Signature  Records to Zip file.
        /// </summary>
        public const string ExportBOPOASignatures = "dpcdsl.Pk_executequeryverify.sp_getbosignature";
        /// <summary>
        /// Multiple POA signatures are exported through a standalone procedure. The
        /// single-signature export above reads through the verify query package.
        /// </summary>
        public const string ExportMultiplePOASignatures = "dpcdsl.Sp_expbodataformultiplepoa";

        ///<summary>
        ///Export BO Setup Records to Excel Format.
        /// </summary>
        public const string ExportGetCommonFileRecords = "dpcdsl.Pk_executequeryexports.Sp_getcommonexportrecords";
        /// <summary>
        /// Common-file export in Pk_exportcdsldata. Apart from letter case, this is the same
        /// package ExportBSDAList names.
        /// </summary>
        public const string ExportCommonFileRecords = "dpcdsl.Pk_exportcdsldata.spexportcdsldatawpf";
        /// <summary>
        /// Harmonized counterpart with the same procedure name in Pk_exportcdsldatanew. The two
        /// formats differ only in the package segment.
        /// </summary>
        public const string ExportCommonFileRecordsHarmonized = "dpcdsl.Pk_exportcdsldatanew.spexportcdsldatawpf";

        ///<summary>
        ///Export ODIN File.
        /// </summary>
        public const string ExportODINFile = "dpcdsl.Pk_ExpoHolding.sp_expholdingodin";


        ///<summary>
        ///Export Client Holding for Other Front-End Software.
        ///<para>1.Current</para>
        ///<para>2.NewFormat</para>
        /// </summary>
        public const string ExportOtherFrontEndNew = "dpcdsl.pk_expoholding.sp_expholding";
        /// <summary>
        /// Holding export for the Asian CERC format in pk_expoholding, beside the other front-end
        /// holding exports.
        /// </summary>
        public const string ExportOtherFrontEndAsianCERC = "dpcdsl.pk_expoholding.sp_expholdingasian";
        /// <summary>
        /// Free-balance variant of the Asian CERC holding export, a separate procedure of the same
        /// package.
        /// </summary>
        public const string ExportOtherFrontEndAsianCERCFreeBal = "dpcdsl.pk_expoholding.sp_expholdingasianFreeBal";
        /// <summary>
        /// The newer ODIN export uses sp_expholdingodinnew. ExportODINFile names sp_expholdingodin
        /// in the same package, written in different case.
        /// </summary>
        public const string ExportODINFileNew = "dpcdsl.pk_expoholding.sp_expholdingodinnew";
        /// <summary>
        /// Miles transaction export in pk_expoholding. ExportMilesTransactiongepl further down
        /// names a separate synero procedure of the same package.
        /// </summary>
        public const string ExportMilesTransaction = "dpcdsl.pk_expoholding.sp_exptransactionsmiles";
        /// <summary>
        /// Miles holding export, paired with the transaction export above.
        /// </summary>
        public const string ExportMilesHolding = "dpcdsl.pk_expoholding.sp_expholdingmiles";


        ///<summary>
        ///Export Cl Offmrkt Ltcg.
        /// </summary>
        public const string ExportOffMktLTCG = "dpcdsl.pk_exportdataforalderia.Spexpoffmktltcg";


        ///<summary>
        ///Export Right Isin Sale.
        /// </summary>
        public const string ExportRightsLTCG = "dpcdsl.pk_exportdataforalderia.spexprightsltcg";

        #endregion Export...

        #region Reconciliation SQL Reference's...

        /// <summary>
        /// Compares DP57 against DPM3 through pk_compareholding. TransHistoryCompareDP57 uses
        /// another procedure of the same package.
        /// </summary>
        public const string RecoTranHoldingDP57 = "dpcdsl.pk_compareholding.sp_comparedp57dpm3";

        ///<summary>
        ///Check Casll Balance.
        /// </summary>      
        public const string RecoTranHoldingDPM3 = "dpcdsl.pk_executequeryutils.sp_dpm3comparision";


        /// <summary>
        /// DP57-only comparison, separate from sp_comparedp57dpm3 but in the same pk_compareholding
        /// package.
        /// </summary>
        public const string TransHistoryCompareDP57 = "dpcdsl.pk_compareholding.spcomparedp57";

        #endregion Reconciliation Ends...

        #region Bill Reconciliation SQL Reference's...

        /// <summary>
        /// Get Bill Associated Data.
        /// </summary>
        public const string GetBillAssociatedData = "dpcdsl.pk_billtran.sp_getimportbill";

        ///<summary>
        ///Check Import Bill Details.
        ///</summary>
        public const string GetBillImportDetails = "dpcdsl.pk_billtransl.sp_importcdslbillsallfiles";

        /// <summary>
        /// Get Compare Bill Data.
        /// </summary>
        public const string GetCompareBillData = "dpcdsl.pk_billtransl.sp_trnbillcompsl";

        ///<summary>
        ///Stamp Duty Bill Compare.
        /// </summary>
        public const string GetCompareStampDuty = "dpcdsl.pk_billtransl.sp_stampbillcompsl";

        #endregion Bill Reco Ends...

        #region Client Master Entry Stored Procedure References...


        /// <summary>
        /// Insta Boid Records.
        /// </summary>
        public const string ExportInstaBoRecords = "dpcdsl.pk_cdslbosetup.sp_expbodatainsta";


        /// <summary>
        /// Identical string to ExportInstaBoRecords, so both members call sp_expbodatainsta.
        /// </summary>
        public const string ExportFirstHolderDeleteBoRecords = "dpcdsl.pk_cdslbosetup.sp_expbodatainsta";



        /// <summary>
        /// Import Isin Sector Details File section. Used as Reference db.
        /// </summary>
        public const string Importisinsector = "dpcdsl.pk_importcdslmasters.sp_readlines";

        #endregion Client Master Entry

        #region Export ODIONFile

        ///<summary>
        /// Export ODION File
        ///</summary>
        public const string ExportODIONFile = "dpcdsl.pk_expoholding.sp_expholdingdion";


        ///<summary>
        /// Export Milestone File Transaction.
        /// </summary>
        public const string ExportMilesTransactiongepl = "dpcdsl.pk_expoholding.sp_exptransactionsmilesgepl";

        #endregion Ends

        #region Multiple Dps for PROD..

        ///<summary>
        ///Get data to Export in Multiple txt file..
        /// </summary>
        public const string GetDataFileTOExport = "dpcdsl.pk_executequerymasters.sp_getmultibsda";
        /// <summary>
        /// Save side of the multi-BSDA data, in the same pk_executequerymasters package as
        /// sp_getmultibsda.
        /// </summary>
        public const string Savemultibsda = "dpcdsl.pk_executequerymasters.sp_savemultibsda";
        #endregion Ends...

        #region CL_CAS_MODE_CHARGES

        /// <summary>
        /// CL_CAS_MODE_CHARGES
        /// </summary>
        public const string SaveClCASModeCharges = "dpcdsl.pk_importcdslmasters.sp_saveclcasmodecharges";

        /// <summary>
        /// Mass Import FIle Details
        /// </summary>
        public const string ImportHarmonized = "dpcdsl.pk_importcdslmastersnew.sp_importfile";
        /// <summary>
        /// Harmonized client-master import through pk_importcdslclientmasternew. The next member
        /// calls the same procedure name in pk_importcdslclientmaster.
        /// </summary>
        public const string ImportClientmasterHarmonized = "dpcdsl.pk_importcdslclientmasternew.sp_importfile";
        /// <summary>
        /// Same sp_importfile name in the package without the new suffix. It is selected by using
        /// this member rather than the one above.
        /// </summary>
        public const string ImportClientmasterHarmonizedOLD = "dpcdsl.pk_importcdslclientmaster.sp_importfile";
        #endregion Ends...

        #region BSE DEALING BUYER

        ///<summary>
        ///Export BSE Buyer Details.
        /// </summary>
        public const string ExportBuyersDetails = "dpcdsl.pk_managebuyersdetails.sp_getbuyersdata";
        /// <summary>
        /// Buyers file export in pk_managebuyersdetails, next to the sp_getbuyersdata read.
        /// </summary>
        public const string ExportBuyersFile = "dpcdsl.pk_managebuyersdetails.sp_exportbuyersdetails";
        #endregion ends...

        #region Harmonized

        ///<summary>
        /// Import Holdings From Harmonized Response file.
        /// </summary>
        public const string ImportHoldingsHarmonizedfile = "dpcdsl.pk_importcdsltransactionsnew.sp_importfile";

        ///<summary>
        /// Update Demat Trasactions Details Client Wise.
        /// </summary>
        public const string UpdateDematStatus = "dpcdsl.SP_TRANSACTIONSFORDEMAT";






        #endregion Ends.............

        #region Generic

        ///<summary>
        ///Get Quarter List For Database Query.
        /// </summary>
        public const string GetQuarterList = "dpcdsl.pk_querydatabase.sp_getquarterlist";


        ///<summary>
        ///Get Quarter Details.
        /// </summary>
        public const string GetQuarterlyData = "dpcdsl.pk_querydatabase.sp_quarterlydata";

        #endregion Generic Ends...

        #region Branch Master

        ///<summary>
        ///Get Branch Master Details.
        /// </summary>
        public const string GetBranchMaster = "dpcdsl.Pk_branchmaster.sp_getbranchmasterwpf";

        ///<summary>
        ///Save Branch Master Details.
        /// </summary>
        public const string SaveBranchMaster = "dpcdsl.Pk_branchmaster.sp_updatebranchmaster";

        #endregion Ends...

        #region SubGroup Master

        /// <summary>
        /// Account sub-groups are read from Pk_executequerymasters.
        /// </summary>
        public const string GetSubGroupDetails = "dpcdsl.Pk_executequerymasters.sp_getaccountsubgroup";


        /// <summary>
        /// Save for sub-groups in the same package as the read, not a standalone procedure.
        /// </summary>
        public const string SaveSubGroupDetails = "dpcdsl.Pk_executequerymasters.sp_saveaccountsubgroup";


        #endregion Ends...

        #region Family Master

        /// <summary>
        /// The family master read comes from pk_familymaster. The Excel extraction for the family
        /// master uses pk_excel.sp_familymaster instead.
        /// </summary>
        public const string GetFamilyMaster = "dpcdsl.pk_familymaster.sp_getfamilymasterwpf";


        /// <summary>
        /// Save in the same pk_familymaster package as the read above.
        /// </summary>
        public const string SaveFamilyDetail = "dpcdsl.pk_familymaster.sp_updatefamilymaster";

        #endregion Ends...

        #region Courier Master

        ///<summary>
        ///Get Courier For QUABEREL Client.
        /// </summary>
        public const string GetCourierMaster = "dpcdsl.pk_executequerymasters.sp_getcourier";


        /// <summary>
        /// Courier save through the upper-case standalone SP_COURIER. The read goes through
        /// pk_executequerymasters.sp_getcourier.
        /// </summary>
        public const string SaveCourierDetail = "dpcdsl.SP_COURIER";

        #endregion Ends...

        #region Sub Family Master

        ///<summary>
        ///Get Sub Family Master for QUABEREL Client.
        /// </summary>
        /// 
        public const string GetSubFamilyMaster = "dpcdsl.pk_executequerymasters.sp_getsubfamilymaster";


        /// <summary>
        /// Sub-family save as a standalone procedure. Its read is in pk_executequerymasters.
        /// </summary>
        public const string SaveSubFamilyDetail = "dpcdsl.SP_SUBFAMILYMASTER";

        #endregion Ends...

        #region Zone Master

        ///<summary>
        ///Get Zone Master for QUABEREL Client.
        /// </summary>
        public const string GetZoneMaster = "dpcdsl.pk_executequerymasters.sp_getzonemaster";


        /// <summary>
        /// Zone save through the standalone sp_zonemaster. The read is sp_getzonemaster in the
        /// masters query package.
        /// </summary>
        public const string SaveZoneDetail = "dpcdsl.sp_zonemaster";

        #endregion Ends...

        #region Region Master

        ///<summary>
        ///Get Region Master for QUABEREL Client.
        /// </summary>
        public const string GetRegionMaster = "dpcdsl.pk_executequerymasters.sp_getregionmaster";


        /// <summary>
        /// Region save, following the same read-in-package, save-standalone pattern as the zone
        /// master.
        /// </summary>
        public const string SaveRegionDetail = "dpcdsl.sp_regionmaster";

        #endregion Ends...

        #region Cheque Book Setup

        ///<summary>
        ///Save Cheque Instruction Book Master.
        /// </summary>
        public const string SaveChqInwardBook = "dpcdsl.sp_chqbookinward";

        /// <summary>
        /// Destroys a cheque book through a standalone procedure that sits next to the inward save.
        /// </summary>
        public const string SaveChqBookDestroy = "dpcdsl.sp_ChqBookDestroy";
        ///<summary>
        ///Get Inward Instruction Book Master.
        /// </summary>
        public const string GetChqInwardBookMst = "dpcdsl.pk_chequebook.sp_getchqinward";

        ///<summary>
        ///Get Inward Instruction Book Details.
        /// </summary>

        public const string GetChqInwardBookDet = "dpcdsl.pk_chequebook.sp_getchqinwarddet";

        ///<summary>
        ///Get BO Holder Account.
        /// </summary>

        public const string GetChqBookIssuedTo = "dpcdsl.pk_chequebook.sp_getchqissuedto";

        //chqbook Print
        public const string GetSlipInfo = "dpcdsl.pk_slipinformation.sp_slipinformation";
        /// <summary>
        /// Stopped-slip information from pk_slipinformation. GetAllStoppedSlips and
        /// GetAllStoppedSlipsPOA read other procedures of this package.
        /// </summary>
        public const string GetStoppedSlipInfo = "dpcdsl.pk_slipinformation.sp_stoppedslipinformation";
        /// <summary>
        /// Slip instructions from pk_slipinformation. GetAllInstruction calls sp_getallinstructions
        /// in the same package.
        /// </summary>
        public const string GetInstructions = "dpcdsl.pk_slipinformation.sp_getinstructions";
        /// <summary>
        /// Branch-to-client cheque book data from pk_chequebook.
        /// </summary>
        public const string GetBranchToClient = "dpcdsl.pk_chequebook.spchqbookbranchtoclient";

        /// <summary>
        /// Get ChequeBook Details.
        /// </summary>
        public const string GetChqBookDetails = "dpcdsl.pk_chequebook.sp_getchqbookdetails";

        ///<summary>
        ///Get Client's Record..
        /// </summary>
        public const string GetClientRecordClient = "dpcdsl.pk_chequebook.spgetborecordwpf";
        /// <summary>
        /// POA record read from pk_chequebook, the POA counterpart of the client record read above.
        /// </summary>
        public const string GetClientRecordPOA = "dpcdsl.pk_chequebook.spgetpoarecord";
        /// <summary>
        /// Branch record read, a third procedure of pk_chequebook.
        /// </summary>
        public const string GetClientRecordBranch = "dpcdsl.pk_chequebook.spgetbranchrecord";


        ///<summary>
        ///Get Unused Slip's for Client's.
        /// </summary> 
        public const string GetUnusedSlipForClient = "dpcdsl.pk_chequebook.spunusedslips";
        /// <summary>
        /// Branch unused slips come from pk_branchchequebook, while the client and POA unused slips
        /// come from pk_chequebook.
        /// </summary>
        public const string GetUnusedSlipForBranch = "dpcdsl.pk_branchchequebook.spunusedbranch";
        /// <summary>
        /// POA unused slips from pk_chequebook.
        /// </summary>
        public const string GetUnusedSlipForPOA = "dpcdsl.pk_chequebook.spunusedpoaslips";

        /// <summary>
        /// Get ChequeBook for which was issued for cliet and poa and bank..
        /// </summary>
        public const string GetChqBookIssuePOA = "dpcdsl.pk_chequebook.sppoachequebookissued";
        /// <summary>
        /// Issued client cheque books from pk_chequebook. The POA counterpart is on the line above.
        /// </summary>
        public const string GetChqBookIssueClient = "dpcdsl.pk_chequebook.spchequebookissued";
        /// <summary>
        /// Issued branch slips come from pk_branchchequebook, matching the branch split used for
        /// unused slips.
        /// </summary>
        public const string GetChqBookIssueBranch = "dpcdsl.pk_branchchequebook.spgetslipesissued";
        ///<summary>
        ///Get Next Slip No of Client..
        /// </summary>
        /// 
        public const string GetClientNextSlipNo = "dpcdsl.pk_chequebook.spgetnextslipbook";
        /// <summary>
        /// POA next slip number, the POA counterpart of spgetnextslipbook above in pk_chequebook.
        /// </summary>
        public const string GetPOANextSlipNo = " dpcdsl.pk_chequebook.spgetnextpoaslipbook";


        ///<summary>
        ///Save Client's Cheque.
        /// </summary>
        public const string SaveChequeBookClient = "dpcdsl.pk_chequebook.spchequeBook";
        /// <summary>
        /// Branch cheque book save through pk_branchchequebook. The client save above uses
        /// pk_chequebook.
        /// </summary>
        public const string SaveChequeBookBranch = "dpcdsl.pk_branchchequebook.spchequebook";
        /// <summary>
        /// Get the Unused Client Slip records.
        /// </summary>
        public const string GetDistintClientInstructionBook = "dpcdsl.pk_chequebook.spGetDistintInstructionBook";

        ///<summary>
        ///Save POA's Cheque.
        /// </summary>
        public const string SaveChequeBookPOA = "dpcdsl.pk_chequebook.sppoachequebook";


        #endregion ChequeBook Ends...

        #region Master Entry

        ///<summary>
        ///Get Client Fees Details.
        /// </summary>
        public const string GetClientFeesDetails = "dpcdsl.pk_executequerymasters.sp_getclientfeedetails";

        ///<summary>
        ///Get Client Records.
        /// </summary>
        public const string GetClientDetails = "dpcdsl.pk_clientmaster.sp_getclientrecord";
        /// <summary>
        /// Revert details come from pk_cdslbomodifynew, the package SaveClientModifyDetails uses.
        /// The client record itself is read from pk_clientmaster.
        /// </summary>
        public const string GetRevertDetails = "dpcdsl.pk_cdslbomodifynew.sp_clrevertdetails";

        ///<summary>
        ///Save Client Records.
        /// </summary>
        public const string SaveClientDetails = "dpcdsl.pk_clientmaster.sp_clientbomaster";

        ///<summary>
        ///Save Client Fees Details.
        /// </summary>
        public const string SaveClientFeesDetails = "dpcdsl.sp_cldpfees";

        ///<summary>
        ///Save Specific Fee Details.
        /// </summary>
        public const string SaveSpecificFeeCMChargeDetails = "dpcdsl.sp_clspecificfees";
        /// <summary>
        /// AMC-specific fee save, a standalone procedure beside the CM specific-fee save above.
        /// </summary>
        public const string SaveSpecificFeeAMCChargeDetails = "dpcdsl.sp_clspecificAMCfees";


        ///<summary>
        ///Excel Extraction for ClientMaster Entry..
        /// </summary>  
        public const string ExportToExcelForClientMasterSetup = "dpcdsl.sp_excelii";

        /// <summary>
        /// Excel Extraction for BranchMaster Setup..
        /// </summary>
        public const string ExportToExcelForBranchMasterSetup = "dpcdsl.pk_excel.sp_branchmaster";

        /// <summary>
        /// Excel Extraction for Family Master Setup..
        /// </summary>
        public const string ExportToExcelForFamilyMasterSetup = "dpcdsl.pk_excel.sp_familymaster";

        /// <summary>
        /// Excel Extraction for Exclude ISIN for Billing Setup..
        /// </summary>
        public const string ExportToExcelForExcludeISINforBillingSetup = "dpcdsl.pk_excel.sp_excludeisin";

        /// <summary>
        /// Excel Extraction for Issue Instruction Book Setup..
        /// </summary>
        public const string ExportToExcelForIssueInstructionBookSetup = "dpcdsl.pk_excel.sp_branchchqbook";

        /// <summary>
        /// Excel Extraction for Remissier Charges Setup..
        /// </summary>
        public const string ExportToExcelForRemissierChgSetup = "dpcdsl.pk_excel.sp_remischeme";

        /// <summary>
        /// Excel Extraction for BSDA Charges Setup..
        /// </summary>
        public const string ExportToExcelForBSDAChargesSetup = "dpcdsl.pk_excel.sp_bsdacharges";

        /// <summary>
        /// Get Main Nominee Name..
        /// </summary>
        public const string GetMainNomineeDetails = "dpcdsl.pk_executequerymasters.sp_getcdslmainnomineename";

        /// <summary>
        /// Save Incremental Charge Details..
        /// </summary>
        public const string SaveIncrementalChargeData = "dpcdsl.sp_cdslcharges";

        /// <summary>
        /// Save Client Modify Details..
        /// </summary>
        public const string SaveClientModifyDetails = "dpcdsl.pk_cdslbomodifynew.sp_clientbomodify";
        #endregion Ends....

        #region Client query

        /// <summary>
        /// Get Client Query column details.
        /// </summary> 
        public const string GetClientQueryColumns = "dpcdsl.pk_executequerymasters.sp_getclientquerycolumns";

        #endregion Ends...

        #region Help

        /// <summary>
        /// Get Bo Details
        /// </summary>

        public const string GetDetails = "dpcdsl.pk_bodetails.sp_getbopoaholder";

        /// <summary>
        ///Get Help Details.
        /// </summary>
        public const string GetHelp = "dpcdsl.pk_help.sp_gethelp";

        #endregion Ends...

        #region Slip Information

        /// <summary>
        /// Get stopped Cheque Details..
        /// </summary>
        public const string GetStoppedSlip = "dpcdsl.pk_executequerymasters.sp_getstoppedslipsdata";

        /// <summary>
        /// Get All Stopped Slips.
        /// </summary>

        public const string GetAllStoppedSlips = "dpcdsl.pk_slipinformation.sp_allstoppedslips";

        /// <summary>
        /// Get All Instructions.
        /// </summary>

        public const string GetAllInstruction = "dpcdsl.pk_slipinformation.sp_getallinstructions";

        /// <summary>
        /// Save Cheque Stop/Destroy..
        /// </summary>
        public const string StopDestroyCheque = "dpcdsl.sp_clientchequestop";

        /// <summary>
        /// Get All Stopped Slips.
        /// </summary>
        public const string GetAllStoppedSlipsPOA = "dpcdsl.pk_slipinformation.sp_allstoppedslipspoa";
        /// <summary>
        /// Get All Instructions.
        /// </summary>

        public const string GetAllInstructionPOA = "dpcdsl.pk_slipinformation.sp_getallinstructionspoa";

        /// <summary>
        /// Save Cheque Stop/Destroy..
        /// </summary>
        public const string StopDestroyChequePOA = "dpcdsl.sp_poachequestop";
        /// <summary>
        /// Save Client Slip to Revoke.
        /// </summary>
        public const string SaveClientSlipToRevoke = "dpcdsl.sp_clientchequerevoke";

        /// <summary>
        /// Save Client Slip to Revoke.
        /// </summary>
        public const string SavePOASlipToRevoke = "dpcdsl.sp_poachequerevoke";

        #endregion Ends...

        #region CashBank

        /// <summary>
        /// Get Voucher Details.
        /// </summary>
        public const string GetVoucherDetails = "dpcdsl.pk_executequerymasters.sp_getvoucherseries";

        /// <summary>
        /// Save Voucher Details.
        /// </summary>
        public const string SaveVoucherDetails = "dpcdsl.sp_voucherseries";

        /// <summary>
        /// Get General Account Details
        /// </summary>
        public const string GetGeneralAccountDetails = "dpcdsl.Pk_executequerymasters.sp_getgeneralaccounts";

        /// <summary>
        /// Save General Account Details
        /// </summary>
        public const string SaveGeneralAccountDetails = "dpcdsl.Sp_generalacct";

        #endregion Ends...

        #region Verify and Un-Verify

        /// <summary>
        /// Get Bo Setup Details
        /// </summary>
        public const string GetBoVerifyUnverify = "dpcdsl.Pk_executequeryverify.sp_getborecords";

        /// <summary>
        /// CDSL signature read from the verify query package, the same package as
        /// GetBoVerifyUnverify.
        /// </summary>
        public const string GetCDSLSign = "dpcdsl.pk_executequeryverify.sp_getcdslsign";

        /// <summary>
        /// Save Bo Setup Verify / Un-Verify Status.
        /// </summary>
        public const string SaveBoVerifyUnverify = "dpcdsl.Pk_verifyunverify.sp_boverify";

        #endregion Ends...

        #region Holiday Master

        ///<summary>
        ///Get Holidays List.
        /// </summary>
        public const string GetHolidaysList = "dpcdsl.Pk_executequerymasters.sp_holidaymaster";

        /// <summary>
        ///Save Holiday Details.
        ///</summary>
        public const string SaveHolidayList = "dpcdsl.Sp_holiday";

        #endregion Ends...

        #region Remissers

        ///<summary>
        ///Get Remissers List for QUABEREL Client.
        /// </summary>
        public const string GetRemissersList = "dpcdsl.pk_executequerymasters.sp_remissiermaster";

        /// <summary>
        ///Save Remissers Details for QUABEREL Client's.
        ///</summary>
        public const string SaveRemissersList = "dpcdsl.sp_remissieremaster";

        #endregion Ends...

        #region View Details

        /// <summary>
        /// General view details come from Pk_executequerymasters, like the RTA and ISIN views that
        /// follow.
        /// </summary>
        public const string GetViewDetails = "dpcdsl.Pk_executequerymasters.sp_viewdetails";

        /// <summary>
        /// RTA view, a separate procedure of the masters query package.
        /// </summary>
        public const string GetRTAdetails = "dpcdsl.Pk_executequerymasters.sp_viewrtadetails";
        /// <summary>
        /// ISIN view through sp_viewisindetails. CheckISIN reads a different procedure,
        /// sp_getisindetails, in the same package.
        /// </summary>
        public const string GetISINdetails = "dpcdsl.Pk_executequerymasters.sp_viewisindetails";



        /// <summary>
        ///Get Closing Rates List for QUABEREL Client.
        /// </summary>
        public const string GetClosingRatesDetail = "dpcdsl.Pk_executequerymasters.Sp_closingratesnew";

        /// <summary>
        ///Save Closing Rates Details for QUABEREL Client's.
        ///</summary>
        public const string SaveClosingRatesDetail = "dpcdsl.sp_clratesnew";

        ///<summary>
        /// For wrong unit showing close value
        ///</summary>
        public const string GetClosingRatesNewDetail = "dpcdsl.pk_executequerymasters.sp_marketratenew";
        /// <summary>
        /// Standalone sp_marketratenew. The read above names a procedure with the same name inside
        /// pk_executequerymasters, so read and save are separate objects.
        /// </summary>
        public const string SaveClosingRatesNewDetail = "dpcdsl.sp_marketratenew";
        #endregion Ends...

        #region Remissier Charges

        /// <summary>
        ///Get Charges for Remisser for QUABEREL Client.
        /// </summary>
        public const string GetRemissierCharges = "dpcdsl.Pk_executequerymasters.Sp_remissierschemes";

        /// <summary>
        ///Save Charges for Remisser for QUABEREL Client's.
        ///</summary>
        public const string SaveRemissierCharges = "dpcdsl.SP_remischeme";

        #endregion Ends...

        #region Stamp Duty Details

        /// <summary>
        /// Get Stamp Duty Details
        /// </summary>
        public const string GetStampDutyDetails = "dpcdsl.pk_stampduty.sp_getstampduty";

        /// <summary>
        /// Save Stamp Duty Details
        /// </summary>
        public const string SaveStampDutyDetails = "dpcdsl.pk_stampduty.sp_savestampduty";

        #endregion Ends...

        #region NSDL DP Master

        /// <summary>
        /// Get NSDL DP Master Details
        /// </summary>
        public const string GetNSDLDPMaster = "dpcdsl.Pk_executequerymasters.sp_getnsdldpdetails";

        /// <summary>
        /// Save NSDL DP Master Details
        /// </summary>
        public const string SaveNSDLDPMaster = "dpcdsl.SP_nsdldpmaster";

        #endregion Ends...

        #region Cheque Book Master

        /// <summary>
        /// Get Cheque Book Master Details
        /// </summary>
        public const string GetChequebookMaster = "dpcdsl.Pk_executequerymasters.Sp_getbankchequebook";

        /// <summary>
        /// Save Cheque Book Master Details
        ///</summary>
        public const string SaveChequebookMaster = "dpcdsl.sp_bankchqbookmaster";

        #endregion Ends...

        #region Pledgee Preferance Master

        /// <summary>
        /// Get Pledge Preference List.
        /// </summary>
        public const string GetPledgePreferenceMaster = "dpcdsl.Pk_executequerymasters.Sp_getpledgeepref";

        /// <summary>
        /// Save Pledge Preference List.
        ///</summary>
        public const string SavePledgePreferenceMaster = "dpcdsl.sp_pledgeepreference";

        #endregion Ends...

        #region Exclude ISIN for Billing

        /// <summary>
        /// Get Exclude ISIN For Billing
        /// </summary>
        public const string GetExcludeISINBilling = "dpcdsl.Pk_executequerymasters.Sp_excludeisin";

        /// <summary>
        /// Procedure to Save Exclude ISIN For Billing
        /// </summary>
        public const string SaveExcludeISINBilling = "dpcdsl.SP_excludeisin";

        #endregion Ends...

        #region Promoters Stock Master

        /// <summary>
        /// Get Promoters Stock Details
        /// </summary>
        public const string GetPromotersStock = "dpcdsl.Pk_executequerymasters.Sp_getpromotersstock";

        /// <summary>
        /// Save Promoters Stock Details
        /// </summary>
        public const string SavePromotersStock = "dpcdsl.SP_promoters";

        #endregion Ends...

        #region External Pledgee Master

        /// <summary>
        /// Get External Pledgee Details
        /// </summary>
        public const string GetExternalPledgeeMaster = "dpcdsl.Pk_executequerymasters.Sp_getExternalPledgee";

        /// <summary>
        /// Save External Pledgee Details
        /// </summary>
        public const string SaveExternalPledgeeMaster = "dpcdsl.SP_pledgeemaster";

        #endregion Ends...

        #region External Pledgor Master

        /// <summary>
        /// Get External Pledgor Details
        /// </summary>
        public const string GetExternalPledgorMaster = "dpcdsl.Pk_executequerymasters.Sp_getExternalPledgor";

        /// <summary>
        /// Save External Pledgor Details
        /// </summary>
        public const string SaveExternalPledgorMaster = "dpcdsl.SP_pledgormaster";

        #endregion Ends...

        #region Rejection Master

        /// <summary>
        /// Get Rejection Details From CDSL.
        /// </summary>
        public const string GetRejectionMaster = "dpcdsl.Pk_executequerymasters.Sp_getrejectiondetails";

        /// <summary>
        /// Save Rejection Details from CDSL.
        /// </summary>
        public const string SaveRejectionMaster = "dpcdsl.SP_rejectionmaster";

        #endregion Ends...

        #region Group Master

        /// <summary>
        /// Get Group Details.
        /// </summary>
        public const string GetGroupMaster = "dpcdsl.Pk_executequerymasters.Sp_getgroupmaster";

        /// <summary>
        /// Save Group Details.
        /// </summary>
        public const string SaveGroupMaster = "dpcdsl.SP_groupmaster";

        #endregion Ends...

        #region Debarred Entity

        /// <summary>
        /// Get Debarred Entity List.
        /// </summary>
        public const string GetDebarredEntityMaster = "dpcdsl.Pk_executequerymasters.Sp_debarredmaster";
        /// <summary>
        /// Standalone save, SP_debarredmaster. The read above is Sp_debarredmaster inside
        /// Pk_executequerymasters, a different object with the same procedure name.
        /// </summary>
        public const string SaveDebarredEntityMaster = "dpcdsl.SP_debarredmaster";

        /// <summary>
        /// Debarred-entity import through pk_executequerymasters, the package that also serves the
        /// debarred master read.
        /// </summary>
        public const string ImportDebarredEntityMaster = "dpcdsl.pk_executequerymasters.sp_debarredimport";

        #endregion Ends...

        #region SMS Message

        /// <summary>
        /// Get SMS Message Details.
        /// </summary>
        public const string GetSMSMessageMaster = "dpcdsl.Pk_executequerymasters.Sp_smsmessagemaster";

        /// <summary>
        /// Save SMS Message Details.
        /// </summary>
        public const string SaveSMSMessageMaster = "dpcdsl.SP_smsdetails";

        #endregion Ends...

        #region Auto Email Group and Message

        /// <summary>
        /// Get Automated Email Group and Message Details.
        /// </summary>
        public const string GetReportMsgList = "dpcdsl.pk_executequeryaddonutils.sp_getreportmsglist";
        /// <summary>
        /// Report message list save in the same add-on query package as its read.
        /// </summary>
        public const string SaveReportMsgList = "dpcdsl.pk_executequeryaddonutils.sp_savereportmsglist";

        /// <summary>
        /// Auto-email read from Pk_executequerymasters. The save is the standalone SP_autoemail.
        /// </summary>
        public const string GetAutoEmailMaster = "dpcdsl.Pk_executequerymasters.Sp_getautoemail";

        /// <summary>
        /// Save Autoemail Details.
        /// </summary>
        public const string SaveAutoEmailMaster = "dpcdsl.SP_autoemail";

        #endregion Ends

        #region Opening Balance

        /// <summary>
        /// Get Ledger Balance date to check if opening balance allowed to be edited
        /// </summary>
        public const string GetOpeningBalanceDate = "dpcdsl.pk_executequerymasters.sp_getopeningbalDate";

        /// <summary>
        /// Get Opening Balance Details
        /// </summary>
        public const string GetOpeningBalanceMaster = "dpcdsl.Pk_executequerymasters.Sp_getopeningbal";

        /// <summary>
        ///Save Opening Balance Details.
        /// </summary>
        public const string SaveOpeningBalanceMaster = "dpcdsl.sp_openingbalance";

        /// <summary>
        /// Import Opening Balance Details
        /// </summary>
        public const string ImportOpeningBalanceMaster = "dpcdsl.Sp_impopeningbalsl";

        /// <summary>
        /// Data for the opening-balance import is read from sp_gettempacforopbaltran in the general
        /// query package. The import itself runs in Sp_impopeningbalsl.
        /// </summary>
        public const string GetDataForImportOpBal = "dpcdsl.pk_executequeryutils.sp_gettempacforopbaltran";

        #endregion Ends...

        #region Issuer Detail

        /// <summary>
        /// Get Issuer Details.
        /// </summary>
        public const string GetIssuerDetails = "dpcdsl.Pk_executequerymasters.Sp_getissuerdetails";

        #endregion Ends...

        #region Narration Master

        /// <summary>
        /// Get Narration Master Details
        /// </summary>
        public const string GetNarrationMasterDetails = "dpcdsl.Pk_cashbankjournal.Sp_getnarrationmaster";

        /// <summary>
        /// Narration save in Pk_cashbankjournal, beside the narration read.
        /// </summary>
        public const string SaveNarrationMasterDetails = "dpcdsl.Pk_cashbankjournal.sp_updatenarrationmaster";

        #endregion Ends...

        #region Client Account Closure

        /// <summary>
        /// Account Closing Details with default Selection and also BOID DESIN Details.
        /// </summary>
        public const string GetAccountClosingDefaultDetails = "dpcdsl.pk_executequerytransactions.sp_getinstclosure";

        /// <summary>
        /// Account Closing Transfer Details.
        /// </summary>
        public const string GetAccountClosingTransferDetails = "dpcdsl.pk_getbodetails.sp_getbodetails";

        /// <summary>
        /// Save Account Closing Transfers Details 1 to 1.
        /// </summary>
        public const string SaveAcClosingTrnsfOneToOne = "dpcdsl.sp_clientBoClosure";

        // Account Closing Transfers Trans To BoName search Grid.
        public const string GettransfertoBoName = "dpcdsl.pk_getbodetails.sp_gettransfertoboname";

        ///<summary>
        /// Get Freeze's Details for DESIN Selection in Account Closing.
        /// </summary>
        public const string GetBOFreezeLederBal = "dpcdsl.pk_bodetails.sp_getbofreezelederbal";

        #endregion Ends...

        #region Client Master

        /// <summary>
        /// Get Document Received Details.
        /// </summary>
        public const string GetDocumentReceivedDetails = "dpcdsl.pk_executequerymasters.sp_getclientchecklist";

        /// <summary>
        /// Save Document Received Details.
        /// </summary>
        public const string SaveDocumentReceivedDetails = "dpcdsl.pk_clientdocuments.sp_clientchecklist";

        #endregion Ends...

        #region Master POA


        /// <summary>
        /// Save POA Verify and Un-Verify
        /// </summary>
        public const string SavePOAVerifyUnverify = "dpcdsl.pk_verifyunverify.sp_masterpoaverify";

        /// <summary>
        /// Get Master POA Details
        /// </summary>
        public const string GetPOAMasterDetails = "dpcdsl.pk_executequerymasters.sp_getmasterpoa";

        /// <summary>
        /// Save Master POA Details
        /// </summary>
        public const string SaveMasterPOADetails = "dpcdsl.pk_poaassignment.sp_poaassignment";

        /// <summary>
        /// Get POA Combo Details
        /// </summary>
        public const string GetPOAComboDetails = "dpcdsl.pk_executequerymasters.sp_getcmlist";

        #endregion Ends...

        #region Freeze and Un-Freeze Accounts

        /// <summary>
        /// Get Freeze Accounts Details.
        /// </summary>
        public const string GetFreezeAccountsDetails = "dpcdsl.pk_executequerytransactions.sp_getclientfreezed";

        /// <summary>
        /// Save Freeze Accounts Details
        /// </summary>
        public const string SaveFreezeAccountsDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreeze";

        /// <summary>
        /// Save Un-Freeze Accounts Details
        /// </summary>
        public const string SaveUnFreezeAccountsDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreeze";

        /// <summary>
        /// Get Freeze-UnFreeze Verify/ReVerify Details.
        /// </summary>
        public const string GetFreezeUnFreezeVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getfreezeunfreeze";

        /// <summary>
        /// Save     Freeze-UnFreeze Verify/ReVerify Details.
        /// </summary>
        public const string SaveFreezeUnFreezeVerifyUnverify = "dpcdsl.SP_instverify";

        #region ISIN's

        /// <summary>
        /// Get Freeze Accounts ISIN Details.
        /// </summary>
        public const string GetFreezeClientISINDetails = "dpcdsl.pk_executequerytransactions.sp_getclientisinfreezed";

        /// <summary>
        /// Save Freeze Accounts ISIN Details
        /// </summary>
        public const string SaveFreezeClientISINDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslfreezeisin";

        /// <summary>
        /// Save Un-Freeze Accounts ISIN Details
        /// </summary>
        public const string SaveUnFreezeClientISINDetails = "dpcdsl.pk_clientfreezeunfreeze.sp_cdslunfreezeisin";

        /// <summary>
        /// Get Freeze-UnFreeze ISIN Verify/ReVerify Details.
        /// </summary>
        public const string GetClientISINFreezeUnFreezeVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getisinfreezeunfreeze";

        /// <summary>
        /// Save    Freeze-UnFreeze ISIN Verify/ReVerify Details.
        /// </summary>
        public const string SaveClientISINFreezeUnFreezeVerifyUnverify = "dpcdsl.SP_instverify";

        #endregion Ends...
        #endregion Ends...

        #region BOID Scan and Authorizations.

        /// <summary>
        /// Get Scan Details
        /// </summary>
        public const string GetScanDetails = "dpcdsl.pk_scansignatures.sp_getsignrecords";

        /// <summary>
        /// Save BO Account Opening Scan's with 8 Main Documents.
        /// </summary>
        public const string SaveBOScanDetails = "dpcdsl.pk_scansignatures.sp_scansignature";

        #endregion Ends...

        #region BO Charges Variation

        /// <summary>
        /// Save BO Setup Charges Variation Details.
        /// </summary>
        public const string SaveCDSLChargesVariationDetails = "dpcdsl.pk_chargecodevariation.sp_changefeescode";


        /// <summary>
        /// Save BO Setup Charges Variation Details for All Charges.
        /// </summary>
        public const string SaveCDSLChargesVariationDetailsAllCharge = "dpcdsl.pk_chargecodevariation.SP_CHANGEFEESCODEALL";

        /// <summary>
        /// CSV charge-variation import in pk_chargecodevariation, the package of the
        /// charge-variation saves above and the bulk fee-code members below.
        /// </summary>
        public const string ImportCDSLChargesVariationFile = "dpcdsl.pk_chargecodevariation.sp_upcustfeesfromcsv";

        /// <summary>
        /// AMC fee variant of the CSV import, in the same pk_chargecodevariation package.
        /// </summary>
        public const string AmcChgsVariationUsingCSVFile = "dpcdsl.pk_chargecodevariation.sp_upcustamcfeesfromcsv";
        #endregion Ends

        #region UCC Account Info Entry

        /// <summary>
        /// Client data lookup in pk_data. The additional-charge reads use the same package.
        /// </summary>
        public const string GetQueryFindData = "dpcdsl.pk_data.sp_getclientdata";

        #endregion Ends...

        #region Common Funcitons

        /// <summary>
        /// Get Data For Client Import using VB Proc
        /// </summary>
        public const string GetDataForClientImport = "dpcdsl.pk_bodataimport.sp_bodataimport";

        /// <summary>
        /// Get Data For PMS Details using VB Proc
        /// </summary>
        public const string GetDataForPMSDetails = "dpcdsl.pk_bodataimport.sp_pmsdetails";

        #endregion Ends...

        #region Digitally signed Instruction

        /// <summary>
        /// Get DIS Verify / Un-verify
        /// </summary>
        public const string GetDISVerifyUnverify = "dpcdsl.Pk_executequeryverify.sp_getbodisrecords";

        /// <summary>
        /// Save DIS Verify / Un-Verify
        /// </summary>
        public const string SaveDISVerifyUnverify = "dpcdsl.pk_chequebook.spdisverify";

        #endregion Ends...

        #region QUABEREL Close Prices.

        /// <summary>
        /// Market types are read from pk_othermaster, the package behind the get and save pairs of
        /// the other-masters region.
        /// </summary>
        public const string GetMarketTypeDetails = "dpcdsl.pk_othermaster.sp_getmarkettype";


        /// <summary>
        /// Save in the same pk_othermaster package as the read.
        /// </summary>
        public const string SaveMarketTypeDetails = "dpcdsl.pk_othermaster.sp_savemarkettype";

        #endregion Ends...

        #region FATCA Details.

        /// <summary>
        /// Get FATCA Details
        /// </summary>
        public const string GetFatcaDetails = "dpcdsl.pk_clientmaster.sp_getfatcadetails";

        /// <summary>
        /// Save FATCA Details
        /// </summary>
        public const string SaveFatcaDetails = "dpcdsl.pk_clientmaster.sp_savefatcadetails";

        #endregion Ends...

        #region CM only
        /// <summary>
        /// CM data for the POA master is read from pk_executequerymasters.
        /// </summary>
        public const string GetCMIDDetails = "dpcdsl.pk_executequerymasters.sp_getcmforpoamaster";


        /// <summary>
        /// CM save through the standalone sp_cmmaster.
        /// </summary>
        public const string SaveCMIDDetails = "dpcdsl.sp_cmmaster";

        #endregion Ends...

        #region Bsda Charges.
        /// <summary>
        /// Get BSDA Charges De Tails
        /// </summary>
        public const string GetBSDAChargesDetails = "dpcdsl.pk_bsdacharges.sp_getbsdadetails";

        /// <summary>
        /// Save BSDA Charges Details
        /// </summary>
        public const string SaveBSDAChargesDetails = "dpcdsl.pk_bsdacharges.sp_bsdacharges";

        #endregion Ends...

        #region POA DIS Authorization.
        /// <summary>
        /// Get POA DIS Authorize/unauthorize Details
        /// </summary>
        public const string GetPOADISVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getpoadisrecords";



        /// <summary>
        /// Save POA DIS Authorize/unauthorize Details
        /// </summary>
        public const string SavePOADISVerifyUnverify = "dpcdsl.pk_chequebook.sppoadisverify";


        #endregion Ends...

        #region StateMaster

        /// <summary>
        /// Get State Details
        /// </summary>
        public const string GetStateMasterDetails = "dpcdsl.pk_executequerymasters.sp_getstates";

        /// <summary>
        /// Save State Details
        /// </summary>
        public const string SaveStateMasterDetails = "dpcdsl.pk_executequerymasters.sp_updatestates";

        #endregion Ends...

        #region Auto DIS Personal

        /// <summary>
        /// Get Auto DIS Client Details
        /// </summary>
        public const string GetAutoDISClientDetails = "dpcdsl.pk_chequebook.spgetautodisdetails";

        /// <summary>
        /// Save Auto DIS Personal Details
        /// </summary>
        public const string SaveAutoDISClientDetails = "dpcdsl.pk_chequebook.spsaveautodisdetails";

        /// <summary>
        /// Print Auto DIS
        /// </summary>
        public const string PrintAutoDISClientDetails = "dpcdsl.pk_executequerymasters.sp_autochqbookprint";


        #endregion Ends...

        #region Pincode master
        /// <summary>
        /// Get all Pin code details
        /// </summary>
        public const string GetPincodeMaster = "dpcdsl.pk_executequerymasters.sp_getpinmaster";

        /// <summary>
        /// Get all COuntry details
        /// </summary>
        public const string GetCountryMasater = "dpcdsl.pk_help.sp_gethelp";
        #endregion ends...

        #region Other Masters
        /// <summary>
        /// Common method to cTSKide all other masters.
        /// </summary>
        public const string GetCDSLMasters = "dpcdsl.pk_executequeryutils.sp_getcdslmasters";

        #region Customer Category

        /// <summary>
        /// Get Customer Category for QUABEREL Clients.
        /// </summary>
        public const string GetCustCategory = "dpcdsl.pk_othermaster.sp_getcustcategory";

        /// <summary>
        /// Save  Customer Category for QUABEREL Clients.
        /// </summary>
        public const string SaveCustCategory = "dpcdsl.pk_othermaster.sp_savecustcategory";
        #endregion Ends...

        #region Customer Product

        /// <summary>
        /// Get Customer Products for QUABEREL Clients.
        /// </summary>
        public const string GetCustProduct = "dpcdsl.pk_othermaster.sp_getcustproduct";

        /// <summary>
        /// Save Customer Products for QUABEREL Clients.
        /// </summary>
        public const string SaveCustProduct = "dpcdsl.pk_othermaster.sp_savecustproduct";
        #endregion Ends...

        #region Client Status


        /// <summary>
        /// Get Customer Status for QUABEREL Clients.
        /// </summary>
        public const string GetCustStatus = "dpcdsl.pk_othermaster.sp_getcuststatus";

        /// <summary>
        /// Save Customer Status for QUABEREL Clients.
        /// </summary>
        public const string SaveCustStatus = "dpcdsl.pk_othermaster.sp_savecuststatus";
        #endregion Ends...

        #region Client Sub-Status

        /// <summary>
        /// Get Customer Sub Status for QUABEREL Clients.
        /// </summary>
        public const string GetCustSubStatus = "dpcdsl.pk_othermaster.sp_getsubstatus";

        /// <summary>
        /// Save Customer Sub Status for QUABEREL Clients.
        /// </summary>
        public const string SaveCustSubStatus = "dpcdsl.pk_othermaster.sp_savecustsubstatus";
        #endregion Ends...

        #region Customer Education

        /// <summary>
        /// Get Customer Education for QUABEREL Clients.
        /// </summary>
        public const string GetCustEducation = "dpcdsl.pk_othermaster.sp_getcusteducation";

        /// <summary>
        /// Save  Customer Education for QUABEREL Clients.
        /// </summary>
        public const string SaveCustEducation = "dpcdsl.pk_othermaster.sp_savecusteducation";
        #endregion Ends...

        #region Customer Nationality

        /// <summary>
        /// Get Customer Nationality for QUABEREL Clients.
        /// </summary>
        public const string GetCustNationality = "dpcdsl.pk_othermaster.sp_getnationality";

        /// <summary>
        /// Save  Customer Nationality for QUABEREL Clients.
        /// </summary>
        public const string SaveCustNationality = "dpcdsl.pk_othermaster.sp_savenationality";
        #endregion Ends...

        #region Geographical Master

        /// <summary>
        /// Get Geographical Master for QUABEREL Clients.
        /// </summary>
        public const string GetGeographicalMaster = "dpcdsl.pk_othermaster.sp_getgeolookup";

        /// <summary>
        /// Save  Geographical Master for QUABEREL Clients.
        /// </summary>
        public const string SaveGeographicalMaster = "dpcdsl.pk_othermaster.sp_savegeolookup";
        #endregion Ends...

        #region Language Lookup

        /// <summary>
        /// Get Language Lookup for QUABEREL Clients.
        /// </summary>
        public const string GetLanguageLookup = "dpcdsl.pk_othermaster.sp_getlanguagelookup";

        /// <summary>
        /// Save Language Look-up for QUABEREL Clients.
        /// </summary>
        public const string SaveLanguageLookup = "dpcdsl.pk_othermaster.sp_savelanguagelookup";
        #endregion Ends...

        #region Annual Lookup

        /// <summary>
        /// Get Annual Lookup for QUABEREL Clients.
        /// </summary>
        public const string GetAnnualLookup = "dpcdsl.pk_othermaster.sp_getailookup";

        /// <summary>
        /// Save Annual Lookup for QUABEREL Clients.
        /// </summary>
        public const string SaveAnnualLookup = "dpcdsl.pk_othermaster.sp_saveailookup";
        #endregion Ends...

        #region Billing Freqency

        /// <summary>
        /// Get Billing Freqency for Clients.
        /// </summary>
        public const string GetBillingFrequencyMaster = "dpcdsl.pk_othermaster.sp_getbillingfreq";

        /// <summary>
        /// Save Billing Freqency for Clients.
        /// </summary>
        public const string SaveBillingFrequencyMaster = "dpcdsl.pk_othermaster.sp_savebillingfreq";
        #endregion Ends...

        #region Case Mode

        /// <summary>
        /// Get Case Mode for Clients.
        /// </summary>
        public const string GetCaseModeMaster = "dpcdsl.pk_othermaster.sp_getcasemode";

        /// <summary>
        /// Save Case Mode for Clients.
        /// </summary>
        public const string SaveCaseModeMaster = "dpcdsl.pk_othermaster.sp_savecasemode";
        #endregion Ends...

        #region Prefered DP

        /// <summary>
        /// Get Prefered DP for Demat Request for QUABEREL Clients.
        /// </summary>
        public const string GetPreferedDPMaster = "dpcdsl.pk_othermaster.sp_getprefereddp";

        /// <summary>
        /// Save Prefered DP for Demat Request  for QUABEREL Clients.
        /// </summary>
        public const string SavePreferedDPMaster = "dpcdsl.pk_othermaster.sp_saveprefereddp";
        #endregion Ends...

        #region Case Flag
        /// <summary>
        /// Get Case Flag for QUABEREL Clients.
        /// </summary>
        public const string GetCaseFlagMaster = "dpcdsl.pk_othermaster.sp_getcaseflag";

        /// <summary>
        /// Save Case Flag for QUABEREL Clients.
        /// </summary>
        public const string SaveCaseFlagMaster = "dpcdsl.pk_othermaster.sp_savecaseflag";
        #endregion Ends...

        #region AMC Description
        /// <summary>
        /// Get AMC Description for QUABEREL Clients.
        /// </summary>
        public const string GetAMCDescriptionMaster = "dpcdsl.pk_othermaster.sp_getamcdesc";

        /// <summary>
        /// Save AMC Description for QUABEREL Clients.
        /// </summary>
        public const string SaveAMCDescriptionMaster = "dpcdsl.pk_othermaster.sp_saveamcdesc";
        #endregion Ends...

        #region Bonafied Flag

        /// <summary>
        /// Get Bonafied Flag for QUABEREL Clients.
        /// </summary>
        public const string GetBonafiedFlagMaster = "dpcdsl.pk_othermaster.sp_getbonafiedflag";

        /// <summary>
        /// Save Bonafied Flag for QUABEREL Clients.
        /// </summary>
        public const string SaveBonafiedFlagMaster = "dpcdsl.pk_othermaster.sp_savebonafiedflag";
        #endregion Ends...

        #region BO Closure Balance

        /// <summary>
        /// Get BO Closure Balance for QUABEREL Clients.
        /// </summary>
        public const string GetBOClosureBalanceMaster = "dpcdsl.pk_othermaster.sp_getboclosurebal";

        /// <summary>
        /// Save BO Closure Balance for QUABEREL Clients.
        /// </summary>
        public const string SaveBOClosureBalanceMaster = "dpcdsl.pk_othermaster.sp_saveboclosurebal";
        #endregion Ends...

        #region BO Closure Type

        /// <summary>
        /// Get BO Closure Type for QUABEREL Clients.
        /// </summary>
        public const string GetBOClosureTypeMaster = "dpcdsl.pk_othermaster.sp_getboclosuretype";

        /// <summary>
        /// Save BO Closure Type for QUABEREL Clients.
        /// </summary>
        public const string SaveBOClosureTypeMaster = "dpcdsl.pk_othermaster.sp_saveboclosuretype";
        #endregion Ends...

        #region BO Closure Reason

        /// <summary>
        /// Get BO Closure Reason for QUABEREL Clients.
        /// </summary>
        public const string GetBOClosureReasonMaster = "dpcdsl.pk_othermaster.sp_getboclosurereason";

        /// <summary>
        /// Save BO Closure Reason for QUABEREL Clients.
        /// </summary>
        public const string SaveBOClosureReasonMaster = "dpcdsl.pk_othermaster.sp_saveboclosurereason";
        #endregion Ends...

        #region Change Name Reason
        /// <summary>
        /// Get Change Name Reason for QUABEREL Clients.
        /// </summary>
        public const string GetChangeNameReasonMaster = "dpcdsl.pk_othermaster.sp_getchangename";

        /// <summary>
        /// Save Change Name Reason for QUABEREL Clients.
        /// </summary>
        public const string SaveChangeNameReasonMaster = "dpcdsl.pk_othermaster.sp_savechangename";
        #endregion Ends...

        #region Document
        /// <summary>
        /// Get Document for QUABEREL Clients.
        /// </summary>
        public const string GetDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_getdocument";

        /// <summary>
        /// Save Document for QUABEREL Clients.
        /// </summary>
        public const string SaveDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_savedocument";
        #endregion Ends...

        #region pledgetype
        /// <summary>
        /// Get pledgetype for QUABEREL Clients.
        /// </summary>
        public const string Getpledgetype = "dpcdsl.pk_othermaster.sp_getpledgetype";

        /// <summary>
        /// Save pledgetype for QUABEREL Clients.
        /// </summary>
        public const string Savepledgetype = "dpcdsl.pk_othermaster.sp_savepledgetype";
        #endregion Ends...

        #region pledgetype
        /// <summary>
        /// Get pledge subtype for QUABEREL Clients.
        /// </summary>
        public const string GetpledgeSubtype = "dpcdsl.pk_othermaster.sp_getpledgesubtype";

        /// <summary>
        /// Save pledge subtype for QUABEREL Clients.
        /// </summary>
        public const string SavepledgeSubtype = "dpcdsl.pk_othermaster.sp_savepledgesubtype";
        #endregion Ends...

        #region Client Document

        /// <summary>
        /// Get Client Document for QUABEREL Clients.
        /// </summary>
        public const string GetClientDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_getcldocuments";

        /// <summary>
        /// Save Client Document for QUABEREL Clients.
        /// </summary>
        public const string SaveClientDocumentTypeMaster = "dpcdsl.pk_othermaster.sp_savecldocuments";
        #endregion Ends...

        #region DIS Cancel
        /// <summary>
        /// Get DIS Cancel for QUABEREL Clients.
        /// </summary>
        public const string GetDISCancel = "dpcdsl.pk_othermaster.sp_getdiscancel";

        /// <summary>
        /// Save DIS Cancel for QUABEREL Clients.
        /// </summary>
        public const string SaveDISCancel = "dpcdsl.pk_othermaster.sp_savediscancel";
        #endregion Ends...

        #region Dispatch Mode
        /// <summary>
        /// Get Dispatch Mode for QUABEREL Clients.
        /// </summary>
        public const string GetDispatchMode = "dpcdsl.pk_othermaster.sp_getdispatchmode";

        /// <summary>
        /// Save Dispatch Mode for QUABEREL Clients.
        /// </summary>
        public const string SaveDispatchMode = "dpcdsl.pk_othermaster.sp_savedispatchmode";
        #endregion Ends...

        #region DIS Status
        /// <summary>
        /// Get DIS Status for QUABEREL Clients.
        /// </summary>
        public const string GetDISStatus = "dpcdsl.pk_othermaster.sp_getdisstatus";

        /// <summary>
        /// Save DIS Status for QUABEREL Clients.
        /// </summary>
        public const string SaveDISStatus = "dpcdsl.pk_othermaster.sp_savedisstatus";
        #endregion Ends...

        #region Freeze Activation Type
        /// <summary>
        /// Get Freeze Activation Type for QUABEREL Clients.
        /// </summary>
        public const string GetFreezeActivationTypeMaster = "dpcdsl.pk_othermaster.sp_getfreezeacttype";

        /// <summary>
        /// Save Freeze Activation Type for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezeActivationTypeMaster = "dpcdsl.pk_othermaster.sp_savefreezeacttype";
        #endregion Ends...

        #region Freezed For
        /// <summary>
        /// Get Freezed For for QUABEREL Clients.
        /// </summary>
        public const string GetFreezedForMaster = "dpcdsl.pk_othermaster.sp_getfreezedfor";

        /// <summary>
        /// Save Freezed For for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezedForMaster = "dpcdsl.pk_othermaster.sp_savefreezedfor";
        #endregion Ends...

        #region Freeze Initiated By
        /// <summary>
        /// Get Freeze Initiated By for QUABEREL Clients.
        /// </summary>
        public const string GetFreezeInitiatedBy = "dpcdsl.pk_othermaster.sp_getfreezinitby";

        /// <summary>
        /// Save Freeze Initiated By for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezeInitiatedBy = "dpcdsl.pk_othermaster.sp_savefreezinitby";
        #endregion Ends...

        #region Freeze Quantity Type
        /// <summary>
        /// Get Freeze Quantity Type for QUABEREL Clients.
        /// </summary>
        public const string GetFreezeQuantityType = "dpcdsl.pk_othermaster.sp_getfreezqtytype";

        /// <summary>
        /// Save Freeze Quantity Type for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezeQuantityType = "dpcdsl.pk_othermaster.sp_savefreezqtytype";
        #endregion Ends...

        #region Instruction Payment Mode
        /// <summary>
        /// Get Instruction Payment Mode for QUABEREL Clients.
        /// </summary>
        public const string GetInstructionPaymentMode = "dpcdsl.pk_othermaster.sp_getinstpaymode";

        /// <summary>
        /// Save Instruction Payment Mode for QUABEREL Clients.
        /// </summary>
        public const string SaveInstructionPaymentMode = "dpcdsl.pk_othermaster.sp_saveinstpaymode";
        #endregion Ends...

        #region Instruction Mode
        /// <summary>
        /// Get Instruction Mode for QUABEREL Clients.
        /// </summary>
        public const string GetInstructionMode = "dpcdsl.pk_othermaster.sp_getinstmode";

        /// <summary>
        /// Save Instruction Mode for QUABEREL Clients.
        /// </summary>
        public const string SaveInstructionMode = "dpcdsl.pk_othermaster.sp_saveinstmode";
        #endregion Ends...

        #region Freeze Reason
        /// <summary>
        /// Get Freeze Reason for QUABEREL Clients.
        /// </summary>
        public const string GetFreezeReason = "dpcdsl.pk_othermaster.sp_getfreezreason";

        /// <summary>
        /// Save Freeze Reason for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezeReason = "dpcdsl.pk_othermaster.sp_savefreezreason";
        #endregion Ends...

        #region Freeze Sub-Option
        /// <summary>
        /// Get Freeze Sub-Option for QUABEREL Clients.
        /// </summary>
        public const string GetFreezeSubOption = "dpcdsl.pk_othermaster.sp_getfreesuboption";

        /// <summary>
        /// Save Freeze Sub-Option for QUABEREL Clients.
        /// </summary>
        public const string SaveFreezeSubOption = "dpcdsl.pk_othermaster.sp_savefreezsuboption";
        #endregion Ends...

        #region Statement Frequency
        /// <summary>
        /// Get Statement Frequency for QUABEREL Clients.
        /// </summary>
        public const string GetStatementFrequency = "dpcdsl.pk_othermaster.sp_getstatementfreq";

        /// <summary>
        /// Save Statement Frequency for QUABEREL Clients.
        /// </summary>
        public const string SaveStatementFrequency = "dpcdsl.pk_othermaster.sp_savestatementfreq";
        #endregion Ends...

        #region Account Type
        /// <summary>
        /// Get Account Type for QUABEREL Clients.
        /// </summary>
        public const string GetAccountType = "dpcdsl.pk_othermaster.sp_getaccounttype";

        /// <summary>
        /// Save Account Type for QUABEREL Clients.
        /// </summary>
        public const string SaveAccountType = "dpcdsl.pk_othermaster.sp_saveaccounttype";
        #endregion Ends...

        #region Instruction Transfer
        /// <summary>
        /// Get Instruction Transfer for QUABEREL Clients.
        /// </summary>
        public const string GetInstructionTransfer = "dpcdsl.pk_othermaster.sp_getinsttrf";

        /// <summary>
        /// Save Instruction Transfer for QUABEREL Clients.
        /// </summary>
        public const string SaveInstructionTransfer = "dpcdsl.pk_othermaster.sp_saveinsttrf";
        #endregion Ends...

        #region Cdsl Pledge Type
        /// <summary>
        /// Get Cdsl Pledge Type for QUABEREL Clients.
        /// </summary>
        public const string GetCdslPledgeType = "dpcdsl.pk_othermaster.sp_getcdslpledgetype";

        /// <summary>
        /// Save Cdsl Pledge Type for QUABEREL Clients.
        /// </summary>
        public const string SaveCdslPledgeType = "dpcdsl.pk_othermaster.sp_savecdslpledgetype";
        #endregion Ends...

        #region Cdsl Pledge Sub Type
        /// <summary>
        /// Get Cdsl Pledge Sub Type for QUABEREL Clients.
        /// </summary>
        public const string GetCdslPledgeSubType = "dpcdsl.pk_othermaster.sp_getcdslpledgesubtype";

        /// <summary>
        /// Save Cdsl Pledge Sub Type for QUABEREL Clients.
        /// </summary>
        public const string SaveCdslPledgeSubType = "dpcdsl.pk_othermaster.sp_savecdslpledgesubtype";
        #endregion Ends...

        #region Consent Flag
        /// <summary>
        /// Get Consent Flag for QUABEREL Clients.
        /// </summary>
        public const string GetConsentFlag = "dpcdsl.pk_othermaster.sp_getconsentflag";

        /// <summary>
        /// Save Consent Flag for QUABEREL Clients.
        /// </summary>
        public const string SaveConsentFlag = "dpcdsl.pk_othermaster.sp_saveconsentflag";
        #endregion Ends...

        #region Segment Master
        /// <summary>
        /// Get Segment Master for QUABEREL Clients.
        /// </summary>
        public const string GetSegmentMaster = "dpcdsl.pk_othermaster.sp_getsegmentmaster";

        /// <summary>
        /// Save Segment Master for QUABEREL Clients.
        /// </summary>
        public const string SaveSegmentMaster = "dpcdsl.pk_othermaster.sp_savesegmentmaster";
        #endregion Ends...

        #endregion Ends...

        #region AMC Charges 

        /// <summary>
        /// AMC charge master save in pk_amcfees.
        /// </summary>
        public const string SaveAMCChargesMasterDetails = "dpcdsl.pk_amcfees.sp_amccldpfees";
        /// <summary>
        /// sp_getclientfeedetails inside pk_amcfees. This is a different object from the procedure
        /// of the same name in pk_executequerymasters that GetClientFeesDetails uses.
        /// </summary>
        public const string GetAMCChargesMasterDetails = "dpcdsl.pk_amcfees.sp_getclientfeedetails";
        #endregion Ends...

        #region Expholding

        //Export CL Details(Get)
        public const string Getexpclientlist = "dpcdsl.pk_expoholding.sp_getexpclientlist";


        //Expholding save

        public const string Saveexcludecllist = "dpcdsl.pk_expoholding.sp_saveexcludecllist";
        #endregion Ends..

        #region Bulk Fees Code
        ///<summary>
        ///Save Bulk Export Feescode
        /// </summary>

        public const string SaveBulkModFeesCode = "dpcdsl.pk_chargecodevariation.updatesinglefeescodebycsvfile";


        ///<summary>
        ///Get  Bulk Export Feescode Data for Save
        /// </summary>

        public const string GetBulkModFeesDateforSave = "dpcdsl.pk_chargecodevariation.getsinglefeescodebycsvfile";


        #endregion Endss..


        #region CDSL Bulk Fees Code 
        ///<summary>
        ///Save Bulk Export Feescode
        /// </summary>

        public const string SaveCDSLBulkModFeesCode = "dpcdsl.pk_chargecodevariation.updateCDSLsinglefeescodebycsv";


        ///<summary>
        ///Get  Bulk Export Feescode Data for Save
        /// </summary>

        public const string GetCDSLBulkModFeesDateforSave = "dpcdsl.pk_chargecodevariation.getsinglecdslfeescodebycsvfile";


        #endregion Endss.. 



        #region BO Holder delete / revert
        ///<summary>
        ///Get Bo Holder for delete
        /// </summary>
        /// 
        public const string GetDataForBOHolderDeletion = "dpcdsl.pk_clientmasterdelete.sp_getclientdetails";


        ///<summary>
        ///Save BoHolder for Delete
        /// </summary>

        public const string SaveDataForBOHolderDeletion = "dpcdsl.pk_clientmasterdelete.sp_saveclientdetails";


        ///<summary>
        ///Get BoHolder List
        /// </summary>

        public const string GetBOHolderlist = "dpcdsl.pk_clientmasterdelete.sp_getrevertclientdetails";


        ///<summary>
        ///Save BoHolder Revert List
        /// </summary>

        public const string SaveBOHolderRevertlist = "dpcdsl.pk_clientmasterdelete.sp_revertclientdetails";




        #endregion Ends


        #region BSE Buyer/Seller


        ///<summary>
        ///Get Boid,Buyer  Help Data
        /// </summary>
        /// 
        public const string GetBoidBuyerhelpdata = "dpcdsl.pk_managebuyersdetails.sp_BoidBuyerhelpdata";


        ///<summary>
        ///Insert  Buyers Details
        /// </summary>

        public const string Insertbuyersdetails = "dpcdsl.pk_managebuyersdetails.sp_insertbuyersdetails";



        #endregion Ends

        #region Mains

        #region ApplicationRibbon

        /// <summary>
        /// Get Authorized Menu..
        /// </summary>
        public const string GetAuthorizedMenu = "dpcdsl.pk_executequeryutils.sp_getmenudetailswpf";


        #endregion Ends...

        #region About Info

        ///<summary>
        ///To Get Help topics.
        /// </summary>
        public const string GetHelpList = "dpcdsl.pk_help.sp_gethelp";

        ///<summary>
        ///To Get Signature Details.
        /// </summary>
        public const string GetSignatureList = "dpcdsl.pk_executequerymasters.sp_getsignature";

        #endregion Ends...

        #region Application Config

        ///<summary>
        ///Save User's Setting..
        /// </summary>
        public const string SaveUserConfig = "dpcdsl.sp_userconfig";

        ///<summary>
        /// To Save Palette of Menu on Daily Tracking Website.
        /// </summary>
        public const string GetMenuHit = "dpcdsl.sp_dailyhitswpf";
        #endregion Ends...

        #region Command Prompt
        /// <summary>
        /// Pan Check.
        /// </summary>
        public const string CheckPan = "dpcdsl.pk_executequerymasters.sp_checkpan";


        ///<summary>
        /// Isin Status.
        /// </summary>
        public const string CheckISIN = "dpcdsl.Pk_executequerymasters.sp_getisindetails";
        #endregion Ends...

        #region User Settings

        ///<summary>
        /// To Save User Layout Configurations.
        /// </summary>
        public const string SaveLayoutUserConfig = "dpcdsl.sp_userlayoutconfig";
        #endregion Ends...


        #endregion Ends...

        #region Professinal

        /// <summary>
        /// Bank details from pk_bankreco, the package that also imports bank statements.
        /// </summary>
        public const string GetBankDetails = "dpcdsl.pk_bankreco.get_bankdetails";


        /// <summary>
        /// To Get Bill Charge's Details from Module.
        /// </summary>
        public const string GetCDSLChargeCode = "dpcdsl.pk_executequerymasters.sp_getchargesvariation";
        #endregion Ends..

        #region MIS Module.
        /// <summary>
        /// Billing-frequency summary from pk_executequeryMis. The detail counterpart is on the next
        /// line.
        /// </summary>
        public const string GetBillingFrqSummary = "dpcdsl.pk_executequeryMis.sp_getbillingfreqsummary";
        /// <summary>
        /// Detail counterpart of the billing-frequency summary, in the same MIS package.
        /// </summary>
        public const string GetBillingFreqDetails = "dpcdsl.pk_executequeryMis.sp_getbillingfreqdetails";

        /// <summary>
        /// Multi-fees-code summary from the MIS package.
        /// </summary>
        public const string GetFeesCodeSummary = "dpcdsl.pk_executequeryMis.sp_getmultifeescodesum";
        /// <summary>
        /// Detail counterpart of the fees-code summary.
        /// </summary>
        public const string GetFeesCodeDetails = "dpcdsl.pk_executequeryMis.sp_getmultifeescodedet";
        #endregion Ends..

        #region Transaction Stat
        ///<summary>
        ///To Get Client Holding.
        /// </summary>
        public const string GetClientHolding = "dpcdsl.pk_executequeryutils.sp_getclientholdingquery";

        ///<summary>
        ///To Export Transaction Stat to Excel.
        /// </summary>
        public const string ExportToExcelForTranStat = "dpcdsl.pk_excel.sp_transactionstat";
        #endregion Ends....

        #region Client Ageing.
        /// <summary>
        /// Client ageing reads the global bill query from pk_executequeryutils.
        /// </summary>
        public const string GetGlobBill = "dpcdsl.pk_executequeryutils.sp_getglobbillquery";
        #endregion Ends...

        #region Credit Balance

        /// <summary>
        /// Holds the same string as GetChargesFirstData, so both members call
        /// sp_getclientbillquery.
        /// </summary>
        public const string GetBoCompany = "dpcdsl.pk_executequeryutils.sp_getclientbillquery";
        #endregion Ends...

        #region Client STAT / Bill

        /// <summary>
        /// Client transaction query for the client statement and bill, in pk_executequeryutils.
        /// </summary>
        public const string GetBoCompanyClientStatus = "dpcdsl.pk_executequeryutils.sp_getclienttranquery";
        /// <summary>
        /// sp_getcompanydetail has no trailing s. It is a different procedure from the
        /// sp_getcompanydetails that GetCompanyDetails names.
        /// </summary>
        public const string GetCompanyAddr = "dpcdsl.pk_executequeryutils.sp_getcompanydetail";

        /// <summary>
        /// Client information comes from pk_clientinformationnew.
        /// </summary>
        public const string GetClientInfo = "dpcdsl.pk_clientinformationnew.sp_clientinformation";
        /// <summary>
        /// LD ledger balance through a standalone procedure.
        /// </summary>
        public const string GetClientInfoLdBal = "dpcdsl.sp_ldledgerbal";
        #endregion Ends...

        #region Charge Debit SQL RefereCes..
        /// <summary>
        /// Same string as GetBoCompany, so both members reach one procedure.
        /// </summary>
        public const string GetChargesFirstData = "dpcdsl.pk_executequeryutils.sp_getclientbillquery";
        #endregion Ends...

        #region Generic Report Querys..

        /// <summary>
        /// Default report settings come from pk_ReportImageData. The two template members below
        /// write through the same package, and SaveLayoutDetails names it in lower case.
        /// </summary>
        public const string GetDefaultReportSetting = "dpcdsl.pk_ReportImageData.get_defaultreportsetting";


        /// <summary>
        /// Template save in pk_ReportImageData.
        /// </summary>
        public const string SavingTemplate = "dpcdsl.pk_ReportImageData.sp_SaveReportSettings";


        /// <summary>
        /// Template insert or update, a third procedure of the report image package.
        /// </summary>
        public const string UpdateSelectedTemplate = "dpcdsl.pk_ReportImageData.SP_InsertUpdateTemplate";


        /// <summary>
        /// Load the Report Querys
        /// </summary>
        /// 

        public const string GetReportTransactionBreakup = "dpcdsl.pk_cdslservicetaxnew.sp_cdslallservicetaxquery";

        /// <summary>
        /// Fee-level drill-down of the breakup in pk_cdslservicetaxnew. The GST member on the next
        /// line names the same procedure in pk_cdslservicetaxgst.
        /// </summary>
        public const string GetReportTransactionBreakupZoom = "dpcdsl.pk_cdslservicetaxnew.sp_cdslfeeservicetaxquery";

        /// <summary>
        /// GST variant: same procedure name, but in pk_cdslservicetaxgst.
        /// </summary>
        public const string GetReportTransactionBreakupZoomGST = "dpcdsl.pk_cdslservicetaxgst.sp_cdslfeeservicetaxquery";

        /// <summary>
        /// Client-wise holding pattern from pk_clexposure.sp_clexposure.
        /// </summary>
        public const string GetReportHoldingPatternClientWise = "dpcdsl.pk_clexposure.sp_clexposure";

        /// <summary>
        /// ISIN-wise holding pattern in the same exposure package, spelled in upper case.
        /// </summary>
        public const string GetReportHoldingPatternIsinWise = "dpcdsl.PK_CLexposure.SP_ISexposure";

        /// <summary>
        /// Service tax register from PK_DATA.
        /// </summary>
        public const string GetReportServiceTaxRegistor = "dpcdsl.PK_DATA.sp_servicetaxcal";

        /// <summary>
        /// GST service tax register, a separate procedure of PK_DATA.
        /// </summary>
        public const string GetReportServiceTaxGstRegistor = "dpcdsl.PK_DATA.sp_servicetaxgstcal";

        /// <summary>
        /// Unused-slip report data from PK_DATA.sp_getdatafordislet.
        /// </summary>
        public const string GetReportUnusedSlip = "dpcdsl.PK_DATA.sp_getdatafordislet";

        /// <summary>
        /// AMC refund status from pk_amcrefundnew.
        /// </summary>
        public const string GetReportAmcRefund = "dpcdsl.pk_amcrefundnew.sp_refundstatus";

        /// <summary>
        /// Query used in Debit Credit Report Format D and E.
        /// </summary>
        public const string SaveDebitcredtAgeingAnalysis = "dpcdsl.pk_executequerytransactions.sp_freezeaccount";

        /// <summary>
        /// pk_billtran.sp_trnbillcompSL. GetCompareBillData uses pk_billtransl, a different
        /// package, for a procedure with the same name.
        /// </summary>
        public const string GetDataForBillCompare = "dpcdsl.pk_billtran.sp_trnbillcompSL";


        /// <summary>
        /// Bank reconciliation Excel report from pk_bankrecoexcel.
        /// </summary>
        public const string GetExcelBankRecoReport = "dpcdsl.pk_bankrecoexcel.sp_bankrecoexcel";

        /// <summary>
        /// Same procedure name as GetReportTransactionBreakup, but inside pk_cdslservicetaxGST
        /// instead of pk_cdslservicetaxnew.
        /// </summary>
        public const string GetReportTransactionBreakupGST = "dpcdsl.pk_cdslservicetaxGST.sp_cdslallservicetaxquery";

        /// <summary>
        /// Corporate-action ISIN details from the package ImportDPC2 also uses.
        /// </summary>
        public const string GetCaisinDetails = "dpcdsl.pk_corporateaction.sp_getcaisindetails";


        /// <summary>
        /// Layout save in pk_reportimagedata, the lower-case spelling of the report image package
        /// above.
        /// </summary>
        public const string SaveLayoutDetails = "dpcdsl.pk_reportimagedata.sp_savelayout";

        #endregion Ends....

        #region Demat / Remat Details.
        /// <summary>
        /// Demat read from pk_executequerytransactions. The save on the next line is standalone.
        /// </summary>
        public const string GetDemat = "dpcdsl.pk_executequerytransactions.sp_getdematwpf";
        /// <summary>
        /// Standalone demat save.
        /// </summary>
        public const string SaveDemat = "dpcdsl.sp_Demat";
        /// <summary>
        /// Standalone demat detail check.
        /// </summary>
        public const string CheckDematDetails = "dpcdsl.sp_checkdematdetails";

        /// <summary>
        /// Remat read from pk_executequerytransactions.
        /// </summary>
        public const string GetRematDetails = "dpcdsl.pk_executequerytransactions.sp_getrematdetails";
        /// <summary>
        /// Standalone remat save.
        /// </summary>
        public const string SaveRemat = "dpcdsl.sp_remat";
        /// <summary>
        ///Demat /Remat Reject
        /// </summary>
        public const string GetDematRejectRemark = "dpcdsl.pk_executequerytransactions.sp_getdematreject";
        /// <summary>
        /// The demat reject remark is standalone, while the remat counterpart on the line after
        /// next is a procedure of pk_executequerytransactions.
        /// </summary>
        public const string SaveDematRejectRemark = "dpcdsl.sp_dematremark";

        /// <summary>
        /// Remat reject remark inside pk_executequerytransactions, unlike the standalone demat
        /// remark above.
        /// </summary>
        public const string SaveRematRejectRemark = "dpcdsl.pk_executequerytransactions.sp_rematremark";

        /// <summary>
        /// FIU transaction remarks are read from pk_importfiutransactions, the package
        /// ImportFIUTransaction also uses.
        /// </summary>
        public const string GetFIUTransactionRemark = "dpcdsl.pk_importfiutransactions.spgetfiutran";
        /// <summary>
        /// Save in the same FIU package as the read.
        /// </summary>
        public const string SaveFIUTransactionRemark = "dpcdsl.pk_importfiutransactions.spsavefiutran";

        #endregion Ends...

        #region Destate / Restat Details.

        /// <summary>
        /// Destat details from pk_executequerytransactions.
        /// </summary>
        public const string GetDestat = "dpcdsl.pk_executequerytransactions.sp_getdestatdetailswpf";
        /// <summary>
        /// DRF variant of the destat read, a separate procedure of the same package.
        /// </summary>
        public const string GetDestatDrf = "dpcdsl.pk_executequerytransactions.sp_getdestatdetailsdrfwpf";
        /// <summary>
        /// Standalone destat save.
        /// </summary>
        public const string SaveDestat = "dpcdsl.sp_destat";
        /// <summary>
        /// Restat read from pk_executequerytransactions.
        /// </summary>
        public const string GetRestatDetails = "dpcdsl.pk_executequerytransactions.sp_getrestatdetails";
        /// <summary>
        /// Standalone restat save.
        /// </summary>
        public const string SaveRestat = "dpcdsl.sp_restatwpf";


        /// <summary>
        /// DR status read from pk_executequerytransactions.
        /// </summary>
        public const string GetDrStatusDetails = "dpcdsl.pk_executequerytransactions.sp_getdrstatus";




        #endregion Ends...

        #region Verify / Un-Verify Demat / Remat Details.
        /// <summary>
        /// Demat records for verification come from the verify query package. The save goes to the
        /// shared instruction-verify procedure.
        /// </summary>
        public const string GetDematVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getdematrecords";
        /// <summary>
        /// Freeze, ISIN freeze, demat, destat, remat, restat, instruction, pledge, margin pledge,
        /// margin repledge, unpledge, confiscate and their sibling members all name
        /// dpcdsl.SP_instverify in varying case. A change to that procedure affects every one of
        /// these screens.
        /// </summary>
        public const string SaveDematVerifyUnverify = "dpcdsl.SP_instverify";
        /// <summary>
        /// The demat verify-reject remark uses sp_dematrejremark, which is distinct from
        /// sp_dematremark used by SaveDematRejectRemark.
        /// </summary>
        public const string SaveDematVerifyReject = "dpcdsl.sp_dematrejremark";

        /// <summary>
        /// Destat records for verification, from the verify query package.
        /// </summary>
        public const string GetDestatVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getdestatverify";
        /// <summary>
        /// Shared instruction-verify procedure, written in lower case here.
        /// </summary>
        public const string SaveDestatVerifyUnverify = "dpcdsl.sp_instverify";

        // Re-Mat
        public const string GetRematVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getrematverify";
        /// <summary>
        /// Remat verification save, the same shared procedure.
        /// </summary>
        public const string SaveRematVerifyUnverify = "dpcdsl.sp_instverify";

        //Re-Stat
        public const string GetRestatVerifyUnverify = "dpcdsl.pk_executequeryverify.sp_getrestatverify";
        /// <summary>
        /// Restat verification save, the same shared procedure.
        /// </summary>
        public const string SaveRestatVerifyUnverify = "dpcdsl.sp_instverify";

        #endregion Ends...

        #region BO Internal Rejection.
        /// <summary>
        /// BO internal rejection read from pk_internalrejection. Every rejection and revocation
        /// member in the following regions uses this package.
        /// </summary>
        public const string GetBOInternalReject = "dpcdsl.pk_internalrejection.sp_getboreject";
        /// <summary>
        /// BO rejection save.
        /// </summary>
        public const string SaveBOInternalReject = "dpcdsl.pk_internalrejection.sp_boreject";


        /// <summary>
        /// BO revocation read.
        /// </summary>
        public const string GetBOInternalRevoke = "dpcdsl.pk_internalrejection.sp_getborevoke";
        /// <summary>
        /// BO revocation save.
        /// </summary>
        public const string SaveBOInternalRevoke = "dpcdsl.pk_internalrejection.sp_borevoke";

        #endregion Ends...

        #region Instruction Internal Rejection.
        /// <summary>
        /// Same string as GetInstructionDetails in the instruction region, both
        /// pk_bodetails.sp_getrecs.
        /// </summary>
        public const string GetInstructionRejectDetails = "dpcdsl.pk_bodetails.sp_getrecs";
        /// <summary>
        /// Apart from letter case, this is the same package and procedure as
        /// GetInstructionDetailsForUpdate.
        /// </summary>
        public const string GetInstructionRejectDetailsForUpdate = "dpcdsl.pk_executequerytransactions.sp_getinstructiondetails";
        /// <summary>
        /// Instruction rejection data for editing, from pk_internalrejection.
        /// </summary>
        public const string GetEditInstructionRejectDetails = "dpcdsl.pk_internalrejection.sp_getinstreject";
        /// <summary>
        /// Instruction rejection save.
        /// </summary>
        public const string SaveInstructionReject = "dpcdsl.pk_internalrejection.sp_instructionreject";



        /// <summary>
        /// Instruction revocation read.
        /// </summary>
        public const string GetInstructionRevokeDetails = "dpcdsl.pk_internalrejection.sp_getinstrevoke";

        /// <summary>
        /// Slip totals from pk_internalrejection.
        /// </summary>
        public const string GetTotalSlipDetails = "dpcdsl.pk_internalrejection.sp_getsliptotal";

        /// <summary>
        /// Instruction revocation save.
        /// </summary>
        public const string SaveInstructionRevoke = "dpcdsl.pk_internalrejection.sp_instructionrevoke";

        #endregion Ends...

        #region Demat Internal Rejection.
        /// <summary>
        /// Demat rejection read, following the same get and save pattern as the BO and instruction
        /// rejections.
        /// </summary>
        public const string GetDematInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getdematreject";
        /// <summary>
        /// Demat rejection save.
        /// </summary>
        public const string SaveDematInternalReject = "dpcdsl.pk_internalrejection.sp_dematreject";



        /// <summary>
        /// Demat revocation read.
        /// </summary>
        public const string GetDematInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getdematrevoke";
        /// <summary>
        /// Demat revocation save.
        /// </summary>
        public const string SaveDematInternalRevoke = "dpcdsl.pk_internalrejection.sp_dematrevoke";
        #endregion Ends...

        #region Pledge Internal Rejection.
        /// <summary>
        /// Pledge rejection read.
        /// </summary>
        public const string GetPledgeInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getpledgereject";
        /// <summary>
        /// Pledge rejection save.
        /// </summary>
        public const string SavePledgeInternalReject = "dpcdsl.pk_internalrejection.sp_pledgereject";



        /// <summary>
        /// Pledge revocation read.
        /// </summary>
        public const string GetPledgeInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getpledgerevoke";
        /// <summary>
        /// Pledge revocation save.
        /// </summary>
        public const string SavePledgeInternalRevoke = "dpcdsl.pk_internalrejection.sp_pledgerevoke";
        #endregion Ends...

        #region Remat Internal Rejection.
        /// <summary>
        /// Remat rejection read.
        /// </summary>
        public const string GetRematInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getrematreject";
        /// <summary>
        /// Remat rejection save.
        /// </summary>
        public const string SaveRematInternalReject = "dpcdsl.pk_internalrejection.sp_rematreject";



        /// <summary>
        /// Remat revocation read.
        /// </summary>
        public const string GetRematInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getrematrevoke";
        /// <summary>
        /// Remat revocation save.
        /// </summary>
        public const string SaveRematInternalRevoke = "dpcdsl.pk_internalrejection.sp_rematrevoke";

        #endregion Ends...

        #region Destat Internal Rejection.
        /// <summary>
        /// Destat rejection read.
        /// </summary>
        public const string GetDestatInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getdestatreject";
        /// <summary>
        /// Destat rejection save.
        /// </summary>
        public const string SaveDestatInternalReject = "dpcdsl.pk_internalrejection.sp_destatreject";



        /// <summary>
        /// Destat revocation read.
        /// </summary>
        public const string GetDestatInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getdestatrevoke";
        /// <summary>
        /// Destat revocation save.
        /// </summary>
        public const string SaveDestatInternalRevoke = "dpcdsl.pk_internalrejection.sp_destatrevoke";
        #endregion Ends...

        #region Restat Internal Rejection.
        /// <summary>
        /// Restat rejection read.
        /// </summary>
        public const string GetRestatInternalRejectDetails = "dpcdsl.pk_internalrejection.sp_getrestatreject";
        /// <summary>
        /// Restat rejection save.
        /// </summary>
        public const string SaveRestatInternalReject = "dpcdsl.pk_internalrejection.sp_restatreject";


        /// <summary>
        /// Restat revocation read.
        /// </summary>
        public const string GetRestatInternalRevokeDetails = "dpcdsl.pk_internalrejection.sp_getrestatrevoke";
        /// <summary>
        /// Restat revocation save.
        /// </summary>
        public const string SaveRestatInternalRevoke = "dpcdsl.pk_internalrejection.sp_restatrevoke";

        #endregion Ends...

        #region Help and Rejection Details
        /// <summary>
        /// Holds the same string as the member on the next line, so both rejection helps call
        /// sp_getinternalrejecthelp.
        /// </summary>
        public const string GetInternalRejectHelpDetails = "dpcdsl.pk_internalrejection.sp_getinternalrejecthelp";
        /// <summary>
        /// Duplicate of the string above.
        /// </summary>
        public const string GetInstructionRejectHelpDetails = "dpcdsl.pk_internalrejection.sp_getinternalrejecthelp";

        #endregion Ends...

        #region Instruction

        /// <summary>
        /// On-market and early pay-in saves go through the standalone Sp_onmarketwpf.
        /// </summary>
        public const string SaveOnMarketEarlyPayIn = "dpcdsl.Sp_onmarketwpf";


        /// <summary>
        /// Instruction details for update come from Pk_executequerytransactions.
        /// </summary>
        public const string GetInstructionDetailsForUpdate = "dpcdsl.Pk_executequerytransactions.sp_getinstructiondetails";


        /// <summary>
        /// Same string as GetInstructionRejectDetails.
        /// </summary>
        public const string GetInstructionDetails = "dpcdsl.pk_bodetails.sp_getrecs";
        /// <summary>
        /// Standalone inter-depository save.
        /// </summary>
        public const string SaveInterdepository = "dpcdsl.sp_interdepowpf";
        /// <summary>
        /// Standalone off-market save.
        /// </summary>
        public const string SaveOffMarket = "dpcdsl.sp_offmarketwpf";
        public const string CheckISINDetails = "dpcdsl.Pk_executequerymasters.sp_getisindetails";

        // Loose Slip
        public const string CheckSlipForLooseSlip = "dpcdsl.PK_getbodetails.sp_checkslipnumber";
        /// <summary>
        /// Loose-slip holdings come from PK_getbodetails, the package of the slip-number check on
        /// the line above.
        /// </summary>
        public const string GetBoHoldingForLooseSlip = "dpcdsl.PK_getbodetails.sp_getboholding";
        #endregion Ends...

        #region SlipReconciliation...

        /// <summary>
        /// Get Slip Reconciliation
        /// </summary>
        public const string GetSlipReconciliation = "dpcdsl.pk_slipreco.sp_instslipsnew";


        /// <summary>
        /// Get Slip Grid Details.
        /// </summary>
        public const string GetSlipGridDetails = "dpcdsl.pk_slipreco.sp_slipdetails";


        /// <summary>
        /// Save Slip Reconciliation.
        /// </summary>
        public const string SaveSlipReco = "dpcdsl.sp_allslipreco";


        /// <summary>
        /// Excel Slip Reconciliation.
        /// </summary>
        public const string ExcelSlipReconciliation = "dpcdsl.pk_slipreco.sp_instslipsexcel";


        #endregion Ends...

        #region SlipInstructionStatus...

        /// <summary>
        /// Get Slip InstructionStatus
        /// </summary>
        public const string GetInstructionStatus = "dpcdsl.pk_inststatus.sp_instslips";


        /// <summary>
        /// Get Instruction Summary Status.
        /// </summary>
        public const string GetInstructionsummaryStatus = "dpcdsl.pk_inststatus.sp_instsummaryslips";

        /// <summary>
        /// Get Instruction Status Grid.
        /// </summary>
        public const string GetInstructionStatusGrid = "dpcdsl.pk_inststatus.sp_slipdetails";


        /// <summary>
        /// Excel Slip InstructionStatus.
        /// </summary>
        public const string ExcelInstructionStatus = "dpcdsl.pk_inststatus.sp_instslipsexcel";


        /// <summary>
        /// Get POA Instruction.
        /// </summary>
        public const string GetPOAINstructionDetails = "dpcdsl.pk_bodetails.sp_getpoarecs";


        /// <summary>
        /// Get For check no of instructions.
        /// </summary>
        public const string GetNoOfInstructions = "dpcdsl.sp_checkinwardentry";

        /// <summary>
        /// GetInstructionStatus ReportList.
        /// </summary>
        public const string GetInstructionStatusReportList = "dpcdsl.pk_inststatus.sp_instsummary";



        #endregion Ends...

        #region AlertModule...

        #region Alert Before Login Window..

        /// <summary>
        /// Get Report Alert Summary
        /// </summary>
        public const string GetReportAlertSummary = "dpcdsl.Pk_cdslalerts.sp_getalertsummary";


        #endregion Ends...

        #region Report Alert Window..

        /// <summary>
        /// Alert theme read from pk_cdslalerts. Every alert member names this package.
        /// </summary>
        public const string GetReportAlertTheme = "dpcdsl.pk_cdslalerts.sp_getalerttheme";
        /// <summary>
        /// Alert status read.
        /// </summary>
        public const string GetReportAlertStatus = "dpcdsl.pk_cdslalerts.sp_getalertstatus";
        /// <summary>
        /// Alert frequency read.
        /// </summary>
        public const string GetReportAlertFrequency = "dpcdsl.pk_cdslalerts.sp_getalertfrequency";
        /// <summary>
        /// Alert transaction-type read.
        /// </summary>
        public const string GetReportAlertTransaction = "dpcdsl.pk_cdslalerts.sp_getalerttrantype";
        /// <summary>
        /// This frequency save names sp_savealerttheme, the theme save procedure, not a
        /// frequency-named one.
        /// </summary>
        public const string SaveReportAlertFrequency = "dpcdsl.pk_cdslalerts.sp_savealerttheme";



        /// <summary>
        /// Alert drill-down data from pk_cdslalerts.
        /// </summary>
        public const string GetZoomReportAlertSummary = "dpcdsl.pk_cdslalerts.sp_getalertdetailsdata";
        /// <summary>
        /// Alert status save from the drill-down, in Pk_cdslalerts.
        /// </summary>
        public const string SaveZoomReportAlertSummary = "dpcdsl.Pk_cdslalerts.sp_savealertstatus";

        #endregion Ends...

        #region Alert Matrix...
        #endregion Ends...
        #endregion Ends...

        #region Verify / Un-Verify Instruction
        /// <summary>
        /// On-market instructions for verification, from the verify query package.
        /// </summary>
        public const string GetInstructionVerifyOnMarket = "dpcdsl.pk_executequeryverify.sp_getinstonmarket";
        /// <summary>
        /// Off-market instructions for verification.
        /// </summary>
        public const string GetInstructionVerifyOffMarket = "dpcdsl.pk_executequeryverify.sp_getinstoffmarket";
        /// <summary>
        /// Inter-depository instructions for verification.
        /// </summary>
        public const string GetInstructionVerifyInterdepository = "dpcdsl.pk_executequeryverify.sp_getinstinterdepository";
        /// <summary>
        /// Early pay-in instructions for verification.
        /// </summary>
        public const string GetInstructionVerifyEarlyPayIn = "dpcdsl.Pk_executequeryverify.Sp_getinstearlypayin";
        /// <summary>
        /// All four instruction kinds above save through the shared instruction-verify procedure.
        /// </summary>
        public const string SaveInstructionVerify = "dpcdsl.Sp_instverify";
        #endregion Ends...

        #region InstructionScanUpload
        /// <summary>
        /// Scan instruction details from pk_executequerytransactions.
        /// </summary>
        public const string GetScanInstructionDetails = "dpcdsl.pk_executequerytransactions.sp_getinstformdetails";
        /// <summary>
        /// Scan instruction save through pk_scansignatures.
        /// </summary>
        public const string SaveScanInstructionDetails = "dpcdsl.pk_scansignatures.sp_scaninstructions";
        /// <summary>
        /// Zip update through pk_exportcdsldata.
        /// </summary>
        public const string UpdateScanInstructionZip = "dpcdsl.pk_exportcdsldata.sp_updatezipinst";

        #endregion Ends...

        #region BO Closure Inst Verify and Re-Verify
        /// <summary>
        /// BO closure instructions for verification, from the verify query package.
        /// </summary>
        public const string GetBoClosureInstVerifyReVerifyData = "dpcdsl.pk_executequeryverify.sp_getinstboclosurerecords";
        /// <summary>
        /// BO closure verification uses its own standalone procedure, not the shared
        /// instruction-verify one.
        /// </summary>
        public const string SaveBoClosureInstVerifyReVerifyData = "dpcdsl.sp_instverifyboclosureSL";
        #endregion Ends...

        #region Margin Confiscate
        /// <summary>
        /// Margin invocation help from pk_marginconfiscate, the package of the margin confiscate
        /// import.
        /// </summary>
        public const string GetMarginInvocationReqHelp = "dpcdsl.pk_marginconfiscate.spmarginconfiscatehelp";
        /// <summary>
        /// Margin invocation details.
        /// </summary>
        public const string GetMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_getmarginconfiscate";
        /// <summary>
        /// Margin invocation save.
        /// </summary>
        public const string SaveMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_marginconfiscate";

        #endregion Ends...

        #region Margin Pledge
        /// <summary>
        /// Margin pledge data from pk_marginpledge.
        /// </summary>
        public const string GetMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_getpledgedata";
        /// <summary>
        /// Margin pledge save.
        /// </summary>
        public const string SaveMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_marginpledge";
        /// <summary>
        /// BO name lookup for margin pledge, distinct from pk_pledge.getboname used by GetBOName.
        /// </summary>
        public const string MPGetBOName = "dpcdsl.pk_marginpledge.sp_getboname";
        /// <summary>
        /// Holds the same string as ExternalMPGetPledgeeName.
        /// </summary>
        public const string MPGetPledgeeName = "dpcdsl.pk_marginpledge.sp_getpledgeename";
        #endregion Ends...

        #region All Pledge Instruction
        /// <summary>
        /// The pledge BO read for all pledge instructions comes from pk_executequerytransactions.
        /// </summary>
        public const string GetPledgeBo = "dpcdsl.pk_executequerytransactions.sp_getpledgewpf";
        #endregion Ends...

        #region Normal Pledge Instruction
        /// <summary>
        /// Normal pledge details from pk_pledge.
        /// </summary>
        public const string GetPledgeDetails = "dpcdsl.pk_pledge.spgetpledgedetails";
        /// <summary>
        /// Normal pledge save.
        /// </summary>
        public const string SavePledgeDetails = "dpcdsl.pk_pledge.sppledge";
        /// <summary>
        /// Pledge accept or reject save in pk_pledge.
        /// </summary>
        public const string SavePledgeAcceptReject = "dpcdsl.pk_pledge.sppledgeaccept";
        /// <summary>
        /// External pledgor accept or reject save in pk_pledge.
        /// </summary>
        public const string SaveExternalPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spextpledgeaccept";
        /// <summary>
        /// Holding details from pk_bodetails.
        /// </summary>
        public const string GetHoldingDetails = "dpcdsl.pk_bodetails.sp_getholding";

        #endregion Ends...

        #region Verify Un-Verify Pledge Instruction
        /// <summary>
        /// BO name from pk_pledge.getboname, a procedure name without the sp prefix.
        /// </summary>
        public const string GetBOName = "dpcdsl.pk_pledge.getboname";

        /// <summary>
        /// The same string appears in the margin pledge and margin repledge verify members below.
        /// </summary>
        public const string GetPledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        /// <summary>
        /// Shared instruction-verify procedure.
        /// </summary>
        public const string SavePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";
        #endregion Ends...


        #region Margin Verify Un-Verify Pledge Instruction
        /// <summary>
        /// Same as GetPledgeVerifyUnverifyDetails.
        /// </summary>
        public const string GetMarginePledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        /// <summary>
        /// Shared instruction-verify procedure.
        /// </summary>
        public const string SaveMarginePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";
        #endregion Ends...

        #region Margin Re-Pledge
        /// <summary>
        /// Same pledge-records read as the two members above.
        /// </summary>
        public const string GetMargineRePledgeVerifyUnverifyDetails = "dpcdsl.Pk_Executequeryverify.Sp_getpledgerecords";
        /// <summary>
        /// Shared instruction-verify procedure.
        /// </summary>
        public const string SaveMargineRePledgeVerifyUnverifyDetails = "dpcdsl.SP_instverify";
        #endregion Ends...

        #region Margin Unpledge
        /// <summary>
        /// Margin unpledge help from pk_marginUnpledge.
        /// </summary>
        public const string MarginHelp = "dpcdsl.pk_marginUnpledge.spmarginunpledgehelp";
        /// <summary>
        /// Margin unpledge details from the same package, spelled in mixed case.
        /// </summary>
        public const string GetMaginUnPledgeDetails = "dpcdsl.pk_marginUnpledge.spgetmarginunpledge";
        /// <summary>
        /// Margin unpledge save, the same package spelled in lower case.
        /// </summary>
        public const string SaveMarginUnPledgeDetails = "dpcdsl.pk_marginunpledge.sp_marginunpledge";
        /// <summary>
        /// Margin repledge read from pk_marginRepledge.
        /// </summary>
        public const string GetMaginRePledgeDetails = "dpcdsl.pk_marginRepledge.spmarginrepledge";
        /// <summary>
        /// Margin repledge save in pk_marginRepledge.
        /// </summary>
        public const string SaveMarginRePledgeDetails = "dpcdsl.pk_marginRepledge.spmarginrepladgedetais";
        #endregion Ends...

        #region Normal UN-Pledge Instruction
        /// <summary>
        /// Normal unpledge read from Pk_pledge.
        /// </summary>
        public const string GetUnPledgeDetails = "dpcdsl.Pk_pledge.Spunpledgewpf";
        /// <summary>
        /// Normal unpledge save in the same package, written as Pk_Pledge.
        /// </summary>
        public const string SaveUnPledgeDetails = "dpcdsl.Pk_Pledge.spunpledgedetailswpf";
        /// <summary>
        /// Unpledge accept or reject save in pk_pledge.
        /// </summary>
        public const string SaveUnpledgeAcceptRejectDetails = "dpcdsl.Pk_pledge.spunpledgeaccept";

        /// <summary>
        /// Unpledge verification read in pk_pledge, spelled in upper case.
        /// </summary>
        public const string GetUnPledgeVerifyDetails = "dpcdsl.pk_pledge.SPVERIFYUNPLEDGE";

        /// <summary>
        /// Unpledge accept verification read.
        /// </summary>
        public const string GetUnpledgeVerifyAcptRjctDetails = "dpcdsl.pk_pledge.spverifyunpledgeaccept";
        /// <summary>
        /// Unpledge unverify read.
        /// </summary>
        public const string GetUnPledgeUnVerifyDetails = "dpcdsl.pk_pledge.SPUNVERIFYUNPLEDGE";

        /// <summary>
        /// Unpledge accept unverify read.
        /// </summary>
        public const string GetUnpledgeUnVerifyAcptRjctDetails = "dpcdsl.pk_pledge.spunverifyunpledgeaccept";

        /// <summary>
        /// Shared instruction-verify procedure.
        /// </summary>
        public const string SaveUnPledgeVerifyUnVerifyDetails = "dpcdsl.SP_instverify";

        #endregion Ends....

        #region CashandBankJournal

        /// <summary>
        /// Cash and bank masters from pk_cashbankjournal.
        /// </summary>
        public const string GetCashBankDetails = "dpcdsl.pk_cashbankjournal.Sp_getcashbankmasters";

        /// <summary>
        /// Cash and bank BOID read.
        /// </summary>
        public const string GetCashBankBOID = "dpcdsl.pk_cashbankjournal.sp_getcashbankboid";

        /// <summary>
        /// Receipt and payment save in Pk_cashbankjournal.
        /// </summary>
        public const string SaveCashBankReceiptPayment = "dpcdsl.Pk_cashbankjournal.sp_updateCashBank";
        #endregion Ends...

        #region JournalVoucher

        /// <summary>
        /// Journal masters from Pk_cashbankjournal.
        /// </summary>
        public const string GetJournalVoucherDetails = "dpcdsl.Pk_cashbankjournal.Sp_getjournalmasters";

        /// <summary>
        /// Entered cash, bank and JV series for the search filter.
        /// </summary>
        public const string GetJVSeriesSearchFilter = "dpcdsl.pk_cashbankjournal.sp_getcbjventered";


        /// <summary>
        /// Journal save in pk_cashbankjournal.
        /// </summary>
        public const string SaveJournalDetails = "dpcdsl.pk_cashbankjournal.sp_updatejournal";

        #endregion Ends...

        #region JV Invoice

        /// <summary>
        /// JV invoice data from pk_cashbankjournal.
        /// </summary>
        public const string GetJVInvoiceCreationDetails = "dpcdsl.pk_cashbankjournal.sp_getinvoice";
        /// <summary>
        /// State data for invoices, distinct from GetStateMasterDetails in pk_executequerymasters.
        /// </summary>
        public const string GetStateDetails = "dpcdsl.pk_cashbankjournal.sp_getstate";


        /// <summary>
        /// Invoice generation in pk_cashbankjournal.
        /// </summary>
        public const string SaveInvoice = "dpcdsl.pk_cashbankjournal.sp_generateinvoice";

        #endregion Ends...

        #region Confiscate
        /// <summary>
        /// Confiscate read from pk_pledge.
        /// </summary>
        public const string GetConfiscateDetails = "dpcdsl.pk_pledge.spconfiscatewpf";

        /// <summary>
        /// Confiscate edit read.
        /// </summary>
        public const string GetConfiscateEditDetails = "dpcdsl.pk_pledge.spconfiscateeditsl";
        /// <summary>
        /// Confiscate save.
        /// </summary>
        public const string SaveConfiscateDetails = "dpcdsl.pk_pledge.spconfiscatedetailswpf";

        /// <summary>
        /// Confiscate verification read.
        /// </summary>
        public const string GetConfiscateVerifyDetails = "dpcdsl.pk_pledge.spverifyconfiscate";

        /// <summary>
        /// Confiscate unverify read.
        /// </summary>
        public const string GetConfiscateUnverifyDetails = "dpcdsl.pk_pledge.spunverifyconfiscate";

        /// <summary>
        /// Shared instruction-verify procedure.
        /// </summary>
        public const string SaveConfiscateVerifyUnverifyDetails = "dpcdsl.SP_instverify";
        #endregion Ends....

        #region External UnPledgor
        /// <summary>
        /// External unpledge read from pk_pledge.
        /// </summary>
        public const string GetExternalUnPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spunpledgeexternal";

        /// <summary>
        /// External unpledgor accept or reject save.
        /// </summary>
        public const string SaveExternalUnPledgorAcceptRejectDetails = "dpcdsl.pk_pledge.spextpledgeacceptwpf";

        /// <summary>
        /// External unpledge accept verification read.
        /// </summary>
        public const string GetExternalUnPledgorAcceptRejectVerifyDetails = "dpcdsl.pk_pledge.spverifyunpledgeextaccept";

        /// <summary>
        /// External unpledge accept unverify read.
        /// </summary>
        public const string GetExternalUnPledgorAcceptRejectUnverifyDetails = "dpcdsl.pk_pledge.spunverifyunpledgeextaccept";

        /// <summary>
        /// External confiscate accept verification read.
        /// </summary>
        public const string GetExternalConfiscateAcceptRejectVerifyDetails = "dpcdsl.pk_pledge.spverifyconfiscateextaccept";

        /// <summary>
        /// External confiscate unverify read, sp unverifyconfiscateextrev.
        /// </summary>
        public const string GetExternalConfiscateAcceptRejectUnverifyDetails = "dpcdsl.pk_pledge.spunverifyconfiscateextrev";
        #endregion Ends....

        #region Inward
        /// <summary>
        /// Inward transaction processing read from pk_executequerytransactions.
        /// </summary>
        public const string GetInwardTrasactionProcessingDetails = "dpcdsl.pk_executequerytransactions.sp_getinwarddetails";

        /// <summary>
        /// Inward save.
        /// </summary>
        public const string SaveInwardTrasactionProcessingDetails = "dpcdsl.pk_executequerytransactions.sp_inward";

        /// <summary>
        /// Cash, bank and JV series data for inward.
        /// </summary>
        public const string GetCBAndJVSeriesDetails = "dpcdsl.pk_executequerytransactions.sp_inwardotherdata";

        /// <summary>
        /// Client inward details.
        /// </summary>
        public const string GetInwardClientDetails = "dpcdsl.pk_executequerytransactions.sp_getclientinwarddetails";

        /// <summary>
        /// Client inward save.
        /// </summary>
        public const string SaveInwardClientDetails = "dpcdsl.pk_executequerytransactions.sp_inwardclient";

        /// <summary>
        /// Standalone automatic bank reconciliation.
        /// </summary>
        public const string SaveAutoReco = "dpcdsl.sp_bankautoreco";

        /// <summary>
        /// Standalone manual bank reconciliation.
        /// </summary>
        public const string SaveManualReco = "dpcdsl.SP_BANKMANUALRECO";

        /// <summary>
        /// Courier document save in pk_courier.
        /// </summary>
        public const string savecourierDocdetails = "dpcdsl.pk_courier.sp_savecourierDocdetails";

        /// <summary>
        /// Standalone inward-outward register save.
        /// </summary>
        public const string SaveInwardOutwardRegister = "dpcdsl.sp_inwardoutwardreg";

        #endregion Ends...

        #region Additional Charges
        /// <summary>
        /// Additional charge data from pk_data.
        /// </summary>
        public const string GetAdditionalChg = "dpcdsl.pk_data.sp_getdataforadditionalchg";

        /// <summary>
        /// Standalone additional charge save.
        /// </summary>
        public const string SaveAdditionalChg = "dpcdsl.sp_additionalchargeswpf";

        /// <summary>
        /// Bulk additional charge data from pk_data.
        /// </summary>
        public const string GetBulkAdditionalChg = "dpcdsl.pk_data.sp_getdataforBulkadditionalchg";

        /// <summary>
        /// Standalone bulk additional charge import.
        /// </summary>
        public const string SaveBulkAdditionalChgImport = "dpcdsl.sp_bulkaddchgimport";

        /// <summary>
        /// Standalone bulk additional charge save.
        /// </summary>
        public const string SaveBulkAdditionalChg = "dpcdsl.sp_ADDITIONALBulkCHARGES";
        #endregion Ends...

        #region Bill Gen & Amend
        /// <summary>
        /// Bill load check from pk_billGenCheck. That package holds all the checks here, while
        /// generation and deletion run in pk_billgennewSLBO.
        /// </summary>
        public const string GetBillLoadcheck = "dpcdsl.pk_billGenCheck.sp_BillLoadcheck";
        /// <summary>
        /// Refresh check for missing data.
        /// </summary>
        public const string GetBillRefreshCheckforMissData = "dpcdsl.pk_billGenCheck.sp_BillRefreshCheckforMissData";
        /// <summary>
        /// Missing-data check data.
        /// </summary>
        public const string GetBillCheckDataforMissData = "dpcdsl.pk_billGenCheck.sp_BillCheckDataforMissData";
        /// <summary>
        /// Missing-rate check data.
        /// </summary>
        public const string GetBillCheckDataforMissRate = "dpcdsl.pk_billGenCheck.sp_BillCheckDataforMissRate";

        /// <summary>
        /// Saves missing data through sp_unbilltranupd in the check package.
        /// </summary>
        public const string SaveBillGenMissData = "dpcdsl.pk_billGenCheck.sp_unbilltranupd";

        /// <summary>
        /// Saves missing rates through sp_clrates in the check package.
        /// </summary>
        public const string SaveBillGenMissRate = "dpcdsl.pk_billGenCheck.sp_clrates";

        /// <summary>
        /// AMC creation in pk_billgennewSLBO.
        /// </summary>
        public const string SaveBillGenAMC = "dpcdsl.pk_billgennewSLBO.sp_amccreation";

        /// <summary>
        /// Bill generation data save through sp_regen.
        /// </summary>
        public const string SaveBillGenDATA = "dpcdsl.pk_billgennewSLBO.sp_regen";

        /// <summary>
        /// Regeneration date check in pk_billGenCheck.
        /// </summary>
        public const string GetBillRegenDatecheck = "dpcdsl.pk_billGenCheck.sp_BillRegenDatecheck";

        /// <summary>
        /// Regeneration save through sp_manualrates.
        /// </summary>
        public const string SaveBillReGenDATA = "dpcdsl.pk_billgennewSLBO.sp_manualrates";

        /// <summary>
        /// Amend load check.
        /// </summary>
        public const string GetBillAmendLoadCheck = "dpcdsl.pk_billGenCheck.sp_BillAmendDatecheck";

        /// <summary>
        /// Delete date check.
        /// </summary>
        public const string GetBillDeleDatecheck = "dpcdsl.pk_billGenCheck.sp_BillDeleDatecheck";

        /// <summary>
        /// Bill deletion in pk_billgennewSLBO.
        /// </summary>
        public const string SaveBillDelete = "dpcdsl.pk_billgennewSLBO.sp_allbilldelete";
        /// <summary>
        /// Obligatory bill deletion, in the same package spelled in lower case.
        /// </summary>
        public const string DeleteObligatoryBill = "dpcdsl.pk_billgennewslbo.sp_DeleteObligatoryBill";
        #endregion Ends...

        #region CASFileDeletion
        /// <summary>
        /// CAS removal data from the add-on query package.
        /// </summary>
        public const string GetCASFileDeletion = "dpcdsl.pk_executequeryaddonutils.sp_getremovecasdata";

        /// <summary>
        /// CAS removal save in the same package.
        /// </summary>
        public const string SaveCASFileDeletion = "dpcdsl.pk_executequeryaddonutils.sp_saveremovecasdata";
        #endregion Ends..

        #region Switch ISIN
        /// <summary>
        /// Switch-in ISIN data from pk_switchisininout.
        /// </summary>
        public const string GetSwitchInDetails = "dpcdsl.pk_switchisininout.sp_getswisin";
        /// <summary>
        /// Client ISIN holdings for the switch.
        /// </summary>
        public const string GetClientISINDetails = "dpcdsl.pk_switchisininout.sp_getswisinholding";
        /// <summary>
        /// Switch-in save.
        /// </summary>
        public const string SaveSwitchInISINDetails = "dpcdsl.pk_switchisininout.sp_saveswisin";
        /// <summary>
        /// Switch-in verification read.
        /// </summary>
        public const string GetSwitchInVerifyUnverfyDetails = "dpcdsl.pk_switchisininout.sp_getswisinverifywpf";
        #endregion Ends...

        #region External Pledge
        /// <summary>
        /// External margin pledge data from pk_marginpledge.
        /// </summary>
        public const string GetExternalMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_getextpledgedata";
        /// <summary>
        /// External margin pledge save.
        /// </summary>
        public const string SaveExternalMarginPledgeDetails = "dpcdsl.pk_marginpledge.sp_extmarginpledge";
        /// <summary>
        /// External BO name, distinct from sp_getboname.
        /// </summary>
        public const string ExternalMPGetBOName = "dpcdsl.pk_marginpledge.sp_getextboname";
        /// <summary>
        /// Same string as MPGetPledgeeName.
        /// </summary>
        public const string ExternalMPGetPledgeeName = "dpcdsl.pk_marginpledge.sp_getpledgeename";
        #endregion Ends...

        #region External Margin Unpledge
        /// <summary>
        /// External margin unpledge read from pk_marginUnpledge.
        /// </summary>
        public const string GetExternalMaginUnPledgeDetails = "dpcdsl.pk_marginUnpledge.spgetExternalmarginunpledge";
        /// <summary>
        /// External margin unpledge save.
        /// </summary>
        public const string SaveExternalMarginUnPledgeDetails = "dpcdsl.pk_marginunpledge.sp_Externalmarginunpledge";
        #endregion Ends...

        #region External Mrgin Invocation Req
        /// <summary>
        /// External margin invocation read from pk_marginconfiscate.
        /// </summary>
        public const string GetExternalMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_getExtmarginconfiscate";
        /// <summary>
        /// External margin invocation save.
        /// </summary>
        public const string SaveExternalMarginInvocationReqDetails = "dpcdsl.pk_marginconfiscate.sp_Extmarginconfiscate";
        #endregion Ends...

        #region External Margin RePledge
        /// <summary>
        /// External margin repledge read from pk_marginRepledge.
        /// </summary>
        public const string GetExternalMaginRePledgeDetails = "dpcdsl.pk_marginRepledge.spextmarginrepledge";
        /// <summary>
        /// Inward save in pk_executequerytransactions, the same package as the inward members,
        /// although it is declared in this region.
        /// </summary>
        public const string SaveInwardNew = "dpcdsl.pk_executequerytransactions.sp_inwardnew";
        /// <summary>
        /// External margin repledge save.
        /// </summary>
        public const string SaveExternalMarginRePledgeDetails = "dpcdsl.pk_marginRepledge.spextmarginrepladgedetais";
        #endregion Ends...

        #region Risk Assesment Templates.

        /// <summary>
        /// For Get Addition Flag's for Cheque.
        /// </summary>
        public const string GetRiskAssesmentTemplate = "dpcdsl.pk_executequerytransactions.sp_risktemplate";
        #endregion Ends...

        #region Instruction Imports.
        /// <summary>
        /// Import PoaInstructions from CSV.
        /// </summary>
        public const string ImportPOAInstCsv = "dpcdsl.sp_importpoainstcsv";
        #endregion Ends...

        #region Initialize Batch

        ///<summary>
        ///Get Initialize Batch Boid Details.
        /// </summary>
        public const string GetBOInitializeBatchDetails = "dpcdsl.pk_initbatch.sp_individualbatch";

        ///<summary>
        ///Get Initialize Batch Common Details.
        /// </summary>
        public const string GetReInitializeBatchCommon = "dpcdsl.pk_initbatch.sp_commonbatch";

        ///<summary>
        ///Get Data For Initialize Batch.
        /// </summary>
        public const string GetInitBatchDetails = "dpcdsl.pk_executequeryutils.sp_initbatch";

        ///<summary>
        ///Do Inition Batch and Re-Initialize Batch.
        /// </summary>
        public const string SaveInitBatchDetails = "dpcdsl.SP_INITBATCH";
        #endregion Ends...

        #region BO Branch Change.

        ///<summary>
        ///Get BO Branch Change.
        /// </summary>
        public const string GetBranchChangeDetails = "dpcdsl.pk_executequeryutils.sp_getbranchchange";
        ///<summary>
        ///Save BO Branch Change.
        /// </summary>
        public const string SaveBranchChangeNewDetails = "dpcdsl.PK_BRANCHCHANGENEW.SP_BRANCHCHANGE";


        ///<summary>
        ///Save BO Branch Change.
        /// </summary>
        public const string SaveBranchChangeDetails = "dpcdsl.PK_BRANCHCHANGE.SP_BRANCHCHANGE";

        ///<summary>
        ///Check Branch Change initial data setup completed..
        /// </summary>
        public const string CheckInitialData = "dpcdsl.pk_branchchangenew.check_initdata";

        ///<summary>
        ///Save Multi BO Branch Change.
        /// </summary>
        public const string SaveMultiBranchChange = "dpcdsl.sp_OpbalMultiBrtrf";
        #endregion Ends...

        #region Send Mail Module

        /// <summary>
        /// Send-email details from pk_executequeryutils.
        /// </summary>
        public const string GetSendEmailDetails = "dpcdsl.pk_executequeryutils.SP_GETSENDEMAILDETAILS";

        /// <summary>
        /// Standalone send-email save.
        /// </summary>
        public const string SaveSendEmail = "dpcdsl.Sp_sendemailnew";

        /// <summary>
        /// Branch HTML email through pk_sendmailbranchwpf.
        /// </summary>
        public const string SaveSendEmailBranchHtml = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailnew";

        /// <summary>
        /// Branch print email in the same package.
        /// </summary>
        public const string SaveSendEmailBranchPrn = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailbranch";

        /// <summary>
        /// Email file send in pk_sendmailbranchwpf.
        /// </summary>
        public const string SentEmailFile = "dpcdsl.pk_sendmailbranchwpf.sp_Wpfemail";

        /// <summary>
        /// Transaction email body save in pk_executequeryutils.
        /// </summary>
        public const string SaveTranEmailBody = "dpcdsl.pk_executequeryutils.sp_saveTranEmailBody";


        #endregion Ends...

        #region Statement Module
        #region SMS Response

        /// <summary>
        /// Standalone SMS sent-today read.
        /// </summary>
        public const string GetSMSSendResponse = "dpcdsl.sp_smssenttodaysl";

        #endregion Ends...

        #region EMail Response

        /// <summary>
        /// Standalone email sent-today read.
        /// </summary>
        public const string GetEmailSendResponse = "dpcdsl.sp_emailsenttodaysl";

        #endregion Ends..
        #endregion Ends..

        #region Audit Trail

        /// <summary>
        /// Audit trail from pk_executequeryutils.
        /// </summary>
        public const string GetAuditTrail = "dpcdsl.pk_executequeryutils.sp_getaudittrail";

        #endregion Ends...

        #region LockUmlockDetails

        /// <summary>
        /// Lock and unlock read from pk_executequeryutils.
        /// </summary>
        public const string GetLockUnlockDetails = "dpcdsl.pk_executequeryutils.sp_getlockunlock";

        /// <summary>
        /// Standalone lock and unlock save.
        /// </summary>
        public const string SaveLockUnlockDetails = "dpcdsl.sp_lockunlock";
        #endregion Ends...

        #region Restrict Outward Details

        /// <summary>
        /// Restricted outward read from pk_executequeryutils.
        /// </summary>
        public const string GetRestrictOutwardsDetails = "dpcdsl.pk_executequeryutils.sp_getrestoutid";

        /// <summary>
        /// Standalone LD restrict update.
        /// </summary>
        public const string SaveRestrictOutwardDetails = "dpcdsl.sp_ldrestrictupdate";
        #endregion Ends..

        #region Database Menu

        /// <summary>
        /// Standalone LD demat update, with an All variant below.
        /// </summary>
        public const string UpdateLdDemat = "dpcdsl.sp_lddematupdate";

        /// <summary>
        /// All variant of the LD demat update.
        /// </summary>
        public const string UpdateLdDematAll = "dpcdsl.sp_lddematupdateAll";

        /// <summary>
        /// Standalone LD demat delete.
        /// </summary>
        public const string DeleteLdDemat = "dpcdsl.sp_lddematDelete";

        /// <summary>
        /// All variant of the LD demat delete.
        /// </summary>
        public const string DeleteLdDematAll = "dpcdsl.sp_lddematDeleteAll";

        /// <summary>
        /// LD client details from pk_lddatabasequery, the package the database-menu members share.
        /// </summary>
        public const string ClientAccountVerify = "dpcdsl.pk_lddatabasequery.sp_getldclientdetails";
        /// <summary>
        /// LD client update.
        /// </summary>
        public const string UpdateLdClientCode = "dpcdsl.pk_lddatabasequery.sp_ldclientupdate";
        /// <summary>
        /// LD POA details.
        /// </summary>
        public const string PoaAccountVerify = "dpcdsl.pk_lddatabasequery.sp_getldpoadetails";

        /// <summary>
        /// LD POA update.
        /// </summary>
        public const string UpdatePoaCode = "dpcdsl.pk_lddatabasequery.sp_ldpoaupdate";
        /// <summary>
        /// Standalone client password generation.
        /// </summary>
        public const string GenerateClientPassword = "dpcdsl.sp_clpassSL";
        /// <summary>
        /// PAN cross-verification.
        /// </summary>
        public const string GetPANCrossVerification = "dpcdsl.pk_lddatabasequery.sp_getpancross";
        /// <summary>
        /// ISIN status read.
        /// </summary>
        public const string GetIsinStatus = "dpcdsl.pk_lddatabasequery.sp_getisinstatus";

        /// <summary>
        /// ISIN status save.
        /// </summary>
        public const string SaveIsinStatus = "dpcdsl.pk_lddatabasequery.sp_setisinstatus";
        /// <summary>
        /// LD ID mismatch read.
        /// </summary>
        public const string GetIDMismatched = "dpcdsl.pk_lddatabasequery.sp_getldidmismatch";
        #endregion Ends...

        #region Transfer To LD

        /// <summary>
        /// CDSL transfer JV data from pk_cashbankjournal.
        /// </summary>
        public const string GetTransferTOCDSLDetails = "dpcdsl.pk_cashbankjournal.sp_getcdslldtransjvdatanew";

        /// <summary>
        /// LD JV details from pk_lddatabasequery.
        /// </summary>
        public const string GetTransferToLDdetails = "dpcdsl.pk_lddatabasequery.sp_ldjvdetails";

        /// <summary>
        /// LD financial transfer through pk_LdFinancialTran.
        /// </summary>
        public const string SaveFinancialTransferToLD = "dpcdsl.pk_LdFinancialTran.SP_LDJV";

        /// <summary>
        /// Individual LD JV records.
        /// </summary>
        public const string SaveTransferToLDRecords = "dpcdsl.pk_LdFinancialTran.SP_LDJVindividual";
        /// <summary>
        /// Individual LD bill JV records.
        /// </summary>
        public const string SaveTransferToLDRecordsBill = "dpcdsl.pk_LdFinancialTran.sp_ldbilljvindividual";
        /// <summary>
        /// CDSL LD JV number details.
        /// </summary>
        public const string GetCdslldjvNodetails = "dpcdsl.pk_lddatabasequery.sp_CdslldjvNodetails";
        /// <summary>
        /// LD credit JV save.
        /// </summary>
        public const string SaveCreditFinancialTransferToLD = "dpcdsl.pk_LdFinancialTran.sp_ldcrjv";

        #endregion Ends...

        #region Export Opening Balance


        /// <summary>
        /// Adjustment account data from pk_executequeryutils.
        /// </summary>
        public const string GetBalAdjAcct = "dpcdsl.pk_executequeryutils.sp_getadjestacopbaltrfnew";

        /// <summary>
        /// Standalone opening balance transfer read.
        /// </summary>
        public const string GetExportOpeningBalance = "dpcdsl.sp_opbaltrf";

        /// <summary>
        /// Standalone opening balance import and export save.
        /// </summary>
        public const string SaveExportOpeningBalance = "dpcdsl.sp_opbalimpexp";

        #endregion Ends...


        #region BO DailyHit Report Query
       
            /// <summary>
            /// Daily hits from pk_executequeryutils. The standalone sp_dailyhitswpf of GetMenuHit
            /// is a different procedure.
            /// </summary>
            public const string GetDailyHitReport = "dpcdsl.pk_executequeryutils.sp_getdailyhits";

        #endregion Ends...

        #endregion Constants...
    }
}
