/*
 * One pledge row on the pledge verify/unverify screen.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one pledge for the verify and unverify screen, with SetValue-backed properties like
    /// the other models. NSERIALNO and NPLEDGESEQUENCENO are longs, the same type as in
    /// MargineUnPledgeSC and MargineUnPledgeParam, so they pass between them without a cast.
    /// </summary>
    public class PledgeVerifyUnVerifySC : ModelBase<PledgeVerifyUnVerifySC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// NSUBTRANSACTION is a long here but an int in MargineUnPledgeSC. Copying to that class
        /// needs a cast, and anything above 2,147,483,647 wraps, or throws in a checked context.
        /// </summary>
        private long _NSUBTRANSACTION; public long NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// The pledge date and expiry date cannot be null, so unset values read as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        /// <summary>
        /// CPLEDGETYPE and CPLEDGESUBTYPE share their names with the type and sub-type descriptions
        /// in MargineUnPledgeTypeSC and MargineUnPledgeSubTypeSC, not with their CPLEDGECODE or
        /// CPLEDGESUBCODE.
        /// </summary>
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        /// <summary>
        /// Quantity and pledge value are doubles, so decimal fractions are not exact.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// NTRANSACTION is a long, while POAInstructionSC.NTRANSACTION is an int.
        /// </summary>
        private long _NTRANSACTION; public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// CVERIFY is a string, so any verified or unverified flag is compared as text, and == on
        /// strings is case-sensitive.
        /// </summary>
        private string _CVERIFY; public string CVERIFY { get { return _CVERIFY; } set { SetValue(ref _CVERIFY, value, nameof(CVERIFY)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CPLEDGEENAME; public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, nameof(CPLEDGEENAME)); } }
        private string _CREASONCODE; public string CREASONCODE { get { return _CREASONCODE; } set { SetValue(ref _CREASONCODE, value, nameof(CREASONCODE)); } }
    }
}
