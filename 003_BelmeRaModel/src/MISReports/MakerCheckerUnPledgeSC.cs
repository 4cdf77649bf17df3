/*
 * One row of a report as ReportMakerCheckerOtherThanInstBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one maker-checker report row carrying pledgor and pledgee BOIDs, ISIN, quantity,
    /// value, agreement, batch and sequence numbers, and pledge codes. Most property names match
    /// those in MakerCheckerPledgeSC but not all of them, so code that copies one class into the
    /// other needs its own mapping. Each setter passes its private field by reference to SetValue
    /// with the property name from nameof.
    /// </summary>
    public class MakerCheckerUnPledgeSC : ModelBase<MakerCheckerUnPledgeSC>
    {
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private int _NSERIALNO; public int NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        /// <summary>
        /// Where MakerCheckerPledgeSC has CCLIENTNAME, this class has CLDETAILSCCLIENTNAME. nameof
        /// passes that full text, so a copy or lookup by name must use it.
        /// </summary>
        private string _CLDETAILSCCLIENTNAME; public string CLDETAILSCCLIENTNAME { get { return _CLDETAILSCCLIENTNAME; } set { SetValue(ref _CLDETAILSCCLIENTNAME, value, nameof(CLDETAILSCCLIENTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// Quantity and value are double?, so an absent amount is null, not 0. A test such as
        /// NQUANTITY &gt; 0 gives false for null rather than raising an error.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double? _NTRANVALUE; public double? NTRANVALUE { get { return _NTRANVALUE; } set { SetValue(ref _NTRANVALUE, value, nameof(NTRANVALUE)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// The batch number and both sequence numbers are plain ints that default to 0. They are
        /// not compared or checked against each other in this class.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NPLEDGESEQUENCENO; public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private double? _NPLEDGEVALUE; public double? NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGESUBCODE; public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, nameof(CCDSLPLEDGESUBCODE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private int _NSEQUENCENO; public int NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        /// <summary>
        /// The four pledge code fields are set one by one. Nothing checks that CPLEDGESUBCODE
        /// belongs to CPLEDGECODE or that the CDSL pair matches them.
        /// </summary>
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        /// <summary>
        /// NSUBTRANSACTION is a double?, so passing it where an int is expected needs an explicit
        /// cast. That cast throws InvalidOperationException when the value is null.
        /// </summary>
        private double? _NSUBTRANSACTION; public double? NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
    }
}
