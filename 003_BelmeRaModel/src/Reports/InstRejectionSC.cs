/*
 * One rejected instruction on the rejection report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes its own type to ModelBase, as every one-line class in these reports does. It has no
    /// computed members, so each value is exactly what was assigned.
    /// </summary>
    public class InstRejectionSC : ModelBase<InstRejectionSC>
    {
        /// <summary>
        /// Each setter goes through SetValue with the backing field by ref and the name from
        /// nameof.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CREJECTEDBY; public string CREJECTEDBY { get { return _CREJECTEDBY; } set { SetValue(ref _CREJECTEDBY, value, nameof(CREJECTEDBY)); } }
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTSTATUS; public string CREJECTSTATUS { get { return _CREJECTSTATUS; } set { SetValue(ref _CREJECTSTATUS, value, nameof(CREJECTSTATUS)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// Both dates are non-nullable, so a line built without them shows 1 January of year 1
        /// instead of an empty value.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// A double quantity holds fractions, but whole numbers above 2^53 (9,007,199,254,740,992)
        /// are no longer exact.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The serial is a long here, but an int in RptClientRestatLettersSC, so copying from this
        /// class into that one needs a narrowing cast.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are int here but long in RptClientRestatLettersSC.
        /// Casting a long above 2,147,483,647 to int in an unchecked context wraps to a negative
        /// number instead of failing.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
