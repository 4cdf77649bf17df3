/*
 * One confiscation waiting for verification, and the window and date that select the list.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// One type serves both as a list row and as the selector for that list. TransactionDate and
    /// WindowType choose the window and date, and the other members describe one pending
    /// confiscation. All members go through SetValue from ModelBase with their nameof name, the
    /// same pattern as the other row types.
    /// </summary>
    public class ConfiscateVerifyUnverifySC : ModelBase<ConfiscateVerifyUnverifySC>
    {
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// CMAKER and CCHECKER are separate free strings. The class stores both side by side
        /// without comparing them.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGEENAME; public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, nameof(CPLEDGEENAME)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int, matching ConfiscateVerifyUnverifyParam.FirmNumber, so the value
        /// moves between the two without conversion.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NPLEDGESEQUENCENO is an int, while ConfiscatePledgeDetailsSC.NSEQUENCENO is a long.
        /// Copying that long here needs an explicit cast, and a value above int.MaxValue
        /// (2,147,483,647) does not fit.
        /// </summary>
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NSERIALNO is a long, as in ConfiscatePledgeDetailsSC, so serial numbers copy across
        /// directly.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// TransactionDate is non-nullable, so a selector built without a date reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _TransactionDate; public DateTime TransactionDate { get { return _TransactionDate; } set { SetValue(ref _TransactionDate, value, nameof(TransactionDate)); } }
        /// <summary>
        /// The property shares the name of its type WindowType, which C# allows. The request class
        /// ConfiscateVerifyUnverifyParam carries the window as a string, and this class does no
        /// conversion between the two forms.
        /// </summary>
        private WindowType _WindowType; public WindowType WindowType { get { return _WindowType; } set { SetValue(ref _WindowType, value, nameof(WindowType)); } }
        /// <summary>
        /// ninvocationamt is lower case, unlike its neighbours. nameof hands exactly that spelling
        /// to SetValue, so anything that matches on property names must use the same casing.
        /// </summary>
        private double _ninvocationamt; public double ninvocationamt { get { return _ninvocationamt; } set { SetValue(ref _ninvocationamt, value, nameof(ninvocationamt)); } }
    }
}
