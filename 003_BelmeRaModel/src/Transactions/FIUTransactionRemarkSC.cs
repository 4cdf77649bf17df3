/*
 * One transaction listed for FIU remarks: date, client, ISIN, quantity, rate and value, debit or
 * credit, CDSL description, DIS reference, type, remarks, file name, trade id and status.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Unlike most rows in this namespace, the transaction date, quantity, rate and value are
    /// nullable, so a row can stand for a transaction with no date or amounts. Readers must test
    /// HasValue or apply ?? before formatting or doing arithmetic with them.
    /// </summary>
    public class FIUTransactionRemarkSC : ModelBase<FIUTransactionRemarkSC>
    {
        private string _CCDSLDESC; public string CCDSLDESC { get { return _CCDSLDESC; } set { SetValue(ref _CCDSLDESC, value, nameof(CCDSLDESC)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDISREFNO; public string CDISREFNO { get { return _CDISREFNO; } set { SetValue(ref _CDISREFNO, value, nameof(CDISREFNO)); } }
        /// <summary>
        /// CDRCR is free text, and nothing here limits it to a debit or credit marker.
        /// </summary>
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        private DateTime? _DTRANSACTIONDATE; public DateTime? DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// Arithmetic on these nullable doubles uses lifted operators. NQUANTITY * NRATE gives 1500
        /// for 10 and 150, but gives null if either side is null. NTRANVALUE is not computed from
        /// them here.
        /// </summary>
        private double? _NRATE; public double? NRATE { get { return _NRATE; } set { SetValue(ref _NRATE, value, nameof(NRATE)); } }
        /// <summary>
        /// NTRADEID is a non-nullable double, so a missing id reads as 0. A double holds whole
        /// numbers exactly only up to 2^53, so a larger trade id would lose its low digits.
        /// </summary>
        private double _NTRADEID; public double NTRADEID { get { return _NTRADEID; } set { SetValue(ref _NTRADEID, value, nameof(NTRADEID)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
    }
}
