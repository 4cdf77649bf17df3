/*
 * Filters and print choices of the global bill: sort order, holding and finance dates, digital and bounced-mail choices, amount filter, form name and the sections to print.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class GlobalBillSC : ReportBaseSC
    {
        private string _cSortOrder; public string cSortOrder { get { return _cSortOrder; } set { SetValue(ref _cSortOrder, value, nameof(cSortOrder)); } }
        private DateTime _dFromHoldingdate; public DateTime dFromHoldingdate { get { return _dFromHoldingdate; } set { SetValue(ref _dFromHoldingdate, value, nameof(dFromHoldingdate)); } }
        private DateTime _dToHoldingdate; public DateTime dToHoldingdate { get { return _dToHoldingdate; } set { SetValue(ref _dToHoldingdate, value, nameof(dToHoldingdate)); } }
        private bool _IsGst; public bool IsGst { get { return _IsGst; } set { SetValue(ref _IsGst, value, nameof(IsGst)); } }
        private bool _IncludeDigital; public bool IncludeDigital { get { return _IncludeDigital; } set { SetValue(ref _IncludeDigital, value, nameof(IncludeDigital)); } }
        private bool _IsBounceDigiMail; public bool IsBounceDigiMail { get { return _IsBounceDigiMail; } set { SetValue(ref _IsBounceDigiMail, value, nameof(IsBounceDigiMail)); } }
        private DateTime? _dDigitalBounceMailFromDate; public DateTime? dDigitalBounceMailFromDate { get { return _dDigitalBounceMailFromDate; } set { SetValue(ref _dDigitalBounceMailFromDate, value, nameof(dDigitalBounceMailFromDate)); } }
        private bool _IsFilterAmt; public bool IsFilterAmt { get { return _IsFilterAmt; } set { SetValue(ref _IsFilterAmt, value, nameof(IsFilterAmt)); } }
        private string _Formnm; public string Formnm { get { return _Formnm; } set { SetValue(ref _Formnm, value, nameof(Formnm)); } }
        private bool _PrintAllAC; public bool PrintAllAC { get { return _PrintAllAC; } set { SetValue(ref _PrintAllAC, value, nameof(PrintAllAC)); } }
        private bool _IsPermAddr; public bool IsPermAddr { get { return _IsPermAddr; } set { SetValue(ref _IsPermAddr, value, nameof(IsPermAddr)); } }
        private DateTime? _dDigitalBounceMailToDate; public DateTime? dDigitalBounceMailToDate { get { return _dDigitalBounceMailToDate; } set { SetValue(ref _dDigitalBounceMailToDate, value, nameof(dDigitalBounceMailToDate)); } }
        private double? _NFilterAmt; public double? NFilterAmt { get { return _NFilterAmt; } set { SetValue(ref _NFilterAmt, value, nameof(NFilterAmt)); } }
        private bool _IsExcludeAmc; public bool IsExcludeAmc { get { return _IsExcludeAmc; } set { SetValue(ref _IsExcludeAmc, value, nameof(IsExcludeAmc)); } }
        private bool _EasiestHolding; public bool EasiestHolding { get { return _EasiestHolding; } set { SetValue(ref _EasiestHolding, value, nameof(EasiestHolding)); } }
        private bool _AllTranst; public bool AllTranst { get { return _AllTranst; } set { SetValue(ref _AllTranst, value, nameof(AllTranst)); } }
        private bool _PrintZeroBill; public bool PrintZeroBill { get { return _PrintZeroBill; } set { SetValue(ref _PrintZeroBill, value, nameof(PrintZeroBill)); } }
        private bool _HoldingWithoutValue; public bool HoldingWithoutValue { get { return _HoldingWithoutValue; } set { SetValue(ref _HoldingWithoutValue, value, nameof(HoldingWithoutValue)); } }
        private bool _p_bShowPledgeeHolding; public bool p_bShowPledgeeHolding { get { return _p_bShowPledgeeHolding; } set { SetValue(ref _p_bShowPledgeeHolding, value, nameof(p_bShowPledgeeHolding)); } }
        private bool _IsABML; public bool IsABML { get { return _IsABML; } set { SetValue(ref _IsABML, value, nameof(IsABML)); } }
        private bool _OnlyTrastCharged; public bool OnlyTrastCharged { get { return _OnlyTrastCharged; } set { SetValue(ref _OnlyTrastCharged, value, nameof(OnlyTrastCharged)); } }
        private bool _HoldingWithValue; public bool HoldingWithValue { get { return _HoldingWithValue; } set { SetValue(ref _HoldingWithValue, value, nameof(HoldingWithValue)); } }
        private bool _AccountInfo; public bool AccountInfo { get { return _AccountInfo; } set { SetValue(ref _AccountInfo, value, nameof(AccountInfo)); } }
        private bool _IsDebitBal; public bool IsDebitBal { get { return _IsDebitBal; } set { SetValue(ref _IsDebitBal, value, nameof(IsDebitBal)); } }
        private bool _IsFinanceStatement; public bool IsFinanceStatement { get { return _IsFinanceStatement; } set { SetValue(ref _IsFinanceStatement, value, nameof(IsFinanceStatement)); } }
        private bool _IsBillSummary; public bool IsBillSummary { get { return _IsBillSummary; } set { SetValue(ref _IsBillSummary, value, nameof(IsBillSummary)); } }
        private bool _IsFinanceTranStatement; public bool IsFinanceTranStatement { get { return _IsFinanceTranStatement; } set { SetValue(ref _IsFinanceTranStatement, value, nameof(IsFinanceTranStatement)); } }
        private DateTime _dFromFinDate; public DateTime dFromFinDate { get { return _dFromFinDate; } set { SetValue(ref _dFromFinDate, value, nameof(dFromFinDate)); } }
        private bool _IsStampduty; public bool IsStampduty { get { return _IsStampduty; } set { SetValue(ref _IsStampduty, value, nameof(IsStampduty)); } }
        private bool _IsMobileClientLevel; public bool IsMobileClientLevel { get { return _IsMobileClientLevel; } set { SetValue(ref _IsMobileClientLevel, value, nameof(IsMobileClientLevel)); } }
        private string _cfilepath; public string cfilepath { get { return _cfilepath; } set { SetValue(ref _cfilepath, value, nameof(cfilepath)); } }
    }
}
