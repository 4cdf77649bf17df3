/*
 * One margin repledge request.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one repledge entry, carrying both its own values and those of its source pledge. Each
    /// setter passes the backing field by reference, the new value and the nameof name to the
    /// inherited SetValue. The class holds no other logic and keeps no rule between its quantity
    /// fields.
    /// </summary>
    public class MargineRePledgeSC : ModelBase<MargineRePledgeSC>
    {
        /// <summary>
        /// NMPSEQUENCENO and NSERIALNO are long, the same types as the fields of those names on
        /// MarginePledgeSRNOHelpSC, so the values of a chosen help row copy over without casts.
        /// </summary>
        private long _NMPSEQUENCENO; public long NMPSEQUENCENO { get { return _NMPSEQUENCENO; } set { SetValue(ref _NMPSEQUENCENO, value, nameof(NMPSEQUENCENO)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NQUANTITYTOUNPLEDGE, NUNPLEDGEQUANTITY, NOLDQUANTITY and NPLEDGEQTY are four separate
        /// doubles. Setting one does not change the others, so each is assigned on its own, and
        /// arithmetic between them is floating-point.
        /// </summary>
        private double _NQUANTITYTOUNPLEDGE; public double NQUANTITYTOUNPLEDGE { get { return _NQUANTITYTOUNPLEDGE; } set { SetValue(ref _NQUANTITYTOUNPLEDGE, value, nameof(NQUANTITYTOUNPLEDGE)); } }
        private double _NUNPLEDGEQUANTITY; public double NUNPLEDGEQUANTITY { get { return _NUNPLEDGEQUANTITY; } set { SetValue(ref _NUNPLEDGEQUANTITY, value, nameof(NUNPLEDGEQUANTITY)); } }
        private double _NOLDQUANTITY; public double NOLDQUANTITY { get { return _NOLDQUANTITY; } set { SetValue(ref _NOLDQUANTITY, value, nameof(NOLDQUANTITY)); } }
        /// <summary>
        /// NUNPLEDGEVALUE and NPLEDGEVALUE are not derived from the quantities anywhere in this
        /// class.
        /// </summary>
        private double _NUNPLEDGEVALUE; public double NUNPLEDGEVALUE { get { return _NUNPLEDGEVALUE; } set { SetValue(ref _NUNPLEDGEVALUE, value, nameof(NUNPLEDGEVALUE)); } }
        private double _NPLEDGEQTY; public double NPLEDGEQTY { get { return _NPLEDGEQTY; } set { SetValue(ref _NPLEDGEQTY, value, nameof(NPLEDGEQTY)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        /// <summary>
        /// DUnPledgeDate, DPLEDGEEXECDATE, DPLEDGEEXPDATE and DDATEOFRECEIPT are non-nullable, so
        /// an entry whose date was never assigned reads DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _DUnPledgeDate; public DateTime DUnPledgeDate { get { return _DUnPledgeDate; } set { SetValue(ref _DUnPledgeDate, value, nameof(DUnPledgeDate)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DPLEDGEEXECDATE; public DateTime DPLEDGEEXECDATE { get { return _DPLEDGEEXECDATE; } set { SetValue(ref _DPLEDGEEXECDATE, value, nameof(DPLEDGEEXECDATE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        /// <summary>
        /// NUNPLEDGESUBTRANSACTION is int, while NSUBTRANSACTION on MarginePledgeVerifyUnVerifySC
        /// is long. A long copied in needs an explicit cast, which keeps only the low 32 bits in an
        /// unchecked context when the value is out of int range.
        /// </summary>
        private int _NUNPLEDGESUBTRANSACTION; public int NUNPLEDGESUBTRANSACTION { get { return _NUNPLEDGESUBTRANSACTION; } set { SetValue(ref _NUNPLEDGESUBTRANSACTION, value, nameof(NUNPLEDGESUBTRANSACTION)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CFEESCODE; public string CFEESCODE { get { return _CFEESCODE; } set { SetValue(ref _CFEESCODE, value, nameof(CFEESCODE)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        /// <summary>
        /// NCCID is int and CEXCHNGEID is a string, matching the fields of those names on
        /// MargineRePledgeDetailsSC, so both copy across from a details row directly.
        /// </summary>
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CEXCHNGEID; public string CEXCHNGEID { get { return _CEXCHNGEID; } set { SetValue(ref _CEXCHNGEID, value, nameof(CEXCHNGEID)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        /// <summary>
        /// cpledgeename is lower case, and nameof passes that exact spelling to SetValue;
        /// MarginePledgeVerifyUnVerifySC spells its similarly named field CPLEDGEENAME.
        /// </summary>
        private string _cpledgeename; public string cpledgeename { get { return _cpledgeename; } set { SetValue(ref _cpledgeename, value, nameof(cpledgeename)); } }
        /// <summary>
        /// CSTATUSFLAG is a free string, and this class checks none of its values.
        /// </summary>
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
    }
}
