/*
 * Filters of the transaction, holding and exceptional holding reports: transaction, holding, ledger, opening and closing dates, PAN, status and the client, easi, digital and pledgee choices.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Extends ReportBaseSC with further filter values; as in the row types, each setter hands its
    /// field to SetValue with its nameof name, and the class holds no checks of its own.
    /// </summary>
    public class TransactionHoldExcHoldParamSC : ReportBaseSC
    {
        /// <summary>
        /// Both transaction dates are non-nullable and start at DateTime.MinValue; nothing here
        /// keeps DTRANSFROMDATE at or before DTRANSTODATE, so a reversed range is accepted as set.
        /// </summary>
        private DateTime _DTRANSFROMDATE; public DateTime DTRANSFROMDATE { get { return _DTRANSFROMDATE; } set { SetValue(ref _DTRANSFROMDATE, value, nameof(DTRANSFROMDATE)); } }
        private DateTime _DTRANSTODATE; public DateTime DTRANSTODATE { get { return _DTRANSTODATE; } set { SetValue(ref _DTRANSTODATE, value, nameof(DTRANSTODATE)); } }
        private DateTime _dHoldDate; public DateTime dHoldDate { get { return _dHoldDate; } set { SetValue(ref _dHoldDate, value, nameof(dHoldDate)); } }
        /// <summary>
        /// IsLedger and dLedgerDate are independent: the date keeps its value, or
        /// DateTime.MinValue, whether or not the flag is on.
        /// </summary>
        private bool _IsLedger; public bool IsLedger { get { return _IsLedger; } set { SetValue(ref _IsLedger, value, nameof(IsLedger)); } }
        private DateTime _dLedgerDate; public DateTime dLedgerDate { get { return _dLedgerDate; } set { SetValue(ref _dLedgerDate, value, nameof(dLedgerDate)); } }
        private bool _IsClientList; public bool IsClientList { get { return _IsClientList; } set { SetValue(ref _IsClientList, value, nameof(IsClientList)); } }
        /// <summary>
        /// The easi and easy choices here and below are three separate bools, all false by default,
        /// and the class lets any mix of them be true at once, so which one takes effect is left to
        /// the code that reads them.
        /// </summary>
        private bool _IsIncludeEasiestClient; public bool IsIncludeEasiestClient { get { return _IsIncludeEasiestClient; } set { SetValue(ref _IsIncludeEasiestClient, value, nameof(IsIncludeEasiestClient)); } }
        private bool _Ispermenentaddr; public bool Ispermenentaddr { get { return _Ispermenentaddr; } set { SetValue(ref _Ispermenentaddr, value, nameof(Ispermenentaddr)); } }
        private bool _IsNoHolding; public bool IsNoHolding { get { return _IsNoHolding; } set { SetValue(ref _IsNoHolding, value, nameof(IsNoHolding)); } }
        private bool _IsNoHoldTran; public bool IsNoHoldTran { get { return _IsNoHoldTran; } set { SetValue(ref _IsNoHoldTran, value, nameof(IsNoHoldTran)); } }
        /// <summary>
        /// IsExcludeDigital and IsDigital can likewise both be true, since they are not tied to
        /// each other.
        /// </summary>
        private bool _IsExcludeDigital; public bool IsExcludeDigital { get { return _IsExcludeDigital; } set { SetValue(ref _IsExcludeDigital, value, nameof(IsExcludeDigital)); } }
        private bool _IsDigital; public bool IsDigital { get { return _IsDigital; } set { SetValue(ref _IsDigital, value, nameof(IsDigital)); } }
        /// <summary>
        /// The closing-date pair, like the opening-date pair further down, keeps no order between
        /// its two ends and reads DateTime.MinValue when unset.
        /// </summary>
        private DateTime _dAcCloseFromDate; public DateTime dAcCloseFromDate { get { return _dAcCloseFromDate; } set { SetValue(ref _dAcCloseFromDate, value, nameof(dAcCloseFromDate)); } }
        private DateTime _dAcCloseToDate; public DateTime dAcCloseToDate { get { return _dAcCloseToDate; } set { SetValue(ref _dAcCloseToDate, value, nameof(dAcCloseToDate)); } }
        /// <summary>
        /// CPANNUMBER is plain text with no format check, and IsPanHold is a separate flag that is
        /// set on its own.
        /// </summary>
        private string _CPANNUMBER; public string CPANNUMBER { get { return _CPANNUMBER; } set { SetValue(ref _CPANNUMBER, value, nameof(CPANNUMBER)); } }
        private bool _IsPanHold; public bool IsPanHold { get { return _IsPanHold; } set { SetValue(ref _IsPanHold, value, nameof(IsPanHold)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        /// <summary>
        /// cOption and cFormName are free strings, null until set, with no fixed set of values held
        /// here.
        /// </summary>
        private string _cOption; public string cOption { get { return _cOption; } set { SetValue(ref _cOption, value, nameof(cOption)); } }
        private bool _IsShowPledgee; public bool IsShowPledgee { get { return _IsShowPledgee; } set { SetValue(ref _IsShowPledgee, value, nameof(IsShowPledgee)); } }
        private bool _IsEasyClient; public bool IsEasyClient { get { return _IsEasyClient; } set { SetValue(ref _IsEasyClient, value, nameof(IsEasyClient)); } }
        private bool _IsExcludeEasyClient; public bool IsExcludeEasyClient { get { return _IsExcludeEasyClient; } set { SetValue(ref _IsExcludeEasyClient, value, nameof(IsExcludeEasyClient)); } }
        private DateTime _dAcOpenFromDate; public DateTime dAcOpenFromDate { get { return _dAcOpenFromDate; } set { SetValue(ref _dAcOpenFromDate, value, nameof(dAcOpenFromDate)); } }
        private DateTime _dAcOpenToDate; public DateTime dAcOpenToDate { get { return _dAcOpenToDate; } set { SetValue(ref _dAcOpenToDate, value, nameof(dAcOpenToDate)); } }
        private string _cFormName; public string cFormName { get { return _cFormName; } set { SetValue(ref _cFormName, value, nameof(cFormName)); } }
    }
}
