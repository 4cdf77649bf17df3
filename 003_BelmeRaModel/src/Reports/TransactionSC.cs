/*
 * Filter and print options of the client transaction statement: on top of the report base (firm,
 * dates, client, branch, family and group ranges, sort order, output type), the ISIN range, which
 * clients are taken (digital, easy, all holdings, bounced digital mails and their dates), the
 * permanent address, the client list and ledger balance options, the statement form and the folder
 * its files go to.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class TransactionSC : ReportBaseSC
    {
        private string _CFORMNAME; public string CFORMNAME { get { return _CFORMNAME; } set { SetValue(ref _CFORMNAME, value, nameof(CFORMNAME)); } }
        private string _CFILEPATH; public string CFILEPATH { get { return _CFILEPATH; } set { SetValue(ref _CFILEPATH, value, nameof(CFILEPATH)); } }
        private string _FromIsin; public string FromIsin { get { return _FromIsin; } set { SetValue(ref _FromIsin, value, nameof(FromIsin)); } }
        private string _ToIsin; public string ToIsin { get { return _ToIsin; } set { SetValue(ref _ToIsin, value, nameof(ToIsin)); } }
        private bool _ExcludeDigital; public bool ExcludeDigital { get { return _ExcludeDigital; } set { SetValue(ref _ExcludeDigital, value, nameof(ExcludeDigital)); } }
        private bool _IncludeDigital; public bool IncludeDigital { get { return _IncludeDigital; } set { SetValue(ref _IncludeDigital, value, nameof(IncludeDigital)); } }
        private bool _ExcludeEasy; public bool ExcludeEasy { get { return _ExcludeEasy; } set { SetValue(ref _ExcludeEasy, value, nameof(ExcludeEasy)); } }
        private bool _IncludeEasy; public bool IncludeEasy { get { return _IncludeEasy; } set { SetValue(ref _IncludeEasy, value, nameof(IncludeEasy)); } }
        private bool _IsPermanentAddress; public bool IsPermanentAddress { get { return _IsPermanentAddress; } set { SetValue(ref _IsPermanentAddress, value, nameof(IsPermanentAddress)); } }
        private bool _AllHolding; public bool AllHolding { get { return _AllHolding; } set { SetValue(ref _AllHolding, value, nameof(AllHolding)); } }
        private bool _IsClientList; public bool IsClientList { get { return _IsClientList; } set { SetValue(ref _IsClientList, value, nameof(IsClientList)); } }
        private bool _IsDigitalBounceMail; public bool IsDigitalBounceMail { get { return _IsDigitalBounceMail; } set { SetValue(ref _IsDigitalBounceMail, value, nameof(IsDigitalBounceMail)); } }
        private DateTime? _dDigitalBounceMailFromDate; public DateTime? dDigitalBounceMailFromDate { get { return _dDigitalBounceMailFromDate; } set { SetValue(ref _dDigitalBounceMailFromDate, value, nameof(dDigitalBounceMailFromDate)); } }
        private DateTime? _dDigitalBounceMailToDate; public DateTime? dDigitalBounceMailToDate { get { return _dDigitalBounceMailToDate; } set { SetValue(ref _dDigitalBounceMailToDate, value, nameof(dDigitalBounceMailToDate)); } }
        private int _NClientList; public int NClientList { get { return _NClientList; } set { SetValue(ref _NClientList, value, nameof(NClientList)); } }
        private int _NLedgerBalance; public int NLedgerBalance { get { return _NLedgerBalance; } set { SetValue(ref _NLedgerBalance, value, nameof(NLedgerBalance)); } }
    }
}
