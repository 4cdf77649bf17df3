/*
 * Filter and print options of the global bill: on top of the report base (firm, dates, client,
 * branch, family and group ranges, output type), the sort order, the sections printed
 * (transactions, holdings with or without value, financial statement, bill summary, accounting
 * information, acknowledgement, client list), which clients are taken (zero bills, debit balances,
 * amount filter, digital and bounced digital mails, excluded AMC), the holding and financial date
 * ranges, the payment due date, the footnote, the format and the screen it comes from.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Gathers the global bill's filter and print options on top of ReportBaseSC. Every property is
    /// a private field whose setter calls the inherited SetValue with the field by reference, the
    /// value and the nameof name. The class has no validation and no link between options. Paired
    /// flags such as AllTranst and OnlyTrastCharged, or HoldingWithValue and HoldingWithoutValue,
    /// can both be true at once, so whoever reads the object decides what a combination means.
    /// Unset members keep their defaults: false, 0, null, or DateTime.MinValue for the non-nullable
    /// dates.
    /// </summary>
    public class GlobalBillSC : ReportBaseSC
    {
        /// <summary>
        /// An unset WindowType holds the enum's default, which is its zero value.
        /// </summary>
        private WindowType _CurrWindowType; public WindowType CurrWindowType { get { return _CurrWindowType; } set { SetValue(ref _CurrWindowType, value, nameof(CurrWindowType)); } }
        private string _Formnm; public string Formnm { get { return _Formnm; } set { SetValue(ref _Formnm, value, nameof(Formnm)); } }
        /// <summary>
        /// The sort order is free text, and no allowed values are checked here.
        /// </summary>
        private string _cSortOrder; public string cSortOrder { get { return _cSortOrder; } set { SetValue(ref _cSortOrder, value, nameof(cSortOrder)); } }
        private string _cfilepath; public string cfilepath { get { return _cfilepath; } set { SetValue(ref _cfilepath, value, nameof(cfilepath)); } }
        /// <summary>
        /// Count is a plain int that is set from outside. Nothing here counts any collection to
        /// produce it.
        /// </summary>
        private int _Count; public int Count { get { return _Count; } set { SetValue(ref _Count, value, nameof(Count)); } }
        private string _CFinancialFootNote; public string CFinancialFootNote { get { return _CFinancialFootNote; } set { SetValue(ref _CFinancialFootNote, value, nameof(CFinancialFootNote)); } }
        /// <summary>
        /// The market date is a string, while the other dates in this class are DateTime, so
        /// nothing parses or range-checks it.
        /// </summary>
        private string _p_cMarketDate; public string p_cMarketDate { get { return _p_cMarketDate; } set { SetValue(ref _p_cMarketDate, value, nameof(p_cMarketDate)); } }
        /// <summary>
        /// The payment due date and the financial and holding dates are non-nullable. Unset, they
        /// read DateTime.MinValue, and nothing checks that dFromHoldingdate precedes
        /// dToHoldingdate.
        /// </summary>
        private DateTime _PaymentDueDate; public DateTime PaymentDueDate { get { return _PaymentDueDate; } set { SetValue(ref _PaymentDueDate, value, nameof(PaymentDueDate)); } }
        private DateTime _dFromFinDate; public DateTime dFromFinDate { get { return _dFromFinDate; } set { SetValue(ref _dFromFinDate, value, nameof(dFromFinDate)); } }
        private DateTime _dFromHoldingdate; public DateTime dFromHoldingdate { get { return _dFromHoldingdate; } set { SetValue(ref _dFromHoldingdate, value, nameof(dFromHoldingdate)); } }
        private DateTime _dToHoldingdate; public DateTime dToHoldingdate { get { return _dToHoldingdate; } set { SetValue(ref _dToHoldingdate, value, nameof(dToHoldingdate)); } }
        /// <summary>
        /// The bounced-mail dates are nullable and are set apart from IsBounceDigiMail. The flag
        /// can be true while both dates are null, or the reverse.
        /// </summary>
        private DateTime? _dDigitalBounceMailFromDate; public DateTime? dDigitalBounceMailFromDate { get { return _dDigitalBounceMailFromDate; } set { SetValue(ref _dDigitalBounceMailFromDate, value, nameof(dDigitalBounceMailFromDate)); } }
        private DateTime? _dDigitalBounceMailToDate; public DateTime? dDigitalBounceMailToDate { get { return _dDigitalBounceMailToDate; } set { SetValue(ref _dDigitalBounceMailToDate, value, nameof(dDigitalBounceMailToDate)); } }
        /// <summary>
        /// AllTranst and OnlyTrastCharged are separate bools. Setting one does not clear the other.
        /// </summary>
        private bool _AllTranst; public bool AllTranst { get { return _AllTranst; } set { SetValue(ref _AllTranst, value, nameof(AllTranst)); } }
        private bool _OnlyTrastCharged; public bool OnlyTrastCharged { get { return _OnlyTrastCharged; } set { SetValue(ref _OnlyTrastCharged, value, nameof(OnlyTrastCharged)); } }
        /// <summary>
        /// HoldingWithValue, HoldingWithoutValue and EasiestHolding are independent flags, with no
        /// exclusivity enforced here.
        /// </summary>
        private bool _HoldingWithValue; public bool HoldingWithValue { get { return _HoldingWithValue; } set { SetValue(ref _HoldingWithValue, value, nameof(HoldingWithValue)); } }
        private bool _HoldingWithoutValue; public bool HoldingWithoutValue { get { return _HoldingWithoutValue; } set { SetValue(ref _HoldingWithoutValue, value, nameof(HoldingWithoutValue)); } }
        private bool _EasiestHolding; public bool EasiestHolding { get { return _EasiestHolding; } set { SetValue(ref _EasiestHolding, value, nameof(EasiestHolding)); } }
        private bool _p_bShowPledgeeHolding; public bool p_bShowPledgeeHolding { get { return _p_bShowPledgeeHolding; } set { SetValue(ref _p_bShowPledgeeHolding, value, nameof(p_bShowPledgeeHolding)); } }
        /// <summary>
        /// Each section flag from here to IsClientList defaults to false, so an option object left
        /// untouched selects none of these sections.
        /// </summary>
        private bool _IsFinanceStatement; public bool IsFinanceStatement { get { return _IsFinanceStatement; } set { SetValue(ref _IsFinanceStatement, value, nameof(IsFinanceStatement)); } }
        private bool _IsFinanceTranStatement; public bool IsFinanceTranStatement { get { return _IsFinanceTranStatement; } set { SetValue(ref _IsFinanceTranStatement, value, nameof(IsFinanceTranStatement)); } }
        private bool _IsBillSummary; public bool IsBillSummary { get { return _IsBillSummary; } set { SetValue(ref _IsBillSummary, value, nameof(IsBillSummary)); } }
        private bool _AccountInfo; public bool AccountInfo { get { return _AccountInfo; } set { SetValue(ref _AccountInfo, value, nameof(AccountInfo)); } }
        private bool _AccountAck; public bool AccountAck { get { return _AccountAck; } set { SetValue(ref _AccountAck, value, nameof(AccountAck)); } }
        private bool _IsClientList; public bool IsClientList { get { return _IsClientList; } set { SetValue(ref _IsClientList, value, nameof(IsClientList)); } }
        /// <summary>
        /// OmitClientAddress and IsPermAddr are separate flags. Both may be true, and this class
        /// gives no rule on which wins.
        /// </summary>
        private bool _OmitClientAddress; public bool OmitClientAddress { get { return _OmitClientAddress; } set { SetValue(ref _OmitClientAddress, value, nameof(OmitClientAddress)); } }
        private bool _IsPermAddr; public bool IsPermAddr { get { return _IsPermAddr; } set { SetValue(ref _IsPermAddr, value, nameof(IsPermAddr)); } }
        private bool _PrintAllAC; public bool PrintAllAC { get { return _PrintAllAC; } set { SetValue(ref _PrintAllAC, value, nameof(PrintAllAC)); } }
        /// <summary>
        /// PrintZeroBill, IsDebitBal and IsFilterAmt are independent, so any mix of them can be
        /// set.
        /// </summary>
        private bool _PrintZeroBill; public bool PrintZeroBill { get { return _PrintZeroBill; } set { SetValue(ref _PrintZeroBill, value, nameof(PrintZeroBill)); } }
        private bool _IsDebitBal; public bool IsDebitBal { get { return _IsDebitBal; } set { SetValue(ref _IsDebitBal, value, nameof(IsDebitBal)); } }
        private bool _IsFilterAmt; public bool IsFilterAmt { get { return _IsFilterAmt; } set { SetValue(ref _IsFilterAmt, value, nameof(IsFilterAmt)); } }
        /// <summary>
        /// The filter amount is nullable and separate from IsFilterAmt, so it can be null while the
        /// flag is true. Because it is a double, a value such as 0.1 is not held exactly.
        /// </summary>
        private double? _NFilterAmt; public double? NFilterAmt { get { return _NFilterAmt; } set { SetValue(ref _NFilterAmt, value, nameof(NFilterAmt)); } }
        /// <summary>
        /// IncludeDigital and IsBounceDigiMail are set independently. Neither implies or clears the
        /// other.
        /// </summary>
        private bool _IncludeDigital; public bool IncludeDigital { get { return _IncludeDigital; } set { SetValue(ref _IncludeDigital, value, nameof(IncludeDigital)); } }
        private bool _IsBounceDigiMail; public bool IsBounceDigiMail { get { return _IsBounceDigiMail; } set { SetValue(ref _IsBounceDigiMail, value, nameof(IsBounceDigiMail)); } }
        private bool _IsExcludeAmc; public bool IsExcludeAmc { get { return _IsExcludeAmc; } set { SetValue(ref _IsExcludeAmc, value, nameof(IsExcludeAmc)); } }
        private bool _IsMobileClientLevel; public bool IsMobileClientLevel { get { return _IsMobileClientLevel; } set { SetValue(ref _IsMobileClientLevel, value, nameof(IsMobileClientLevel)); } }
        private bool _IsDisplayBillNo; public bool IsDisplayBillNo { get { return _IsDisplayBillNo; } set { SetValue(ref _IsDisplayBillNo, value, nameof(IsDisplayBillNo)); } }
        /// <summary>
        /// These trailing flags each default to false and affect nothing inside this class.
        /// </summary>
        private bool _IsGst; public bool IsGst { get { return _IsGst; } set { SetValue(ref _IsGst, value, nameof(IsGst)); } }
        private bool _IsStampduty; public bool IsStampduty { get { return _IsStampduty; } set { SetValue(ref _IsStampduty, value, nameof(IsStampduty)); } }
        private bool _IsABML; public bool IsABML { get { return _IsABML; } set { SetValue(ref _IsABML, value, nameof(IsABML)); } }
        private bool _IsPRIDERA; public bool IsPRIDERA { get { return _IsPRIDERA; } set { SetValue(ref _IsPRIDERA, value, nameof(IsPRIDERA)); } }
    }
}
