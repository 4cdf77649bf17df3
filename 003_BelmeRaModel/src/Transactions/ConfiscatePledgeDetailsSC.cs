/*
 * One pledge open for confiscation: pledgor and pledgee, dates, ISIN, quantities and value, the
 * sequence and serial numbers, security type and agreement number.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The row is a set of independent settable values with no logic between them. Each setter
    /// routes its field by reference, the value and its nameof name through SetValue inherited from
    /// ModelBase. Integer identifiers are long except NSUBTRANSACTION, which is an int. Quantities
    /// and value are doubles.
    /// </summary>
    public class ConfiscatePledgeDetailsSC : ModelBase<ConfiscatePledgeDetailsSC>
    {
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        /// <summary>
        /// Both dates are non-nullable DateTime, so a date never assigned reads as
        /// DateTime.MinValue rather than null. Callers that test for a missing date must compare
        /// against MinValue.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        /// <summary>
        /// Nothing here relates NPLEDGEQTY to NAVAILABLEQTY. A pledge quantity larger than the
        /// available quantity is held exactly as given.
        /// </summary>
        private double _NAVAILABLEQTY; public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, nameof(NAVAILABLEQTY)); } }
        private double _NPLEDGEQTY; public double NPLEDGEQTY { get { return _NPLEDGEQTY; } set { SetValue(ref _NPLEDGEQTY, value, nameof(NPLEDGEQTY)); } }
        /// <summary>
        /// NPLEDGESUBTRAN is a long while NSUBTRANSACTION is an int, and the class keeps no link
        /// between them. Copying the long into an int field elsewhere needs an explicit cast.
        /// </summary>
        private long _NPLEDGESUBTRAN; public long NPLEDGESUBTRAN { get { return _NPLEDGESUBTRAN; } set { SetValue(ref _NPLEDGESUBTRAN, value, nameof(NPLEDGESUBTRAN)); } }
        /// <summary>
        /// NPLEDGEVALUE is stored as assigned and is not derived from NPLEDGEQTY. For example, a
        /// quantity of 100 shows whatever value the filler set.
        /// </summary>
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        /// <summary>
        /// NSEQUENCENO and NSERIALNO are independent longs. The class neither generates them nor
        /// checks them for uniqueness.
        /// </summary>
        private long _NSEQUENCENO; public long NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
