/*
 * The firm's company parameters that steer reports, billing, slips, instructions and the LD link, as
 * the menus load them after sign-in.
 */
namespace BelmeRa.Model.Admin
{
    public class CompanyParametersSC : ModelBase<CompanyParametersSC>
    {
        private int _NReportTop; public int NReportTop { get { return _NReportTop; } set { SetValue(ref _NReportTop, value, nameof(NReportTop)); } }
        private string _CLdConnectionString; public string CLdConnectionString { get { return _CLdConnectionString; } set { SetValue(ref _CLdConnectionString, value, nameof(CLdConnectionString)); } }
        private string _CPrePrinted; public string CPrePrinted { get { return _CPrePrinted; } set { SetValue(ref _CPrePrinted, value, nameof(CPrePrinted)); } }
        private string _CYearlyAmc; public string CYearlyAmc { get { return _CYearlyAmc; } set { SetValue(ref _CYearlyAmc, value, nameof(CYearlyAmc)); } }
        private string _CMergeCourierCharges; public string CMergeCourierCharges { get { return _CMergeCourierCharges; } set { SetValue(ref _CMergeCourierCharges, value, nameof(CMergeCourierCharges)); } }
        private string _CManagedIsinStWise; public string CManagedIsinStWise { get { return _CManagedIsinStWise; } set { SetValue(ref _CManagedIsinStWise, value, nameof(CManagedIsinStWise)); } }
        private string _CRoundOffBillAmount; public string CRoundOffBillAmount { get { return _CRoundOffBillAmount; } set { SetValue(ref _CRoundOffBillAmount, value, nameof(CRoundOffBillAmount)); } }
        private int _NRoundOffOption; public int NRoundOffOption { get { return _NRoundOffOption; } set { SetValue(ref _NRoundOffOption, value, nameof(NRoundOffOption)); } }
        private string _CBillOnClosingRate; public string CBillOnClosingRate { get { return _CBillOnClosingRate; } set { SetValue(ref _CBillOnClosingRate, value, nameof(CBillOnClosingRate)); } }
        private string _COnMktEPaySame; public string COnMktEPaySame { get { return _COnMktEPaySame; } set { SetValue(ref _COnMktEPaySame, value, nameof(COnMktEPaySame)); } }
        private string _CPrintZero; public string CPrintZero { get { return _CPrintZero; } set { SetValue(ref _CPrintZero, value, nameof(CPrintZero)); } }
        private int _NDormantDays; public int NDormantDays { get { return _NDormantDays; } set { SetValue(ref _NDormantDays, value, nameof(NDormantDays)); } }
        private int _NPaymentDueDays; public int NPaymentDueDays { get { return _NPaymentDueDays; } set { SetValue(ref _NPaymentDueDays, value, nameof(NPaymentDueDays)); } }
        private int _NAdvanceAmount; public int NAdvanceAmount { get { return _NAdvanceAmount; } set { SetValue(ref _NAdvanceAmount, value, nameof(NAdvanceAmount)); } }
        private string _CPrintBranchName; public string CPrintBranchName { get { return _CPrintBranchName; } set { SetValue(ref _CPrintBranchName, value, nameof(CPrintBranchName)); } }
        private string _CPrintFamilyName; public string CPrintFamilyName { get { return _CPrintFamilyName; } set { SetValue(ref _CPrintFamilyName, value, nameof(CPrintFamilyName)); } }
        private string _CShowLdLedgerBalance; public string CShowLdLedgerBalance { get { return _CShowLdLedgerBalance; } set { SetValue(ref _CShowLdLedgerBalance, value, nameof(CShowLdLedgerBalance)); } }
        private string _CInterDpExecTime; public string CInterDpExecTime { get { return _CInterDpExecTime; } set { SetValue(ref _CInterDpExecTime, value, nameof(CInterDpExecTime)); } }
        private string _CIncludeCdslChg; public string CIncludeCdslChg { get { return _CIncludeCdslChg; } set { SetValue(ref _CIncludeCdslChg, value, nameof(CIncludeCdslChg)); } }
        private string _CCheckPoaInImpInst; public string CCheckPoaInImpInst { get { return _CCheckPoaInImpInst; } set { SetValue(ref _CCheckPoaInImpInst, value, nameof(CCheckPoaInImpInst)); } }
        private int _NHighValue; public int NHighValue { get { return _NHighValue; } set { SetValue(ref _NHighValue, value, nameof(NHighValue)); } }
        private string _CCombineAllDpForRpt; public string CCombineAllDpForRpt { get { return _CCombineAllDpForRpt; } set { SetValue(ref _CCombineAllDpForRpt, value, nameof(CCombineAllDpForRpt)); } }
        private string _CCombineAllDpForAc; public string CCombineAllDpForAc { get { return _CCombineAllDpForAc; } set { SetValue(ref _CCombineAllDpForAc, value, nameof(CCombineAllDpForAc)); } }
        private string _CIncludeCdslInCharges; public string CIncludeCdslInCharges { get { return _CIncludeCdslInCharges; } set { SetValue(ref _CIncludeCdslInCharges, value, nameof(CIncludeCdslInCharges)); } }
        private string _CPrintPasswordInLetter; public string CPrintPasswordInLetter { get { return _CPrintPasswordInLetter; } set { SetValue(ref _CPrintPasswordInLetter, value, nameof(CPrintPasswordInLetter)); } }
        private string _CGenerateSlipBookAuto; public string CGenerateSlipBookAuto { get { return _CGenerateSlipBookAuto; } set { SetValue(ref _CGenerateSlipBookAuto, value, nameof(CGenerateSlipBookAuto)); } }
        private string _CGetMaxSlipBookOnLot; public string CGetMaxSlipBookOnLot { get { return _CGetMaxSlipBookOnLot; } set { SetValue(ref _CGetMaxSlipBookOnLot, value, nameof(CGetMaxSlipBookOnLot)); } }
        private string _CPromptPrintVoucherMsg; public string CPromptPrintVoucherMsg { get { return _CPromptPrintVoucherMsg; } set { SetValue(ref _CPromptPrintVoucherMsg, value, nameof(CPromptPrintVoucherMsg)); } }
        private string _COptForSettlementPocket; public string COptForSettlementPocket { get { return _COptForSettlementPocket; } set { SetValue(ref _COptForSettlementPocket, value, nameof(COptForSettlementPocket)); } }
        private string _CExcludeAmcMonth; public string CExcludeAmcMonth { get { return _CExcludeAmcMonth; } set { SetValue(ref _CExcludeAmcMonth, value, nameof(CExcludeAmcMonth)); } }
        private string _CIncludeSpan; public string CIncludeSpan { get { return _CIncludeSpan; } set { SetValue(ref _CIncludeSpan, value, nameof(CIncludeSpan)); } }
        private string _CEncryptInstFiles; public string CEncryptInstFiles { get { return _CEncryptInstFiles; } set { SetValue(ref _CEncryptInstFiles, value, nameof(CEncryptInstFiles)); } }
        private string _CLdFirmCode; public string CLdFirmCode { get { return _CLdFirmCode; } set { SetValue(ref _CLdFirmCode, value, nameof(CLdFirmCode)); } }
        private string _CDefaultFolder; public string CDefaultFolder { get { return _CDefaultFolder; } set { SetValue(ref _CDefaultFolder, value, nameof(CDefaultFolder)); } }
        private string _CDefaultBillFreq; public string CDefaultBillFreq { get { return _CDefaultBillFreq; } set { SetValue(ref _CDefaultBillFreq, value, nameof(CDefaultBillFreq)); } }
        private string _CDefaultState; public string CDefaultState { get { return _CDefaultState; } set { SetValue(ref _CDefaultState, value, nameof(CDefaultState)); } }
        private string _CDefaultCity; public string CDefaultCity { get { return _CDefaultCity; } set { SetValue(ref _CDefaultCity, value, nameof(CDefaultCity)); } }
        private string _CDigiCertificate; public string CDigiCertificate { get { return _CDigiCertificate; } set { SetValue(ref _CDigiCertificate, value, nameof(CDigiCertificate)); } }
        private string _CDpa5Updation; public string CDpa5Updation { get { return _CDpa5Updation; } set { SetValue(ref _CDpa5Updation, value, nameof(CDpa5Updation)); } }
        private string _CEnableUpFrontInstCharges; public string CEnableUpFrontInstCharges { get { return _CEnableUpFrontInstCharges; } set { SetValue(ref _CEnableUpFrontInstCharges, value, nameof(CEnableUpFrontInstCharges)); } }
        private string _CApplyLatePayInCharges; public string CApplyLatePayInCharges { get { return _CApplyLatePayInCharges; } set { SetValue(ref _CApplyLatePayInCharges, value, nameof(CApplyLatePayInCharges)); } }
        private string _CLatePayInTime; public string CLatePayInTime { get { return _CLatePayInTime; } set { SetValue(ref _CLatePayInTime, value, nameof(CLatePayInTime)); } }
        private string _CIgnoreDefaultLdFirm; public string CIgnoreDefaultLdFirm { get { return _CIgnoreDefaultLdFirm; } set { SetValue(ref _CIgnoreDefaultLdFirm, value, nameof(CIgnoreDefaultLdFirm)); } }
        private string _CLdJvIndividual; public string CLdJvIndividual { get { return _CLdJvIndividual; } set { SetValue(ref _CLdJvIndividual, value, nameof(CLdJvIndividual)); } }
        private string _CAplConfPledgeChrg; public string CAplConfPledgeChrg { get { return _CAplConfPledgeChrg; } set { SetValue(ref _CAplConfPledgeChrg, value, nameof(CAplConfPledgeChrg)); } }
        private string _CSetAiMandatory; public string CSetAiMandatory { get { return _CSetAiMandatory; } set { SetValue(ref _CSetAiMandatory, value, nameof(CSetAiMandatory)); } }
        private string _CRtaIsinAddress; public string CRtaIsinAddress { get { return _CRtaIsinAddress; } set { SetValue(ref _CRtaIsinAddress, value, nameof(CRtaIsinAddress)); } }
        private string _CRkConString; public string CRkConString { get { return _CRkConString; } set { SetValue(ref _CRkConString, value, nameof(CRkConString)); } }
        private string _CLynuxox; public string CLynuxox { get { return _CLynuxox; } set { SetValue(ref _CLynuxox, value, nameof(CLynuxox)); } }
        private string _CIgnoreRecPAddSetting; public string CIgnoreRecPAddSetting { get { return _CIgnoreRecPAddSetting; } set { SetValue(ref _CIgnoreRecPAddSetting, value, nameof(CIgnoreRecPAddSetting)); } }
        private string _CScanSignWithSetupAc; public string CScanSignWithSetupAc { get { return _CScanSignWithSetupAc; } set { SetValue(ref _CScanSignWithSetupAc, value, nameof(CScanSignWithSetupAc)); } }
        private string _CPrintPhyShareTranNo; public string CPrintPhyShareTranNo { get { return _CPrintPhyShareTranNo; } set { SetValue(ref _CPrintPhyShareTranNo, value, nameof(CPrintPhyShareTranNo)); } }
        private string _CMonthlyAmcForNewAc; public string CMonthlyAmcForNewAc { get { return _CMonthlyAmcForNewAc; } set { SetValue(ref _CMonthlyAmcForNewAc, value, nameof(CMonthlyAmcForNewAc)); } }
        private string _CShowPledgeeHolding; public string CShowPledgeeHolding { get { return _CShowPledgeeHolding; } set { SetValue(ref _CShowPledgeeHolding, value, nameof(CShowPledgeeHolding)); } }
        private string _CUsingCcmSoftware; public string CUsingCcmSoftware { get { return _CUsingCcmSoftware; } set { SetValue(ref _CUsingCcmSoftware, value, nameof(CUsingCcmSoftware)); } }
        private string _CCCMCDSLDataMerged; public string CCCMCDSLDataMerged { get { return _CCCMCDSLDataMerged; } set { SetValue(ref _CCCMCDSLDataMerged, value, nameof(CCCMCDSLDataMerged)); } }
        private int _NInstInwardControlOn; public int NInstInwardControlOn { get { return _NInstInwardControlOn; } set { SetValue(ref _NInstInwardControlOn, value, nameof(NInstInwardControlOn)); } }
        private string _CPrintRunDate; public string CPrintRunDate { get { return _CPrintRunDate; } set { SetValue(ref _CPrintRunDate, value, nameof(CPrintRunDate)); } }
        private string _CChargeInstLateFees; public string CChargeInstLateFees { get { return _CChargeInstLateFees; } set { SetValue(ref _CChargeInstLateFees, value, nameof(CChargeInstLateFees)); } }
        private string _CChgPldgClosureToPledgee; public string CChgPldgClosureToPledgee { get { return _CChgPldgClosureToPledgee; } set { SetValue(ref _CChgPldgClosureToPledgee, value, nameof(CChgPldgClosureToPledgee)); } }
        private string _CEnableBSDABilling; public string CEnableBSDABilling { get { return _CEnableBSDABilling; } set { SetValue(ref _CEnableBSDABilling, value, nameof(CEnableBSDABilling)); } }
        private string _CExcludeClosedAc; public string CExcludeClosedAc { get { return _CExcludeClosedAc; } set { SetValue(ref _CExcludeClosedAc, value, nameof(CExcludeClosedAc)); } }
        private string _CMultipleRemiSharing; public string CMultipleRemiSharing { get { return _CMultipleRemiSharing; } set { SetValue(ref _CMultipleRemiSharing, value, nameof(CMultipleRemiSharing)); } }
        private string _CCHECKDEFAULTDPINLD; public string CCHECKDEFAULTDPINLD { get { return _CCHECKDEFAULTDPINLD; } set { SetValue(ref _CCHECKDEFAULTDPINLD, value, nameof(CCHECKDEFAULTDPINLD)); } }
        private string _CCLIENTEXCHACTIVEINLD; public string CCLIENTEXCHACTIVEINLD { get { return _CCLIENTEXCHACTIVEINLD; } set { SetValue(ref _CCLIENTEXCHACTIVEINLD, value, nameof(CCLIENTEXCHACTIVEINLD)); } }
        private int _NHTMLPASSWORD; public int NHTMLPASSWORD { get { return _NHTMLPASSWORD; } set { SetValue(ref _NHTMLPASSWORD, value, nameof(NHTMLPASSWORD)); } }
        private string _CMultipleDp; public string CMultipleDp { get { return _CMultipleDp; } set { SetValue(ref _CMultipleDp, value, nameof(CMultipleDp)); } }
        private string _CPRINTOLDDOSFORMAT; public string CPRINTOLDDOSFORMAT { get { return _CPRINTOLDDOSFORMAT; } set { SetValue(ref _CPRINTOLDDOSFORMAT, value, nameof(CPRINTOLDDOSFORMAT)); } }
        private string _CBILLPOSTDATE; public string CBILLPOSTDATE { get { return _CBILLPOSTDATE; } set { SetValue(ref _CBILLPOSTDATE, value, nameof(CBILLPOSTDATE)); } }
        private string _CAPPLYBSDAAMCRATE; public string CAPPLYBSDAAMCRATE { get { return _CAPPLYBSDAAMCRATE; } set { SetValue(ref _CAPPLYBSDAAMCRATE, value, nameof(CAPPLYBSDAAMCRATE)); } }
        private string _CAPPCHGFORMULTIPLEFEESCODE; public string CAPPCHGFORMULTIPLEFEESCODE { get { return _CAPPCHGFORMULTIPLEFEESCODE; } set { SetValue(ref _CAPPCHGFORMULTIPLEFEESCODE, value, nameof(CAPPCHGFORMULTIPLEFEESCODE)); } }
    }
}
