/*
 * An external unpledge request awaiting acceptance or rejection: firm, pledge sequence number,
 * pledgor BO id and name, unpledge date and DP; as the accept/reject screen loads it, also the
 * transaction, pledgee, pledge type codes, ISIN line with quantities and value, slip and statuses.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// One flat object holds both the request header and, once the screen loads it, one ISIN line.
    /// Several members match ExternalUnPledgorAcceptRejectISINSC by name and type (CISINCODE,
    /// NQUANTITY, NQUANTITYAR, NCLOSINGRATE, NEXTUNPLVALUE, CINTERNALSLIPNO, CREMARKS, CSTATUSFLAG,
    /// CMAKER). Nothing here copies values between the two classes, and a single instance carries
    /// only one ISIN line at a time.
    /// </summary>
    public class ExternalUnPledgorAcceptRejectSC : ModelBase<ExternalUnPledgorAcceptRejectSC>
    {
        /// <summary>
        /// NFIRMNUMBER is an int, while the request parameter's firm is a long, so filling this
        /// from the parameter needs an explicit narrowing cast.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The sequence number is a long, the same type as NSequenceNo on the request parameter, so
        /// it moves between them without conversion.
        /// </summary>
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CPLEDGORNAME; public string CPLEDGORNAME { get { return _CPLEDGORNAME; } set { SetValue(ref _CPLEDGORNAME, value, nameof(CPLEDGORNAME)); } }
        /// <summary>
        /// Unlike the pledge dates in ExternalUnPledgorAcceptRejectPledgeSC, the unpledge date is
        /// nullable, so an unset date is null. Reading .Value while it is null throws
        /// InvalidOperationException, so check HasValue or use ?? first.
        /// </summary>
        private DateTime? _DDATEOFUNPLEDGE; public DateTime? DDATEOFUNPLEDGE { get { return _DDATEOFUNPLEDGE; } set { SetValue(ref _DDATEOFUNPLEDGE, value, nameof(DDATEOFUNPLEDGE)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CSTATUSFLAG, CPLEDGESTATUS and CMAINSTATUS are independent strings. Setting one never
        /// changes the others, so code that moves a request between states must set each one it
        /// relies on.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        /// <summary>
        /// CMAKER and CCHECKER are separate strings, and nothing in this class stops both from
        /// holding the same value.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        private double _NQUANTITYAR; public double NQUANTITYAR { get { return _NQUANTITYAR; } set { SetValue(ref _NQUANTITYAR, value, nameof(NQUANTITYAR)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// As in the ISIN line class, NEXTUNPLVALUE is stored as assigned and is not recomputed
        /// when NQUANTITY or NCLOSINGRATE change.
        /// </summary>
        private double _NEXTUNPLVALUE; public double NEXTUNPLVALUE { get { return _NEXTUNPLVALUE; } set { SetValue(ref _NEXTUNPLVALUE, value, nameof(NEXTUNPLVALUE)); } }
        private string _CPLEDGESTATUS; public string CPLEDGESTATUS { get { return _CPLEDGESTATUS; } set { SetValue(ref _CPLEDGESTATUS, value, nameof(CPLEDGESTATUS)); } }
        private string _CMAINSTATUS; public string CMAINSTATUS { get { return _CMAINSTATUS; } set { SetValue(ref _CMAINSTATUS, value, nameof(CMAINSTATUS)); } }
        /// <summary>
        /// NINVOCATIONAMT defaults to 0 when never assigned, so a zero amount cannot be told apart
        /// from one that was never loaded.
        /// </summary>
        private double _NINVOCATIONAMT; public double NINVOCATIONAMT { get { return _NINVOCATIONAMT; } set { SetValue(ref _NINVOCATIONAMT, value, nameof(NINVOCATIONAMT)); } }
    }
}
