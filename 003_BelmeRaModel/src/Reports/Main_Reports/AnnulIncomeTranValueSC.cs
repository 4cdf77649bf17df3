/*
 * The annual income and transaction value report: as a filter, the report base (firm, dates,
 * branch) with the family range, group and client; as a row, the client, its annual income and
 * category, the transaction date, debit and credit quantities and the closing amount.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class AnnulIncomeTranValueSC : ReportBaseSC
    {
        private string _FAMILYFROMCODE; public string FAMILYFROMCODE { get { return _FAMILYFROMCODE; } set { SetValue(ref _FAMILYFROMCODE, value, nameof(FAMILYFROMCODE)); } }
        private string _FAMILYTOCODE; public string FAMILYTOCODE { get { return _FAMILYTOCODE; } set { SetValue(ref _FAMILYTOCODE, value, nameof(FAMILYTOCODE)); } }
        private string _GROUPCODE; public string GROUPCODE { get { return _GROUPCODE; } set { SetValue(ref _GROUPCODE, value, nameof(GROUPCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CAIDESCRIPTION; public string CAIDESCRIPTION { get { return _CAIDESCRIPTION; } set { SetValue(ref _CAIDESCRIPTION, value, nameof(CAIDESCRIPTION)); } }
        private string _CCATEGORYDESC; public string CCATEGORYDESC { get { return _CCATEGORYDESC; } set { SetValue(ref _CCATEGORYDESC, value, nameof(CCATEGORYDESC)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private int _NDEBITQTY; public int NDEBITQTY { get { return _NDEBITQTY; } set { SetValue(ref _NDEBITQTY, value, nameof(NDEBITQTY)); } }
        private int _NCREDIRQTY; public int NCREDIRQTY { get { return _NCREDIRQTY; } set { SetValue(ref _NCREDIRQTY, value, nameof(NCREDIRQTY)); } }
        private double _NCLOSINGAMT; public double NCLOSINGAMT { get { return _NCLOSINGAMT; } set { SetValue(ref _NCLOSINGAMT, value, nameof(NCLOSINGAMT)); } }
    }
}
