using System.ComponentModel;

namespace BelmeRa.Model
{
    /// <summary>
    /// Windowtype enum for all the created windows
    /// </summary>
    public enum WindowType
    {
        /// <summary>
        /// The none
        /// </summary>
        None,
        /// <summary>
        /// The bo setup new account
        /// </summary>
        BoSetupNewAccount,
        /// <summary>
        /// The masters stop bo
        /// </summary>
        MastersStopBO,
        /// <summary>
        /// The masters stop poa
        /// </summary>
        MastersStopPOA,
        /// <summary>
        /// The masters revoke bo
        /// </summary>
        MastersRevokeBO,
        /// <summary>
        /// The masters revoke poa
        /// </summary>
        MastersRevokePOA,
        /// <summary>
        /// The masters bo verify
        /// </summary>
        MastersBoVerify,
        /// <summary>
        /// The masters bo unverify
        /// </summary>
        MastersBoUnverify,
        /// <summary>
        /// The masters bo cdsl verify
        /// </summary>
        MastersBoCDSLVerify,
        /// <summary>
        /// The masters bo cdsl unverify
        /// </summary>
        MastersBoCDSLUnverify,
        /// <summary>
        /// The client configuration verify
        /// </summary>
        AdmClientConfigurationVerify,
        /// <summary>
        /// The client configuration unverify
        /// </summary>
        AdmClientConfigurationUnverify,
        /// <summary>
        /// The BSDA confirmation verify
        /// </summary>
        AdmBSDAConfirmationVerify,
        /// <summary>
        /// The BSDA confirmation unverify
        /// </summary>
        AdmBSDAConfirmationUnverify,
        /// <summary>
        /// The account closure verify
        /// </summary>
        AdmAccountClosureVerify,
        /// <summary>
        /// The account closure unverify
        /// </summary>
        AdmAccountClosureUnverify,
        /// <summary>
        /// The inactive BOs verify
        /// </summary>
        AdmInactiveBosVerify,
        /// <summary>
        /// The NRI verification interface
        /// </summary>
        NRIVerificationInterface,
        /// <summary>
        /// The masters instruction issue client
        /// </summary>
        MastersInstructionIssueClient,
        /// <summary>
        /// The masters instruction issue poa
        /// </summary>
        MastersInstructionIssuePOA,
        /// <summary>
        /// The masters instruction issue branch
        /// </summary>
        MastersInstructionIssueBranch,
        /// <summary>
        /// The masters fee charges
        /// </summary>
        MastersFeeCharges,
        /// <summary>
        /// The masters branch
        /// </summary>
        MastersBranch,
        /// <summary>
        /// The masters family
        /// </summary>
        MastersFamily,
        /// <summary>
        /// The masters sub family
        /// </summary>
        MastersSubFamily,
        /// <summary>
        /// The masters remissier CHG
        /// </summary>
        MastersRemissierChg,
        /// <summary>
        /// The masters exclude isin for bill
        /// </summary>
        MastersExcludeIsinForBill,
        /// <summary>
        /// The masters client
        /// </summary>
        MastersClient,
        /// <summary>
        /// The masters courier
        /// </summary>
        MastersCourier,
        /// <summary>
        /// The masters voucher series
        /// </summary>
        MastersVoucherSeries,
        /// <summary>
        /// The masters general accounts
        /// </summary>
        MastersGeneralAccounts,
        /// <summary>
        /// The masters inward control
        /// </summary>
        MastersInwardControl,
        /// <summary>
        /// The masters holiday
        /// </summary>
        MastersHoliday,
        /// <summary>
        /// The masters freeze verify
        /// </summary>
        MastersFreezeVerify,
        /// <summary>
        /// The masters freeze UN verify
        /// </summary>
        MastersFreezeUnVerify,
        /// <summary>
        /// The masters UN freeze verify
        /// </summary>
        MastersUnFreezeVerify,
        /// <summary>
        /// The masters UN freeze UN verify
        /// </summary>
        MastersUnFreezeUnVerify,
        /// <summary>
        /// The masters client isin freeze verify
        /// </summary>
        MastersClientISINFreezeVerify,
        /// <summary>
        /// The masters client isin freeze un verify
        /// </summary>
        MastersClientISINFreezeUnVerify,
        /// <summary>
        /// The masters client isin un freeze verify
        /// </summary>
        MastersClientISINUnFreezeVerify,
        /// <summary>
        /// The masters client isin un freeze un verify
        /// </summary>
        MastersClientISINUnFreezeUnVerify,
        /// <summary>
        /// The masters scan corporate signature
        /// </summary>
        MastersScanCorporateSignature,
        /// <summary>
        /// The masters scan hufsignature
        /// </summary>
        MastersScanHUFSignature,
        /// <summary>
        /// The masters scan multiple bosign
        /// </summary>
        MastersScanMultipleBOSign,
        /// <summary>
        /// The masters scan multiple bosign first holder dec
        /// </summary>
        MastersScanMultipleBOSignFirstHolderDec,
        /// <summary>
        /// The master category
        /// </summary>
        MasterCategory,
        /// <summary>
        /// The master product
        /// </summary>
        MasterProduct,
        /// <summary>
        /// The master status
        /// </summary>
        MasterStatus,
        /// <summary>
        /// The master sub status
        /// </summary>
        MasterSubStatus,
        /// <summary>
        /// The master education
        /// </summary>
        MasterEducation,
        /// <summary>
        /// The master nationality
        /// </summary>
        MasterNationality,
        /// <summary>
        /// The master geographical
        /// </summary>
        MasterGeographical,
        /// <summary>
        /// The master language
        /// </summary>
        MasterLanguage,
        /// <summary>
        /// The master annual lookup
        /// </summary>
        MasterAnnualLookup,
        /// <summary>
        /// The master billing frequency
        /// </summary>
        MasterBillingFrequency,
        /// <summary>
        /// The master statement frequency
        /// </summary>
        MasterStatementFrequency,
        /// <summary>
        /// The master account type
        /// </summary>
        MasterAccountType,
        /// <summary>
        /// The master case mode
        /// </summary>
        MasterCaseMode,
        /// <summary>
        /// The master prefered dp
        /// </summary>
        MasterPreferedDP,
        /// <summary>
        /// The master case flag
        /// </summary>
        MasterCaseFlag,
        /// <summary>
        /// The master amc description
        /// </summary>
        MasterAMCDescription,
        /// <summary>
        /// The master bonafied flag
        /// </summary>
        MasterBonafiedFlag,
        /// <summary>
        /// The master bo closure balance
        /// </summary>
        MasterBOClosureBalance,
        /// <summary>
        /// The master bo closure type
        /// </summary>
        MasterBOClosureType,
        /// <summary>
        /// The master bo closure reason
        /// </summary>
        MasterBOClosureReason,
        /// <summary>
        /// The master change name reason
        /// </summary>
        MasterChangeNameReason,
        /// <summary>
        /// The master document type
        /// </summary>
        MasterDocumentType,
        /// <summary>
        /// The master pledge type
        /// </summary>
        MasterPledgeType,
        /// <summary>
        /// The master pledge sub type
        /// </summary>
        MasterPledgeSubType,
        /// <summary>
        /// The master client documnet type
        /// </summary>
        MasterClientDocumnetType,
        /// <summary>
        /// The master dispatch mode
        /// </summary>
        MasterDispatchMode,
        /// <summary>
        /// The master dis cancel
        /// </summary>
        MasterDisCancel,
        /// <summary>
        /// The master dis status
        /// </summary>
        MasterDisStatus,
        /// <summary>
        /// The master freeze activation type
        /// </summary>
        MasterFreezeActivationType,
        /// <summary>
        /// The master freezed for
        /// </summary>
        MasterFreezedFor,
        /// <summary>
        /// The master freeze initiated by
        /// </summary>
        MasterFreezeInitiatedBy,
        /// <summary>
        /// The master freeze quantity type
        /// </summary>
        MasterFreezeQuantityType,
        /// <summary>
        /// The master instruction payment mode
        /// </summary>
        MasterInstructionPaymentMode,
        /// <summary>
        /// The master instruction mode
        /// </summary>
        MasterInstructionMode,
        /// <summary>
        /// The master freeze reason master
        /// </summary>
        MasterFreezeReasonMaster,
        /// <summary>
        /// The master freeze sub option master
        /// </summary>
        MasterFreezeSubOptionMaster,
        /// <summary>
        /// The master instruction transfer
        /// </summary>
        MasterInstructionTransfer,
        /// <summary>
        /// The master CDSL pledge type
        /// </summary>
        MasterCdslPledgeType,
        /// <summary>
        /// The master CDSL pledge sub type
        /// </summary>
        MasterCdslPledgeSubType,
        /// <summary>
        /// The master consent flag
        /// </summary>
        MasterConsentFlag,
        /// <summary>
        /// The master segment master
        /// </summary>
        MasterSegmentMaster,

        /// <summary>
        /// The report alert theme
        /// </summary>
        ReportAlertTheme,
        /// <summary>
        /// The report alert status
        /// </summary>
        ReportAlertStatus,
        /// <summary>
        /// The report alert frequency
        /// </summary>
        ReportAlertFrequency,
        /// <summary>
        /// The report alert transaction
        /// </summary>
        ReportAlertTransaction,
        /// <summary>
        /// The bulk client mod fees code
        /// </summary>
        BulkClientModFeesCode,
        /// <summary>
        /// The bulk CDSL mod fees code
        /// </summary>
        BulkCDSLModFeesCode,
        /// <summary>
        /// The automatic manual dis book print
        /// </summary>
        AutoManualDisBookPrint,
        /// <summary>
        /// The automatic manual dis req book print
        /// </summary>
        AutoManualDisReqBookPrint,
        /// <summary>
        /// The automatic manual dis req book print POA
        /// </summary>
        AutoManualDisReqBookPrintPOA,
        /// <summary>
        /// The automatic manual dis book print for ans
        /// </summary>
        AutoManualDisBookPrintForANS,
        /// <summary>
        /// The automatic manual dis book print POA
        /// </summary>
        AutoManualDisBookPrintPOA,

        /// <summary>
        /// The transaction external margine pledge verify
        /// </summary>
        TransactionExternalMarginePledgeVerify,
        /// <summary>
        /// The transaction external margine pledge UN verify
        /// </summary>
        TransactionExternalMarginePledgeUnVerify,
        /// <summary>
        /// The transaction external margine re pledge verify
        /// </summary>
        TransactionExternalMargineRePledgeVerify,
        /// <summary>
        /// The transaction external margine re pledge un verify
        /// </summary>
        TransactionExternalMargineRePledgeUnVerify,
        /// <summary>
        /// The transaction external margine un pledge verify
        /// </summary>
        TransactionExternalMargineUnPledgeVerify,
        /// <summary>
        /// The transaction external margine un pledge un verify
        /// </summary>
        TransactionExternalMargineUnPledgeUnVerify,
        /// <summary>
        /// The transaction external margine conf verify
        /// </summary>
        TransactionExternalMargineConfVerify,
        /// <summary>
        /// The transaction external margine conf un verify
        /// </summary>
        TransactionExternalMargineConfUnVerify,

        /// <summary>
        /// The dis verify
        /// </summary>
        DISVerify,
        /// <summary>
        /// The dis unverify
        /// </summary>
        DISUnverify,
        /// <summary>
        /// The dis dormant verify
        /// </summary>
        DISDormantVerify,
        /// <summary>
        /// The dis dormant unverify
        /// </summary>
        DISDormantUnverify,
        /// <summary>
        /// The master courier pod status
        /// </summary>
        MasterCourierPODStatus,
        /// <summary>
        /// The master courier document type
        /// </summary>
        MasterCourierDocumentType,
        /// <summary>
        /// The poa dis verify
        /// </summary>
        POADISVerify,
        /// <summary>
        /// The poa dis unverify
        /// </summary>
        POADISUnverify,

        /// <summary>
        /// The admin set menu options
        /// </summary>
        AdminSetMenuOptions,
        /// <summary>
        /// The admin quick launch
        /// </summary>
        AdminQuickLaunch,

        /// <summary>
        /// The transactions instruction globally
        /// </summary>
        TransactionsInstGlobal,
        /// <summary>
        /// The transactions instruction loosely
        /// </summary>
        TransactionsInstLoosely,
        /// <summary>
        /// The transactions instruction verify
        /// </summary>
        TransactionsInstVerify,
        /// <summary>
        /// The transactions instruction re verify
        /// </summary>
        TransactionsInstReVerify,
        /// <summary>
        /// The transactions instruction dormant verify
        /// </summary>
        TransactionsInstDormantVerify,
        /// <summary>
        /// The transactions instruction un verify
        /// </summary>
        TransactionsInstUnVerify,
        /// <summary>
        /// The transactions easi instruction verify
        /// </summary>
        TransactionsEasiInstVerify,
        /// <summary>
        /// The transactions easi instruction un verify
        /// </summary>
        TransactionsEasiInstUnVerify,
        /// <summary>
        /// The transactions demat verify
        /// </summary>
        TransactionsDematVerify,
        /// <summary>
        /// The transactions demat un verify
        /// </summary>
        TransactionsDematUnVerify,
        /// <summary>
        /// The transaction destat verify
        /// </summary>
        TransactionDestatVerify,
        /// <summary>
        /// The transaction destat un verify
        /// </summary>
        TransactionDestatUnVerify,
        /// <summary>
        /// The transactions demat status
        /// </summary>
        TransactionsDematStatus,
        /// <summary>
        /// The transactions remat status
        /// </summary>
        TransactionsRematStatus,
        /// <summary>
        /// The transactions re stat status
        /// </summary>
        TransactionsReStatStatus,
        /// <summary>
        /// The transactions de stat status
        /// </summary>
        TransactionsDeStatStatus,
        /// <summary>
        /// The transactions remat verify
        /// </summary>
        TransactionsRematVerify,
        /// <summary>
        /// The transactions remat un verify
        /// </summary>
        TransactionsRematUnVerify,
        /// <summary>
        /// The transactions re stat verify
        /// </summary>
        TransactionsReStatVerify,
        /// <summary>
        /// The transactions re stat un verify
        /// </summary>
        TransactionsReStatUnVerify,
        /// <summary>
        /// The transaction margine un repledge
        /// </summary>
        TransactionMargineUnRepledge,
        /// <summary>
        /// The transactions pledge setup
        /// </summary>
        TransactionsPledgeSetup,
        /// <summary>
        /// The transactions pledge accept reject
        /// </summary>
        TransactionsPledgeAcceptReject,
        /// <summary>
        /// The transactions external pledgor accept reject
        /// </summary>
        TransactionsExternalPledgorAcceptReject,
        /// <summary>
        /// The transactions external pledgor accept reject verify
        /// </summary>
        TransactionsExternalPledgorAcceptRejectVerify,
        /// <summary>
        /// The transactions external pledgor accept reject unverify
        /// </summary>
        TransactionsExternalPledgorAcceptRejectUnverify,
        /// <summary>
        /// The transactions pledge accept reject verify
        /// </summary>
        TransactionsPledgeAcceptRejectVerify,
        /// <summary>
        /// The transactions pledge accept reject unverify
        /// </summary>
        TransactionsPledgeAcceptRejectUnverify,
        /// <summary>
        /// The transactions pledge verify
        /// </summary>
        TransactionsPledgeVerify,
        /// <summary>
        /// The transactions margine pledge verify
        /// </summary>
        TransactionsMarginePledgeVerify,
        /// <summary>
        /// The transactions margine pledge un verify
        /// </summary>
        TransactionsMarginePledgeUnVerify,
        /// <summary>
        /// The transactions margine re pledge verify
        /// </summary>
        TransactionsMargineRePledgeVerify,
        /// <summary>
        /// The transactions margine re pledge un verify
        /// </summary>
        TransactionsMargineRePledgeUnVerify,
        /// <summary>
        /// The transactions margine un pledge verify
        /// </summary>
        TransactionsMargineUnPledgeVerify,
        /// <summary>
        /// The transactions margine un pledge un verify
        /// </summary>
        TransactionsMargineUnPledgeUnVerify,
        /// <summary>
        /// The transactions margine conf verify
        /// </summary>
        TransactionsMargineConfVerify,
        /// <summary>
        /// The transactions margine conf un verify
        /// </summary>
        TransactionsMargineConfUnVerify,
        /// <summary>
        /// The transaction external margine un pledge
        /// </summary>
        TransactionExternalMargineUnPledge,
        /// <summary>
        /// The transaction margine repledge
        /// </summary>
        TransactionMargineRepledge,
        /// <summary>
        /// The transaction external margine repledge
        /// </summary>
        TransactionExternalMargineRepledge,
        /// <summary>
        /// The transaction un pledge setup
        /// </summary>
        TransactionUnPledgeSetup,
        /// <summary>
        /// The transaction un pledge edit
        /// </summary>
        TransactionUnPledgeEdit,
        /// <summary>
        /// The transactions un pledge verify
        /// </summary>
        TransactionsUnPledgeVerify,
        /// <summary>
        /// The transactions un pledge un verify
        /// </summary>
        TransactionsUnPledgeUnVerify,
        /// <summary>
        /// The transactions un pledge accept reject verify
        /// </summary>
        TransactionsUnPledgeAcceptRejectVerify,
        /// <summary>
        /// The transactions un pledge accept reject unverify
        /// </summary>
        TransactionsUnPledgeAcceptRejectUnverify,
        /// <summary>
        /// The transactions pledge un verify
        /// </summary>
        TransactionsPledgeUnVerify,
        /// <summary>
        /// The transactions on market
        /// </summary>
        TransactionsOnMarket,
        /// <summary>
        /// The transactions early pay in
        /// </summary>
        TransactionsEarlyPayIn,
        /// <summary>
        /// The transactions interdepository
        /// </summary>
        TransactionsInterdepository,
        /// <summary>
        /// The transactions off market
        /// </summary>
        TransactionsOffMarket,
        /// <summary>
        /// The transactions corporate action
        /// </summary>
        TransactionsCorporateAction,
        /// <summary>
        /// The transactions cash bank receipt
        /// </summary>
        TransactionsCashBankReceipt,
        /// <summary>
        /// The transactions cash bank payment
        /// </summary>
        TransactionsCashBankPayment,
        /// <summary>
        /// The transactions confiscate setup
        /// </summary>
        TransactionsConfiscateSetup,
        /// <summary>
        /// The transactions confiscate verify
        /// </summary>
        TransactionsConfiscateVerify,
        /// <summary>
        /// The transactions confiscate unverify
        /// </summary>
        TransactionsConfiscateUnverify,
        /// <summary>
        /// The transactions external UN pledgor accept reject verify
        /// </summary>
        TransactionsExternalUnPledgorAcceptRejectVerify,
        /// <summary>
        /// The transactions external UN pledgor accept reject unverify
        /// </summary>
        TransactionsExternalUnPledgorAcceptRejectUnverify,
        /// <summary>
        /// The transactions external UN pledgor accept reject
        /// </summary>
        TransactionsExternalUnPledgorAcceptReject,
        /// <summary>
        /// The transactions external confiscate accept reject
        /// </summary>
        TransactionsExternalConfiscateAcceptReject,
        /// <summary>
        /// The transactions external confiscate accept reject verify
        /// </summary>
        TransactionsExternalConfiscateAcceptRejectVerify,
        /// <summary>
        /// The transactions external confiscate accept reject unverify
        /// </summary>
        TransactionsExternalConfiscateAcceptRejectUnverify,
        /// <summary>
        /// The transactions bo closure inst verify
        /// </summary>
        TransactionsBoClosureInstVerify,
        /// <summary>
        /// The transactions bo closure inst re verify
        /// </summary>
        TransactionsBoClosureInstReVerify,
        /// <summary>
        /// The transactions bo closure inst un verify
        /// </summary>
        TransactionsBoClosureInstUnVerify,

        /// <summary>
        /// The bill generation
        /// </summary>
        BillGeneration,
        /// <summary>
        /// The obligation bill generation
        /// </summary>
        ObligationBillGeneration,
        /// <summary>
        /// The clientwise bill generation
        /// </summary>
        ClientwiseBillGeneration,
        /// <summary>
        /// The demat reject remark
        /// </summary>
        DematRejectRemark,
        /// <summary>
        /// The remat reject remark
        /// </summary>
        RematRejectRemark,
        /// <summary>
        /// The destat reject remark
        /// </summary>
        DeStatRejectRemark,
        /// <summary>
        /// The restat reject remark
        /// </summary>
        ReStatRejectRemark,
        /// <summary>
        /// The masters bsdachg
        /// </summary>
        MastersBSDACHG,

        /// <summary>
        /// The import DP details
        /// </summary>
        [Description("CD01,CD01|*.*")]
        ImportDpDetails,
        /// <summary>
        /// The import DPC2
        /// </summary>
        [Description("DPC2,DPC2|*.*")]
        ImportDPC2,
        /// <summary>
        /// The import bank details
        /// </summary>
        [Description("CD10,CD10|*.*")]
        ImportBankDetails,
        /// <summary>
        /// The import NSD LMaster
        /// </summary>
        [Description("NSDP,BP_MAST|*.*")]
        ImportNSDLMaster,
        /// <summary>
        /// The import RTA details
        /// </summary>
        [Description("CD02,CD02|*.*")]
        ImportRTADetails,
        /// <summary>
        /// The import isin details
        /// </summary>
        [Description("CD03,CD03|*.*")]
        ImportISINDetails,
        /// <summary>
        /// The import ISIN sector details
        /// </summary>
        ImportISINSectorDetails,
        /// <summary>
        /// The import ISIN rate mast harmonized
        /// </summary>
        [Description("ISIN_RATE,ISIN_RATE|*.*")]
        IImportISINRateMastHarmonized,
        /// <summary>
        /// The import ISIN details harmonized
        /// </summary>
        [Description("ISIN_MSTR,ISIN_MSTR|*.*")]
        ImportISINDetailsHarmonized,
        /// <summary>
        /// The import closing rates details
        /// </summary>
        [Description("CLRT,CLRT|*.*")]
        ImportClosingRatesDetails,
        /// <summary>
        /// The import all files
        /// </summary>
        [Description()]
        ImportAllFiles,
        /// <summary>
        /// The import settlement details
        /// </summary>
        [Description("CD07,CD07|*.*")]
        ImportSettlementDetails,
        /// <summary>
        /// The import settlement details harmonized
        /// </summary>
        ImportSettlementDetailsHarmonized,
        /// <summary>
        /// The import member master harmonized
        /// </summary>
        ImportMemberMasterHarmonized,
        /// <summary>
        /// The import corporate action harmonized
        /// </summary>
        ImportCorporateActionHarmonized,
        /// <summary>
        /// The import client master harmonized
        /// </summary>
        ImportClientMasterHarmonized,
        /// <summary>
        /// The import client master harmonized new
        /// </summary>
        ImportClientMasterHarmonizedNew,
        /// <summary>
        /// The import exchange details
        /// </summary>
        [Description("CD04,CD04|*.*")]
        ImportExchangeDetails,
        /// <summary>
        /// The import client master
        /// </summary>
        [Description("DPB9,DPB9|*.*")]
        ImportClientMaster,
        /// <summary>
        /// The import DPE6
        /// </summary>
        [Description("DPE6,DPE6|*.*")]
        ImportDPE6,
        /// <summary>
        /// The import on market
        /// </summary>
        [Description("ON03,03|*.*")]
        ImportOnMarket,
        /// <summary>
        /// The import interdepository
        /// </summary>
        [Description("ID04,04|*.*")]
        ImportInterdepository,
        /// <summary>
        /// The import off market
        /// </summary>
        [Description("OF05,05|*.*")]
        ImportOffMarket,
        /// <summary>
        /// The import early pay in
        /// </summary>
        [Description("ER10,10|*.*")]
        ImportEarlyPayIn,
        /// <summary>
        /// The import poa on market
        /// </summary>
        [Description("PO03,03|*.*")]
        ImportPoaOnMarket,
        /// <summary>
        /// The import poa interdepository
        /// </summary>
        [Description("PO04,04|*.*")]
        ImportPoaInterdepository,
        /// <summary>
        /// The import poa off market
        /// </summary>
        [Description("PO05,05|*.*")]
        ImportPoaOffMarket,
        /// <summary>
        /// The import poa early pay in
        /// </summary>
        [Description("PO10,10|*.*")]
        ImportPoaEarlyPayIn,
        /// <summary>
        /// The import easiest on line
        /// </summary>
        [Description("DPN6,DPN6|*.*")]
        ImportEasiestOnLine,
        /// <summary>
        /// The import transactions
        /// </summary>
        [Description("DP57,DP57|*.*")]
        ImportTransactions,
        /// <summary>
        /// The import transactions DPC9
        /// </summary>
        [Description("DPC9,DPC9|*.*")]
        ImportTransactionsDPC9,
        /// <summary>
        /// The import holding
        /// </summary>
        [Description("DPM4,11DPM|*.*")]
        ImportHolding,
        /// <summary>
        /// The import holding DPM3
        /// </summary>
        [Description("DPM3,DPM3|*.*")]
        ImportHoldingDPM3,
        /// <summary>
        /// The import holding DPK8 harmonized
        /// </summary>
        ImportHoldingDPK8Harmonized,
        /// <summary>
        /// The import holding DPK7 harmonized
        /// </summary>
        ImportHoldingDPK7Harmonized,
        /// <summary>
        /// The import transactions harmonized
        /// </summary>
        ImportTransactionsHarmonized,
        /// <summary>
        /// The import bo offline
        /// </summary>
        [Description("DPA5,DPA5|*.*")]
        ImportBoOffline,
        /// <summary>
        /// The import bo on line
        /// </summary>
        [Description("DPE4,DPE4|*.*")]
        ImportBoOnLine,
        /// <summary>
        /// The import bo setup
        /// </summary>
        [Description("DP59,DP59|*.*")]
        ImportBoSetup,
        /// <summary>
        /// The import response BO harmonized
        /// </summary>
        [Description("BO_RESP,BO_RESP|*.*")]
        ImportResponseBOHarmonized,
        /// <summary>
        /// The import bo modify DPH2
        /// </summary>
        [Description("DPH2,DPH2|*.*")]
        ImportBoModifyDPH2,
        /// <summary>
        /// The import bo modify DPH1
        /// </summary>
        [Description("DPH1,DPH1|*.*")]
        ImportBoModifyDPH1,
        /// <summary>
        /// The import bo modify DPH1 harmonized
        /// </summary>
        [Description("BO_RESP,BO_RESP|*.*")]
        ImportBoModifyDPH1Harmonized,
        /// <summary>
        /// The import bo modify DPH4
        /// </summary>
        [Description("DPH4,DPH4|*.*")]
        ImportBoModifyDPH4,
        /// <summary>
        /// The import bo modify DPN3
        /// </summary>
        [Description("DPN3,DPN3|*.*")]
        ImportBoModifyDPN3,
        /// <summary>
        /// The import bo modify DPG6
        /// </summary>
        [Description("DPG6,DPG6|*.*")]
        ImportBoModifyDPG6,
        /// <summary>
        /// The import bo signatures
        /// </summary>
        [Description("B,")]
        ImportBoSignatures,
        /// <summary>
        /// The import poa signatures
        /// </summary>
        [Description("P,")]
        ImportPoaSignatures,
        /// <summary>
        /// The import CMI dcd11
        /// </summary>
        [Description("CD11,CD11|*.*")]
        ImportCMIDcd11,
        /// <summary>
        /// The import CMI ddpa7
        /// </summary>
        [Description("DPA7,DPA7|*.*")]
        ImportCMIDdpa7,
        /// <summary>
        /// The import instructions
        /// </summary>
        [Description("ON,ON|*.*")]
        ImportInstructions,
        /// <summary>
        /// The import POA instructions
        /// </summary>
        [Description("PO,PO|*.*")]
        ImportPOAInstructions,
        /// <summary>
        /// The import SMS alert
        /// </summary>
        [Description("BSMS,BSMS|*.*")]
        ImportSMSAlert,
        /// <summary>
        /// The import slip book
        /// </summary>
        [Description("SLIP,SLIP|*.*")]
        ImportSlipBook,
        /// <summary>
        /// The import pin codes
        /// </summary>
        [Description("CD12,CD12|*.*")]
        ImportPinCodes,
        /// <summary>
        /// The import issuer details
        /// </summary>
        [Description("CD05,CD05|*.*")]
        ImportIssuerDetails,
        /// <summary>
        /// The import acct opening dps8
        /// </summary>
        [Description("DPS8,DPS8|*.*")]
        ImportAcctOpeningDPS8,
        /// <summary>
        /// The import acct opening dps9
        /// </summary>
        [Description("DPS9,DPS9|*.*")]
        ImportAcctOpeningDPS9,
        /// <summary>
        /// The import UCC segment details
        /// </summary>
        ImportUccSegmentDetails,
        /// <summary>
        /// The import melvono missing data
        /// </summary>
        ImportMelvonoMissingData,
        /// <summary>
        /// The import acct opening dpb9
        /// </summary>
        [Description("DPB9,DPB9|*.*")]
        ImportAcctOpeningDPB9,
        /// <summary>
        /// The import BSDA details dpk3
        /// </summary>
        [Description("DPK3,DPK3|*.*")]
        ImportBSDADetailsDPK3,
        /// <summary>
        /// The import easiest response
        /// </summary>
        [Description("DPR2,DPR2|*.*")]
        ImportEasiestResponse,
        /// <summary>
        /// The import POA link
        /// </summary>
        [Description("POAL,BLNG|*.*")]
        ImportPOALink,
        /// <summary>
        /// The import new POA link
        /// </summary>
        [Description("POAS,DPS8|*.*")]
        ImportNewPOALink,
        /// <summary>
        /// The import holding valuation DPJ9
        /// </summary>
        [Description("DPJ9,DPJ9|*.*")]
        ImportHoldingValuationDPJ9,
        /// <summary>
        /// The import dormant transactions DPF7
        /// </summary>
        [Description("DPF7,DPF7|*.*")]
        ImportDormantTransactionsDPF7,
        /// <summary>
        /// The import high value transactions DPG1
        /// </summary>
        [Description("DPG1,DPG1|*.*")]
        ImportHighValueTransactionsDPG1,
        /// <summary>
        /// The import bank statement
        /// </summary>
        ImportBankStatement,
        /// <summary>
        /// The import common response harmonized
        /// </summary>
        [Description("TXN_RESP,TXN_RESP|*.*")]
        ImportCommonResponseHarmonized,
        /// <summary>
        /// The import common response
        /// </summary>
        [Description("DPM6,DPM6|*.*")]
        ImportCommonResponse,
        /// <summary>
        /// The import NBFC pledge
        /// </summary>
        ImportNBFCPledge,
        /// <summary>
        /// The import NBFC pledge setup
        /// </summary>
        [Description("PLSU,PLSU|*.*")]
        ImportNBFCPledgeSetup,
        /// <summary>
        /// The import NBFC auto unpledge
        /// </summary>
        ImportNBFCAutoUnpledge,
        /// <summary>
        /// The import NBFC unpledge
        /// </summary>
        ImportNBFCUnpledge,
        /// <summary>
        /// The import NBFC confiscate
        /// </summary>
        ImportNBFCConfiscate,
        /// <summary>
        /// The import pledge UN pledge
        /// </summary>
        [Description("DP37,DP37|*.*")]
        ImportPledgeUnPledge,
        /// <summary>
        /// The import pledge UN pledge margin
        /// </summary>
        [Description("DP37,DP37|*.*")]
        ImportPledgeUnPledgeMargin,
        /// <summary>
        /// The import BSDA response i5
        /// </summary>
        [Description("DPI5,DPI5|*.*")]
        ImportBSDAResponseI5,
        /// <summary>
        /// The import bo close response i1
        /// </summary>
        [Description("DPI1,DPI1|*.*")]
        ImportBOCloseResponseI1,
        /// <summary>
        /// The import insta bo id
        /// </summary>
        [Description("DPT1,DPT1|*.*")]
        ImportInstaBOID,
        /// <summary>
        /// The import edis instructions
        /// </summary>
        [Description("EDIS,EDIS|*.*")]
        ImportEDISInstructions,
        /// <summary>
        /// The import cash bank excel
        /// </summary>
        ImportCashBankExcel,
        /// <summary>
        /// The import poor demat
        /// </summary>
        [Description("PEND,PendingDemats|*.*")]
        ImportPoorDemat,
        /// <summary>
        /// The import banned demat
        /// </summary>
        [Description("PDEM,CompanyNotTraceable|*.*")]
        ImportBannedDemat,
        /// <summary>
        /// The import NSD LISIN master
        /// </summary>
        [Description("NSIS,SEC_MAST_20|*.*")]
        ImportNSDLISINMaster,
        /// <summary>
        /// The import demat
        /// </summary>
        [Description("DEMA,DRFENTRY|*.*")]
        ImportDemat,
        /// <summary>
        /// The import BSDA details BLNG
        /// </summary>
        [Description("BLNG,BLNG|*.*")]
        ImportBSDADetailsBLNG,
        /// <summary>
        /// The import FIU transactions
        /// </summary>
        [Description("FIU,FIU|*.*")]
        ImportFIUTransactions,
        /// <summary>
        /// The import cas
        /// </summary>
        [Description("CAS,CAS|*.*")]
        ImportCAS,
        /// <summary>
        /// The import signoff
        /// </summary>
        [Description("SIGNOFF,SIGNOFF|*.*")]
        ImportSIGNOFF,
        /// <summary>
        /// The import DPD1
        /// </summary>
        [Description("DPD1,DPD1|*.*")]
        ImportDPD1,
        /// <summary>
        /// The import edis reg response
        /// </summary>
        ImportEDISRegResponse,
        /// <summary>
        /// The import margin pledge from LD
        /// </summary>
        ImportMarginPledgeFromLD,
        /// <summary>
        /// The import margin re pledge from LD
        /// </summary>
        ImportMarginRePledgeFromLD,
        /// <summary>
        /// The import margin un pledge from LD
        /// </summary>
        ImportMarginUnPledgeFromLD,
        /// <summary>
        /// The import margin confiscate from LD
        /// </summary>
        ImportMarginConfiscateFromLD,
        /// <summary>
        /// The compare bill
        /// </summary>
        CompareBill,
        /// <summary>
        /// The compare stamp duty
        /// </summary>
        CompareStampDuty,
        /// <summary>
        /// The import MTF pledge
        /// </summary>
        ImportMTFPledge,
        /// <summary>
        /// The import MTF un pledge
        /// </summary>
        ImportMTFUnPledge,
        /// <summary>
        /// The import MTF confiscate
        /// </summary>
        ImportMTFConfiscate,
        /// <summary>
        /// The import normal pledge
        /// </summary>
        ImportNormalPledge,
        /// <summary>
        /// The import normal un pledge
        /// </summary>
        ImportNormalUnPledge,
        /// <summary>
        /// The import normal confiscate
        /// </summary>
        ImportNormalConfiscate,
        /// <summary>
        /// The import einvoive response
        /// </summary>
        ImportEinvoiveResponse,

        /// <summary>
        /// The export bo
        /// </summary>
        ExportBo,
        /// <summary>
        /// The export bo harmonized
        /// </summary>
        ExportBoHarmonized,
        /// <summary>
        /// The export modify bo
        /// </summary>
        ExportModifyBo,
        /// <summary>
        /// The export bo closer
        /// </summary>
        ExportBoCloser,
        /// <summary>
        /// The export bo closer harmonized
        /// </summary>
        ExportBoCloserHarmonized,
        /// <summary>
        /// The export bo closer approved
        /// </summary>
        ExportBoCloserApproved,
        /// <summary>
        /// The export bo closer cancelled
        /// </summary>
        ExportBoCloserCancelled,
        /// <summary>
        /// The export master poa details
        /// </summary>
        ExportMasterPoaDetails,
        /// <summary>
        /// The export individual files
        /// </summary>
        ExportIndividualFiles,
        /// <summary>
        /// The export instructions bo closure
        /// </summary>
        ExportInstructionsBOClosure,
        /// <summary>
        /// The export modified account
        /// </summary>
        ExportModifiedAccount,
        /// <summary>
        /// The export bo modified account harmonized
        /// </summary>
        ExportBoModifiedAccountHarmonized,
        /// <summary>
        /// The export common file upload
        /// </summary>
        ExportCommonFileUpload,
        /// <summary>
        /// The i common file upload harmonized
        /// </summary>
        ICommonFileUploadHarmonized,
        /// <summary>
        /// The export multi BSDA
        /// </summary>
        ExportMultiBSDA,
        /// <summary>
        /// The export other front end
        /// </summary>
        ExportOtherFrontEnd,
        /// <summary>
        /// The export odin file new
        /// </summary>
        ExportODINFileNew,
        /// <summary>
        /// The export insta bo
        /// </summary>
        ExportInstaBo,
        /// <summary>
        /// The export e dis bo
        /// </summary>
        ExportEDisBO,
        /// <summary>
        /// The export first holder delete
        /// </summary>
        ExportFirstHolderDelete,
        /// <summary>
        /// The export miles transaction
        /// </summary>
        ExportMilesTransaction,
        /// <summary>
        /// The export miles holding
        /// </summary>
        ExportMilesHolding,
        /// <summary>
        /// The export BSDA PAN
        /// </summary>
        ExportBSDAPAN,
        /// <summary>
        /// The export nach
        /// </summary>
        ExportNach,
        /// <summary>
        /// The reconciliation transaction holding DP57
        /// </summary>
        RecoTranHoldingDP57,

        /// <summary>
        /// The ac closing one to one
        /// </summary>
        AcClosingOneToOne,
        /// <summary>
        /// The ac closing one to many
        /// </summary>
        AcClosingOneToMany,
        /// <summary>
        /// The ac closing verify
        /// </summary>
        AcClosingVerify,
        /// <summary>
        /// The ac closing unverify
        /// </summary>
        AcClosingUnverify,
        /// <summary>
        /// The acc closure approved
        /// </summary>
        AccClosureApproved,
        /// <summary>
        /// The acc closure cancel
        /// </summary>
        AccClosureCancel,

        /// <summary>
        /// The ld demat update
        /// </summary>
        LDDematUpdate,
        /// <summary>
        /// The ld demat delete
        /// </summary>
        LDDematDelete,
        /// <summary>
        /// The demat entry
        /// </summary>
        DematEntry,
        /// <summary>
        /// The remat entry
        /// </summary>
        RematEntry,
        /// <summary>
        /// The restat entry
        /// </summary>
        RestatEntry,
        /// <summary>
        /// The destat entry
        /// </summary>
        DestatEntry,
        /// <summary>
        /// The poaverify
        /// </summary>
        POAVerify,
        /// <summary>
        /// The poaun verify
        /// </summary>
        POAUnVerify,

        /// <summary>
        /// The global bill
        /// </summary>
        GlobalBill,
        /// <summary>
        /// The global bill GST
        /// </summary>
        GlobalBillGST,
        /// <summary>
        /// The statement of charges
        /// </summary>
        StatementOfCharges,
        /// <summary>
        /// The statement of charges GST
        /// </summary>
        StatementOfChargesGST,
        /// <summary>
        /// The combined bill
        /// </summary>
        CombinedBill,
        /// <summary>
        /// The combined bill GST
        /// </summary>
        CombinedBillGST,
        /// <summary>
        /// The global bill STAMPDUTY
        /// </summary>
        GlobalBillSTAMPDUTY,

        /// <summary>
        /// The internal rejection client
        /// </summary>
        InternalRejectionClient,
        /// <summary>
        /// The internal rejection client revoke
        /// </summary>
        InternalRejectionClientRevoke,
        /// <summary>
        /// The internal rejection slip
        /// </summary>
        InternalRejectionSlip,
        /// <summary>
        /// The internal rejection slip revoke
        /// </summary>
        InternalRejectionSlipRevoke,
        /// <summary>
        /// The RTA demat pending
        /// </summary>
        RTADematPending,
        /// <summary>
        /// The RTA destat pending
        /// </summary>
        RTADestatPending,
        /// <summary>
        /// The RTA demat rejection
        /// </summary>
        RTADematRejection,
        /// <summary>
        /// The RTA demat set up
        /// </summary>
        RTADematSetUp,
        /// <summary>
        /// The demat internal rejection
        /// </summary>
        DematInternalRejection,
        /// <summary>
        /// The pledge internal rejection
        /// </summary>
        PledgeInternalRejection,
        /// <summary>
        /// The RPT pledge client setup
        /// </summary>
        RptPledgeClientSetup,
        /// <summary>
        /// The demat internal revoke
        /// </summary>
        DematInternalRevoke,
        /// <summary>
        /// The pledge internal revoke
        /// </summary>
        PledgeInternalRevoke,
        /// <summary>
        /// The remat internal rejection
        /// </summary>
        RematInternalRejection,
        /// <summary>
        /// The remat internal revoke
        /// </summary>
        RematInternalRevoke,
        /// <summary>
        /// The destat internal rejection
        /// </summary>
        DestatInternalRejection,
        /// <summary>
        /// The destat internal revoke
        /// </summary>
        DestatInternalRevoke,
        /// <summary>
        /// The restat internal rejection
        /// </summary>
        RestatInternalRejection,
        /// <summary>
        /// The restat internal revoke
        /// </summary>
        RestatInternalRevoke,

        /// <summary>
        /// The demat client rejection letter
        /// </summary>
        DematClientRejectionLetter,
        /// <summary>
        /// The client demat setup letter
        /// </summary>
        ClientDematSetupLetter,
        /// <summary>
        /// The RPT unpledge client setup
        /// </summary>
        RptUnpledgeClientSetup,
        /// <summary>
        /// The account opening letter
        /// </summary>
        AccountOpeningLetter,
        /// <summary>
        /// The account opening letter for modify
        /// </summary>
        AccountOpeningLetterForModify,
        /// <summary>
        /// The welcome letter
        /// </summary>
        WelcomeLetter,
        /// <summary>
        /// The client remat setup letter
        /// </summary>
        ClientRematSetupLetter,
        /// <summary>
        /// The client remat rejection letter
        /// </summary>
        ClientRematRejectionLetter,
        /// <summary>
        /// The RPT client destat setup
        /// </summary>
        RptClientDestatSetup,
        /// <summary>
        /// The RPT client destat rejection
        /// </summary>
        RptClientDestatRejection,
        /// <summary>
        /// The RPT RTA destat setup
        /// </summary>
        RptRTADestatSetup,
        /// <summary>
        /// The RPT RTA destat rejection
        /// </summary>
        RptRTADestatRejection,
        /// <summary>
        /// The RPT client restat setup
        /// </summary>
        RptClientRestatSetup,
        /// <summary>
        /// The RPT client restat rejection
        /// </summary>
        RptClientRestatRejection,
        /// <summary>
        /// The RPT RTA restat setup
        /// </summary>
        RptRTARestatSetup,
        /// <summary>
        /// The RPT RTA restat rejection
        /// </summary>
        RptRTARestatRejection,
        /// <summary>
        /// The RTA remat setup letter
        /// </summary>
        RTARematSetupLetter,
        /// <summary>
        /// The RTA remat rejection letter
        /// </summary>
        RTARematRejectionLetter,
        /// <summary>
        /// The internal rejection client letter
        /// </summary>
        InternalRejectionClientLetter,
        /// <summary>
        /// The internal rejection demat letter
        /// </summary>
        InternalRejectionDematLetter,
        /// <summary>
        /// The internal rejection remat letter
        /// </summary>
        InternalRejectionRematLetter,
        /// <summary>
        /// The internal rejection destat letter
        /// </summary>
        InternalRejectionDestatLetter,
        /// <summary>
        /// The internal rejection restat letter
        /// </summary>
        InternalRejectionRestatLetter,
        /// <summary>
        /// The internal rejection DIS letter
        /// </summary>
        InternalRejectionDISLetter,
        /// <summary>
        /// The internal rejection pledge letter
        /// </summary>
        InternalRejectionPledgeLetter,
        /// <summary>
        /// The client modify letter
        /// </summary>
        ClientModifyLetter,
        /// <summary>
        /// The dormant letter
        /// </summary>
        DormantLetter,
        /// <summary>
        /// The client having debit financial letter
        /// </summary>
        ClientHavingDebitFinancialLetter,
        /// <summary>
        /// The common letter
        /// </summary>
        CommonLetter,
        /// <summary>
        /// The notice for closing letter
        /// </summary>
        NoticeForClosingLetter,
        /// <summary>
        /// The DIS cover letter
        /// </summary>
        DISCoverLetter,

        /// <summary>
        /// The debit financial trasfer to LD
        /// </summary>
        DebitFinancialTrasferToLD,
        /// <summary>
        /// The credit financial transfer to LD
        /// </summary>
        CreditFinancialTransferToLD,

        /// <summary>
        /// The send email
        /// </summary>
        SendEmail,
        /// <summary>
        /// The send email branch
        /// </summary>
        SendEmailBranch,
        /// <summary>
        /// The send SMS
        /// </summary>
        SendSMS,
        /// <summary>
        /// The send tran email
        /// </summary>
        SendTranEmail,
        /// <summary>
        /// The set digital flag
        /// </summary>
        SetDigitalFlag,
        /// <summary>
        /// The remove digital flag
        /// </summary>
        RemoveDigitalFlag,
        /// <summary>
        /// The set internet client flag
        /// </summary>
        SetInternetClientFlag,
        /// <summary>
        /// The remove internet client flag
        /// </summary>
        RemoveInternetClientFlag,
        /// <summary>
        /// The set finance transfer flag
        /// </summary>
        SetFinanceTransferFlag,
        /// <summary>
        /// The remove finance transfer flag
        /// </summary>
        RemoveFinanceTransferFlag,
        /// <summary>
        /// The set GST flag
        /// </summary>
        SetGSTFlag,
        /// <summary>
        /// The remove GST flag
        /// </summary>
        RemoveGSTFlag,

        /// <summary>
        /// The bulk jv delete
        /// </summary>
        BulkJVDelete,
        /// <summary>
        /// The cash bank delete
        /// </summary>
        CashBankDelete,
        /// <summary>
        /// The bulk jv import
        /// </summary>
        BulkJVImport,
        /// <summary>
        /// The cash bank import
        /// </summary>
        CashBankImport,

        //Resports
        /// <summary>
        /// The poa register master report
        /// </summary>
        PoaRegisterMasterReport,
        /// <summary>
        /// The nominee register master report
        /// </summary>
        NomineeRegisterMasterReport,
        /// <summary>
        /// The cl ucc register master report
        /// </summary>
        ClUccRegisterMasterReport,
        /// <summary>
        /// The RPT slip book pending summary
        /// </summary>
        RptSlipBookPendingSummary,
        /// <summary>
        /// The RPT cheque book issue to poa
        /// </summary>
        RptChqBookIssueToPoa,
        /// <summary>
        /// The RPT cheque book stop reg
        /// </summary>
        RptChqBookStopReg,
        /// <summary>
        /// The RPT poa cheque book stop reg
        /// </summary>
        RptPoaChqBookStopReg,
        /// <summary>
        /// The RPT dis book invertory control
        /// </summary>
        RptDISBookInvertoryControl,
        /// <summary>
        /// The RPT lot wise invent maintain
        /// </summary>
        RptLotWiseInventMaintain,
        /// <summary>
        /// The RPT slip book summary
        /// </summary>
        RptSlipBookSummary,
        /// <summary>
        /// The RPT dis invertory maintain
        /// </summary>
        RptDISInvertoryMaintain,
        /// <summary>
        /// The poa normal instruction list
        /// </summary>
        POANormalInstructionList,
        /// <summary>
        /// The successful instruction list
        /// </summary>
        SuccessfulInstructionList,
        /// <summary>
        /// The unsuccessful instruction list
        /// </summary>
        UnSuccessfulInstructionList,
        /// <summary>
        /// The RPT transaction status
        /// </summary>
        RptTransactionStatus,
        /// <summary>
        /// The RPT sub transaction status
        /// </summary>
        RptSubTransactionStatus,
        /// <summary>
        /// The branch wise holding summary
        /// </summary>
        BranchWiseHoldingSummary,
        /// <summary>
        /// The family wise holding summary
        /// </summary>
        familyWiseHoldingSummary,
        /// <summary>
        /// The isin wise holding summary
        /// </summary>
        IsinWiseHoldingSummary,
        /// <summary>
        /// The isin IPO holding summary
        /// </summary>
        IsinIPOHoldingSummary,
        /// <summary>
        /// The screen stamp duty register
        /// </summary>
        ScreenStampDutyRegister,
        /// <summary>
        /// The screen client bill fees CHG data
        /// </summary>
        screenClientBillFeesChgData,
        /// <summary>
        /// The PAN wise transaction holding
        /// </summary>
        PANWiseTransactionHolding,
        /// <summary>
        /// The exception transaction holding
        /// </summary>
        ExceptionTransactionHolding,
        /// <summary>
        /// The transaction holding having transactions
        /// </summary>
        TransactionHoldingHavingTransactions,
        /// <summary>
        /// The transaction holding having spc period
        /// </summary>
        TransactionHoldingHavingSpcPeriod,
        /// <summary>
        /// The transaction holding account closed
        /// </summary>
        TransactionHoldingAccountClosed,
        /// <summary>
        /// The transaction statement
        /// </summary>
        TransactionStatement,
        /// <summary>
        /// The IPOISIN transaction statement
        /// </summary>
        IPOISINTransactionStatement,
        /// <summary>
        /// The remissier break up report
        /// </summary>
        RemissierBreakUpReport,
        /// <summary>
        /// The remissier refund report
        /// </summary>
        RemissierRefundReport,
        /// <summary>
        /// The demat slip reconciliation detail
        /// </summary>
        DematSlipReconciliationDetail,
        /// <summary>
        /// The demat slip reconciliation summary
        /// </summary>
        DematSlipReconciliationSummary,
        /// <summary>
        /// The internal pledge report
        /// </summary>
        InternalPledgeReport,
        /// <summary>
        /// The external pledge report
        /// </summary>
        ExternalPledgeReport,
        /// <summary>
        /// The margin pledge report
        /// </summary>
        MarginPledgeReport,
        /// <summary>
        /// The branch wise bill summary
        /// </summary>
        BranchWiseBillSummary,
        /// <summary>
        /// The client wise bill summary
        /// </summary>
        ClientWiseBillSummary,
        /// <summary>
        /// The family wise bill summary
        /// </summary>
        FamilyWiseBillSummary,
        /// <summary>
        /// The fees code wise bill summary
        /// </summary>
        FeesCodeWiseBillSummary,
        /// <summary>
        /// The client status open close
        /// </summary>
        ClientStatusOpenClose,
        /// <summary>
        /// The client status open
        /// </summary>
        ClientStatusOpen,
        /// <summary>
        /// The client status close
        /// </summary>
        ClientStatusClose,
        /// <summary>
        /// The client billing frequency
        /// </summary>
        ClientBillingFrequency,
        /// <summary>
        /// The client fees code
        /// </summary>
        ClientFeesCode,
        /// <summary>
        /// The branch debitors creditors
        /// </summary>
        BranchDebitorsCreditors,
        /// <summary>
        /// The family debitors creditors
        /// </summary>
        FamilyDebitorsCreditors,
        /// <summary>
        /// The destat ageing analysis
        /// </summary>
        DestatAgeingAnalysis,
        /// <summary>
        /// The remat ageing analysis
        /// </summary>
        RematAgeingAnalysis,
        /// <summary>
        /// The restat ageing analysis
        /// </summary>
        RestatAgeingAnalysis,
        /// <summary>
        /// The trial balance report
        /// </summary>
        TrialBalanceReport,
        /// <summary>
        /// The trail balance group wise report
        /// </summary>
        TrailBalanceGroupWiseReport,
        /// <summary>
        /// The cash bank register
        /// </summary>
        CashBankRegister,
        /// <summary>
        /// The journal register
        /// </summary>
        JournalRegister,
        /// <summary>
        /// The client holding pattern
        /// </summary>
        ClientHoldingPattern,
        /// <summary>
        /// The isin holding pattern
        /// </summary>
        ISINHoldingPattern,
        /// <summary>
        /// The SMS status report
        /// </summary>
        SMSStatusReport,
        /// <summary>
        /// The email status report
        /// </summary>
        EmailStatusReport,
        /// <summary>
        /// The branch family email status report
        /// </summary>
        BranchFamilyEmailStatusReport,
        /// <summary>
        /// The email tran status report
        /// </summary>
        EmailTranStatusReport,
        /// <summary>
        /// The demat register
        /// </summary>
        DematRegister,
        /// <summary>
        /// The destat register
        /// </summary>
        DestatRegister,
        /// <summary>
        /// The remat register
        /// </summary>
        RematRegister,
        /// <summary>
        /// The restat register
        /// </summary>
        RestatRegister,
        /// <summary>
        /// The cash bank receipts vouchar
        /// </summary>
        CashBankReceiptsVouchar,
        /// <summary>
        /// The cash bank payments vouchar
        /// </summary>
        cashbankPaymentsVouchar,
        /// <summary>
        /// The journal voucher
        /// </summary>
        JournalVoucher,
        /// <summary>
        /// The client wise payment vouchar
        /// </summary>
        ClientWisePaymentVouchar,
        /// <summary>
        /// The client wise receipt vouchar
        /// </summary>
        ClientWiseReceiptVouchar,
        /// <summary>
        /// The pledge details report
        /// </summary>
        PledgeDetailsReport,
        /// <summary>
        /// The unpledge details report
        /// </summary>
        UnpledgeDetailsReport,
        /// <summary>
        /// The confiscate details report
        /// </summary>
        ConfiscateDetailsReport,
        /// <summary>
        /// The switch in switch out verify
        /// </summary>
        SwitchInSwitchOutVerify,
        /// <summary>
        /// The switch in switch out un verify
        /// </summary>
        SwitchInSwitchOutUnVerify,
        /// <summary>
        /// The bo setup new accoeunt
        /// </summary>
        BoSetupNewAccoeunt,
        /// <summary>
        /// The bo setup new insta bo account
        /// </summary>
        BoSetupNewInstaBoAccount,
        /// <summary>
        /// The masters insta bo verify
        /// </summary>
        MastersInstaBoVerify,
        /// <summary>
        /// The masters insta bo unverify
        /// </summary>
        MastersInstaBoUnverify,
        /// <summary>
        /// The masters delete first bo verify
        /// </summary>
        MastersDeleteFirstBoVerify,
        /// <summary>
        /// The masters delete first bo unverify
        /// </summary>
        MastersDeleteFirstBoUnverify,
        /// <summary>
        /// The import cdsl amc charges
        /// </summary>
        ImportCDSLAMCCharges,
        /// <summary>
        /// The import cdsl charges
        /// </summary>
        ImportCDSLCharges,
        /// <summary>
        /// The client modify report
        /// </summary>
        ClientModifyReport,
        /// <summary>
        /// The online modify report
        /// </summary>
        OnLineModifyReport,
        /// <summary>
        /// The fees client fees detail
        /// </summary>
        FeesClientFeesDetail,
        /// <summary>
        /// The client minor report
        /// </summary>
        ClientMinorReport,
        /// <summary>
        /// The nominee minor report
        /// </summary>
        NomineeMinorReport,
        /// <summary>
        /// The bo modify files using api
        /// </summary>
        BoModifyFilesUsingAPI,
        /// <summary>
        /// The get zentech export annexure1
        /// </summary>
        GetZentechExportAnnexure1,
        /// <summary>
        /// The get zentech export annexure2
        /// </summary>
        GetZentechExportAnnexure2,

        /// <summary>
        /// The failed instruction letter
        /// </summary>
        FailedInstructionLetter,
        /// <summary>
        /// The freeze un freeze client letter
        /// </summary>
        FreezeUnFreezeClientLetter,
        /// <summary>
        /// The client fees scheme letter
        /// </summary>
        ClientFeesSchemeLetter,
        /// <summary>
        /// The pledge setup
        /// </summary>
        PledgeSetup,
        /// <summary>
        /// The unpledge setup
        /// </summary>
        UnpledgeSetup,
        /// <summary>
        /// The confiscate setup
        /// </summary>
        ConfiscateSetup,
        /// <summary>
        /// The ext pledge setup
        /// </summary>
        ExtPledgeSetup,
        /// <summary>
        /// The ext unpledge setup
        /// </summary>
        ExtUnpledgeSetup,
        /// <summary>
        /// The ext confiscate setup
        /// </summary>
        ExtConfiscateSetup,
        /// <summary>
        /// The MTF pledge setup
        /// </summary>
        MTFPledgeSetup,
        /// <summary>
        /// The MTF unpledge setup
        /// </summary>
        MTFUnpledgeSetup,
        /// <summary>
        /// The MTF confiscate setup
        /// </summary>
        MTFConfiscateSetup,
        /// <summary>
        /// The margin pledge setup
        /// </summary>
        MarPledgeSetup,
        /// <summary>
        /// The margin unpledge setup
        /// </summary>
        MarUnpledgeSetup,
        /// <summary>
        /// The mar confiscate setup
        /// </summary>
        MarConfiscateSetup,
        /// <summary>
        /// The margin re pledge setup
        /// </summary>
        MarRePledgeSetup,
        /// <summary>
        /// The margin re unpledge setup
        /// </summary>
        MarReUnpledgeSetup,
        /// <summary>
        /// The margin re confiscate setup
        /// </summary>
        MarReConfiscateSetup,
        /// <summary>
        /// The ext margin pledge setup
        /// </summary>
        ExtMarPledgeSetup,
        /// <summary>
        /// The ext margin unpledge setup
        /// </summary>
        ExtMarUnpledgeSetup,
        /// <summary>
        /// The ext mar confiscate setup
        /// </summary>
        ExtMarConfiscateSetup,
        /// <summary>
        /// The ext margin re pledge setup
        /// </summary>
        ExtMarRePledgeSetup,
        /// <summary>
        /// The ext margin re unpledge setup
        /// </summary>
        ExtMarReUnpledgeSetup,
        /// <summary>
        /// The ext mar re confiscate setup
        /// </summary>
        ExtMarReConfiscateSetup,
        /// <summary>
        /// The demat client confirm letter
        /// </summary>
        DematClientConfirmLetter,
        /// <summary>
        /// The demat rej followup letter
        /// </summary>
        DematRejFollowupLetter,
        /// <summary>
        /// The destat client confirm letter
        /// </summary>
        DestatClientConfirmLetter,
        /// <summary>
        /// The remat client confirm letter
        /// </summary>
        RematClientConfirmLetter,
        /// <summary>
        /// The bo holder deleteion
        /// </summary>
        BOHolderDeleteion,

        /// <summary>
        /// The export alderia offmkt L t c g
        /// </summary>
        ExportAldeRiaOffMktLTCG,
        /// <summary>
        /// The export alderia rights L t c g
        /// </summary>
        ExportAldeRiaRightsLTCG,

        /// <summary>
        /// The import buyers details
        /// </summary>
        ImportBuyersDetails,
        /// <summary>
        /// The import dpu9
        /// </summary>
        ImportDPU9,
        /// <summary>
        /// The buyer details log
        /// </summary>
        BuyerDetailsLog,
        /// <summary>
        /// The dpu9 log
        /// </summary>
        DPU9Log,
        ACCOUNT_OPENING,
        ALLIMPORTFILE,
        AUTO_UNPLEDGE,
        AccountClosure,
        AgeingDetailRestat,
        AgeingDetailsDestat,
        AgeingDetailsRemat,
        AlertFrequency,
        AlertStatus,
        AlertTheme,
        Approveboclosure,
        BANKPAYMENT,
        BANKRECEIPT,
        BILLINGFILE,
        BOACCOUNTOPENING,
        BOAUTHORIZE,
        BOMASTER_BOMASTER_CLIENT,
        BOMASTER_BRANCH,
        BOMASTER_BSDACHG,
        BOMASTER_COURIER,
        BOMASTER_EXCLUDE_ISIN_BILL,
        BOMASTER_FAMILY,
        BOMASTER_FEE_CHARGES,
        BOMASTER_GENERAL_ACCOUNTS,
        BOMASTER_HOLIDAY,
        BOMASTER_INSTRUCTION_BRANCH,
        BOMASTER_INSTRUCTION_CLIENT,
        BOMASTER_INSTRUCTION_POA,
        BOMASTER_INWARD_CONTROL,
        BOMASTER_REMISSIERCHG,
        BOMASTER_SUBFAMILY,
        BOMASTER_VOUCHERSERIES,
        BOMOD,
        BOMODCAN,
        BOUNVERIFY,
        BOUNVERIFYNEW,
        BOVERIFY,
        BOVERIFYNEW,
        BO_ACCOUNT_OPENING,
        BO_MODIFICATION,
        BSDABILLINGFILE,
        BSDAFILE,
        BillGST,
        BillGSTComposite,
        BillGSTServiceTax,
        BillSummary,
        BillSummaryBranch,
        BillSummaryClient,
        BillSummaryFamily,
        BillSummaryFee,
        BookSlipInfo,
        BranchBookType,
        BranchClientholdingquery,
        BranchHolding,
        Branch_Instruction_Issue,
        CBPAYMENT,
        CBPaymentsVoucherPrint,
        CBPaymentsVoucherPrintClientSpecific,
        CBRECEIPT,
        CBReceiptsVoucherPrint,
        CBReceiptsVoucherPrintClientSpecific,
        CDASMISINGDATA,
        CDASholdingrecords,
        CDAStransactionrecords,
        CDSLChargesVariationClient,
        CDSLFREEZE,
        CDSLUnVerify,
        CDSLVerify,
        CDSPledgeMargin,
        CDSPledgeNormal,
        CLIENTMASTERFILEHARMONIZED,
        CLIENTVERIFY,
        CLOSEAPPROVAL,
        CLOSEVERIFICATION,
        CLOSINGRATERTAFILE,
        CMDPACCOUNTFILE,
        COMMONRESPONSEFILE,
        COMMON_HOLDING,
        CONSOLIDATEDCIRCULAR,
        CORPORATEACTIONRTAFILEHARMONIZED,
        CSF_SCREEN,
        CVERIFIEDPOA_CANCEL,
        CVERIFIEDPOA_UNVERIFY,
        ChequeBookIssueBranch,
        ChequeBookIssueClient,
        ChequeBookIssuePOA,
        ChequeBookIssuetoPoa,
        ChequeManagementPoaRegister,
        ChequeManagementRegister,
        ChequeSlipPendingInString,
        ChequeStopPoaRegister,
        ChequeStopRegister,
        ChequeSuspension,
        ClearingPosition,
        ClientBillTransactionWiseSummary,
        ClientBillingFrequencyReport,
        ClientBillingSummary,
        ClientBookType,
        ClientClose,
        ClientMaster,
        ClientMinor,
        ClientOpen,
        ClientRegister,
        ClientTransaction,
        Client_Instruction_Issue,
        ClosureDP,
        ConfiscateVerificationSP,
        DEMATEXECUTIONFILE,
        DEMATREJECT,
        DESKBANKDETAILS,
        DESTATREJECT,
        DPCDSLPOORDEMATACCFILE,
        DPCM,
        DPCMDPACCFILE,
        DPCMDPAREGFILE,
        DPCMNEWPOALINKFILE,
        DPD4,
        DPD6,
        DPD7,
        DPD9,
        DPDA,
        DPDN,
        DPDP,
        DPDR,
        DPDS,
        DPDT,
        DPE4,
        DPE7,
        DPEF,
        DPEM,
        DPEP,
        DPER,
        DPES,
        DPET,
        DPFM,
        DPFR,
        DPHA,
        DPHB,
        DPHC,
        DPHD,
        DPHE,
        DPHE11,
        DPHE13,
        DPHF,
        DPHJ,
        DPHJ11,
        DPHK,
        DPHL,
        DPHM,
        DPHP,
        DPHR,
        DPHS,
        DPHT,
        DPHV,
        DPI011,
        DPIDVerify,
        DPIN,
        DPJ9,
        DPJC,
        DPJP,
        DPLE,
        DPMA,
        DPMASTERDTLSRTAFILE,
        DPMASTERFILE,
        DPMASTERSIGN,
        DPMB,
        DPMC,
        DPMD,
        DPMF,
        DPMN,
        DPMR,
        DPP8,
        DPPD,
        DPPE,
        DPPI,
        DPPL,
        DPPM,
        DPPN,
        DPRE,
        DPRE11,
        DPRE12,
        DPRE13,
        DPSC,
        DPSD,
        DPSE,
        DPSM,
        DPSP,
        DPTRANSACTIONRTAFILE,
        Delivery_Instruction,
        DematDestatusRevokeGrid,
        DematDrfContractPrint,
        DematInternalReject,
        DematInternalRevokeGrid,
        DematPledgeInternalRevokeGrid,
        DematReconSummaryReport,
        DematRematInternalRevokeGrid,
        DematRestatusRevokeGrid,
        DematVerification,
        DematVerify = DematVerification,
        Dematdestat,
        DestatInternalReject,
        DestatVerification,
        DisBookRevoke,
        DisPOARevoke,
        DocumentType,
        DocumentTypeDesc,
        DormantMassTransaction,
        DpExternalPledge,
        DpInternalPledge,
        DpTransferPledge,
        EASIEST_TRANSACTION_AUTOMATIC,
        ECSF_SCREEN,
        EDISREPORT,
        EXCHANGEMASTERFILE,
        EXPIRYPOA,
        EarlyPayIn,
        ExceptionHoldReport,
        ExceptionalHold,
        FIUImportInstantAccOpenFileIDList,
        FIUImportMasterResponse,
        FIUImportTransactionRTA,
        FIUImportTransactionSettlement,
        FIUResponseTransactionRTA,
        FamilyClientholdingquery,
        FamilyHolding,
        FeesWiseBillSummary,
        FrmBillingFrequencyReport,
        GetClose,
        GetOpen,
        GlobalBill_GSTCGST,
        GlobalBill_GSTIGST,
        GlobalBill_GSTSGST,
        GlobalBill_GSTUGST,
        HOLDERDELETEMODIFYAPPROVAL,
        HOLDERDELETEMODIFYVERIFICATION,
        HOLDINGFIRST,
        HOLDINGHARMONISED,
        HOLDINGLAST,
        HoldingValuationDPJ9,
        IMPORTALLFILES,
        INT_REJ_CLIENT,
        INT_REJ_CLIENT_REVOKE,
        INT_REJ_SLIP,
        INT_REJ_SLIP_REVOKE,
        IPOholdingList,
        ISINHOLDINGDTLSRTAFILE,
        ISINHOLDINGDTLSRTAFILEHARMONIZED,
        ISINRATERTAFILEHARMONIZED,
        ISINSECTORFILEHARMONIZED,
        ISINholdingList,
        ISSUERMASTERFILE,
        ImportBillFile,
        ImportEDISinstructions,
        ImportMenuRights,
        InstaAccUnVerify,
        InstaAccVerify,
        InstaBOClientMaster,
        InstaBOIDsetup,
        InstaEDISResponse,
        InstructionVerifyCriteria_SettlementDetails,
        InstructionVerifyCriteria_SettlementDetailsForDormantRe,
        InstructionVerifyCriteria_SettlementDetailsForUnverify,
        Instruction_ReVerify_Outword,
        Instruction_UnVerification_Outword,
        InterDepository,
        InventoryMaintenance,
        Inventory_Maintenance,
        IpoClientHolding,
        IsinClientholdingquery,
        IssuerRevokeStoppedSlipClient,
        IssuerRevokeStoppedSlipPOA,
        JV,
        JVVoucherPrint,
        LISTINGPOA,
        LeafletsSBookSummary,
        LotWiseInventoryMaintenance,
        MARGINCONFISCATE,
        MARGINNONFOLIOPLEDGECREATION,
        MARGINPLEDGECREATION,
        MARGINUNPLEDGE,
        MEMBERMASTERRTAFILEHARMONIZED,
        MODIFICATIONUNVERIFICATION,
        MODIFICATIONVERIFICATION,
        MTFCONFISCATE,
        MTFConfiscate,
        MTFPLEDGECREATION,
        MTFPledge,
        MTFUNPLEDGE,
        MTFUnPledge,
        MarginConfiscate,
        MarginPledge,
        MarginRePledge,
        MarginUnPledge,
        Margin_ConfiscateFromLD,
        Margin_PledgeFromLD,
        Margin_RePledgeFromLD,
        Margin_SetupFromLD,
        Margin_UnPledgeFromLD,
        Masters,
        MastersFees,
        Mfindividualrevoke,
        ModifyDP,
        NBFCOLDFILE,
        NORMALCONFISCATE,
        NORMALPLEDGECREATION,
        NORMALUNPLEDGE,
        NormalConfiscate,
        NormalPledge,
        NormalUnPledge,
        OffMarket,
        Onmarket,
        OutstandGlobPrint,
        PENDINGDOCUMENTS_VERIFY,
        PENDINGPOA_VERIFY_CHECKER,
        PENDINGPOA_VERIFY_MAKER,
        PINCODEFILE,
        PLEDGEREJECT,
        POAACCOUNTOPENING,
        POANORMALREPORT,
        POAUNVERIFY,
        POAUnverification,
        POAUnverify,
        POAVERIFY,
        POAVerification,
        POA_Instruction_Issue,
        POORDEMATACC,
        POORDEMATBOWISE,
        POORDEMATISINWISE,
        PROCEEDINGCLIENT,
        Pending_Instructions_Verification,
        PledgeInternalReject,
        PledgeInternalrevoke,
        PoaBookType,
        QuickPref,
        REMATREJECT,
        RESTATREJECT,
        RMemoDematRejFollowLetter,
        RTADematRejLetter,
        RTADematSetupLetter,
        RTAPendingLetter,
        RematInternalReject,
        Rematerialisation_Verify,
        RematerializationVerify,
        Rematinternalrevoke,
        ReportChqIssuePOA,
        ReportChqPendingAllotment,
        ReportClientBillFeesChg,
        ReportDISInventoryMaintenance,
        ReportGlobal,
        ReportRemissierBreakUp,
        ReportSlipBookPending,
        ReportStampDutyReg,
        RestatInternalReject,
        RestatVerification,
        RestatVerify,
        Restatement_Verify,
        SAVEDITTransactionFile,
        SECOND_HOLDER,
        SECURITYCONFISCATION,
        SETTLEMENTABSORDPATRANSACTIONS,
        SETTLEMENTDTLSRTAFILE,
        SETTLEMENTMASTERFILE,
        SHORTCLIENTMASTERFILEHARMONIZED,
        SLIPBOOKFILE,
        SMSALERTFILE,
        Setup,
        SignatureReceviedCircular,
        SignatureReceviedCircular1,
        SlipBookSummary,
        SummaryReport,
        TEXT,
        THIRD_HOLDER,
        TransactionFile,
        TransactionHold,
        TransactionHoldExc,
        TransactionsDematEntry,
        TransactionsDestatEntry,
        TransactionsInternalRejectionProcessingDEMAT,
        TransactionsInternalRejectionProcessingDESTAT,
        TransactionsInternalRejectionProcessingPLEDGE,
        TransactionsInternalRejectionProcessingREMAT,
        TransactionsInternalRejectionProcessingRESTAT,
        TransactionsInternalRejectionRevokeDEMAT,
        TransactionsInternalRejectionRevokeDESTAT,
        TransactionsInternalRejectionRevokePLEDGE,
        TransactionsInternalRejectionRevokeREMAT,
        TransactionsInternalRejectionRevokeRESTAT,
        TransactionsInternalRejectionSetupClient,
        TransactionsInternalRejectionSetupClientRevoke,
        TransactionsInternalRejectionSetupSlip,
        TransactionsInternalRejectionSetupSlipRevoke,
        TransactionsRematEntry,
        TransactionsRestatEntry,
        Transcation,
        UCCAPPLICATION,
        UNPLEDGE,
        UnVerify,
        Verify,
        Weeklybsdautomation,
        Weeklybsdmodifyautomation,
        WindowID_DEMAT,
        WindowID_DEMAT_REJ,
        WindowID_DEMAT_REVOKE,
        WindowID_DESTAT,
        WindowID_DESTAT_REJ,
        WindowID_DESTAT_REVOKE,
        WindowID_EXTPLDGR_ACCEPT,
        WindowID_PLEDGE_ACCEPTREJECT,
        WindowID_PLEDGE_REJ,
        WindowID_PLEDGE_REVOKE,
        WindowID_REMAT,
        WindowID_REMAT_REJ,
        WindowID_REMAT_REVOKE,
        WindowID_RESTAT,
        WindowID_RESTAT_REJ,
        WindowID_RESTAT_REVOKE,
        WindowID_STOP_BO,
        WindowId_PLEDGESETUP,
        rdoBranch,
        rdoClient,
        rdoPOA,
        rptRTADematPend,
        rptRTADematrej,
        rptRTADematsetup,
        // Import kinds that the import data access (ImportDAL.2.cs) names as ImportType.
        ImportBoResponseBOHarmonized,
        ImportBuyersDetailsHarmonized,
        ImportClosingRatesDetailsHarmonized,
        ImportCorporateAction,
        ImportDPM6Harmonized,
        ImportDPZ6File,
        ImportDPZ6FileSID,
        ImportNSISFile,
        ImportPendingInstruction,
        ImportSettlementDetailsFile,
        ImportSettlementDetailsWithoutCalendar,
        ImportSettlementNFTFile,
        ImportSettlementVirtualFile
    }
}
