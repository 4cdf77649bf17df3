/*
 * Filter and print options of the client holding statement: on top of the report base (firm,
 * holding and market dates, client, branch, family and group ranges, sort order, output type,
 * valuation), the BOID filter, which clients are taken (digital, easy, POA, no holding, pledged
 * holdings, bounced digital mails and their dates), the closing-rate, permanent address, client
 * list, ledger balance and rate options, the statement form, the folder its files go to and the
 * digital scheduler's index file name.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Gathers the holding statement's filter and print options on top of ReportBaseSC. Each
    /// property has a private field, and its setter calls the inherited SetValue with the field by
    /// reference, the value and the nameof name. There is no validation and no tie between members.
    /// Each include/exclude pair and each bool/int pair can be set in any combination, so the
    /// reader of the object decides how they combine. Unset members stay false, 0 or null.
    /// </summary>
    public class HoldingSC : ReportBaseSC
    {
        private string _cHoldnm; public string cHoldnm { get { return _cHoldnm; } set { SetValue(ref _cHoldnm, value, nameof(cHoldnm)); } }
        /// <summary>
        /// The file path is a plain string, with no existence or format check here.
        /// </summary>
        private string _CFILEPATH; public string CFILEPATH { get { return _CFILEPATH; } set { SetValue(ref _CFILEPATH, value, nameof(CFILEPATH)); } }
        private string _cDigitalSchedularFileName; public string cDigitalSchedularFileName { get { return _cDigitalSchedularFileName; } set { SetValue(ref _cDigitalSchedularFileName, value, nameof(cDigitalSchedularFileName)); } }
        /// <summary>
        /// FilterBOID is free text, so this class enforces no length or pattern.
        /// </summary>
        private string _FilterBOID; public string FilterBOID { get { return _FilterBOID; } set { SetValue(ref _FilterBOID, value, nameof(FilterBOID)); } }
        /// <summary>
        /// ExcludeDigital and IncludeDigital, and likewise the Easy and Poa pairs below, are
        /// separate bools. Setting one does not clear its partner, so both may be true or both
        /// false.
        /// </summary>
        private bool _ExcludeDigital; public bool ExcludeDigital { get { return _ExcludeDigital; } set { SetValue(ref _ExcludeDigital, value, nameof(ExcludeDigital)); } }
        private bool _IncludeDigital; public bool IncludeDigital { get { return _IncludeDigital; } set { SetValue(ref _IncludeDigital, value, nameof(IncludeDigital)); } }
        private bool _ExcludeEasy; public bool ExcludeEasy { get { return _ExcludeEasy; } set { SetValue(ref _ExcludeEasy, value, nameof(ExcludeEasy)); } }
        private bool _IncludeEasy; public bool IncludeEasy { get { return _IncludeEasy; } set { SetValue(ref _IncludeEasy, value, nameof(IncludeEasy)); } }
        private bool _ExcludePoa; public bool ExcludePoa { get { return _ExcludePoa; } set { SetValue(ref _ExcludePoa, value, nameof(ExcludePoa)); } }
        private bool _IncludePoa; public bool IncludePoa { get { return _IncludePoa; } set { SetValue(ref _IncludePoa, value, nameof(IncludePoa)); } }
        /// <summary>
        /// IsNoholding and ShowPledgeHolding are independent flags, each false until set.
        /// </summary>
        private bool _IsNoholding; public bool IsNoholding { get { return _IsNoholding; } set { SetValue(ref _IsNoholding, value, nameof(IsNoholding)); } }
        private bool _ShowPledgeHolding; public bool ShowPledgeHolding { get { return _ShowPledgeHolding; } set { SetValue(ref _ShowPledgeHolding, value, nameof(ShowPledgeHolding)); } }
        private bool _IsNewClosingRate; public bool IsNewClosingRate { get { return _IsNewClosingRate; } set { SetValue(ref _IsNewClosingRate, value, nameof(IsNewClosingRate)); } }
        private bool _IsPermanentAddress; public bool IsPermanentAddress { get { return _IsPermanentAddress; } set { SetValue(ref _IsPermanentAddress, value, nameof(IsPermanentAddress)); } }
        /// <summary>
        /// IsClientList and IsLedgerBalance are bools, held apart from the ints NClientList and
        /// NLedgerBalance below. Setting a flag does not change its int, and the reverse is also
        /// true.
        /// </summary>
        private bool _IsClientList; public bool IsClientList { get { return _IsClientList; } set { SetValue(ref _IsClientList, value, nameof(IsClientList)); } }
        private bool _IsLedgerBalance; public bool IsLedgerBalance { get { return _IsLedgerBalance; } set { SetValue(ref _IsLedgerBalance, value, nameof(IsLedgerBalance)); } }
        /// <summary>
        /// The bounced-mail flag and its nullable date range are set independently. The flag can be
        /// true while both dates are null, and nothing checks that the from date comes before the
        /// to date.
        /// </summary>
        private bool _IsDigitalBounceMail; public bool IsDigitalBounceMail { get { return _IsDigitalBounceMail; } set { SetValue(ref _IsDigitalBounceMail, value, nameof(IsDigitalBounceMail)); } }
        private DateTime? _dDigitalBounceMailFromDate; public DateTime? dDigitalBounceMailFromDate { get { return _dDigitalBounceMailFromDate; } set { SetValue(ref _dDigitalBounceMailFromDate, value, nameof(dDigitalBounceMailFromDate)); } }
        private DateTime? _dDigitalBounceMailToDate; public DateTime? dDigitalBounceMailToDate { get { return _dDigitalBounceMailToDate; } set { SetValue(ref _dDigitalBounceMailToDate, value, nameof(dDigitalBounceMailToDate)); } }
        private int _NClientList; public int NClientList { get { return _NClientList; } set { SetValue(ref _NClientList, value, nameof(NClientList)); } }
        private int _NLedgerBalance; public int NLedgerBalance { get { return _NLedgerBalance; } set { SetValue(ref _NLedgerBalance, value, nameof(NLedgerBalance)); } }
        /// <summary>
        /// NShowValue is a plain int that reads 0 until set. Nothing here links it to any flag.
        /// </summary>
        private int _NShowValue; public int NShowValue { get { return _NShowValue; } set { SetValue(ref _NShowValue, value, nameof(NShowValue)); } }
    }
}
