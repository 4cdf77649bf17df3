/*
 * One pledge line that a margin repledge is made from.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one source pledge line for a repledge. As in the other row classes, each property
    /// writes through the inherited SetValue with its backing field by reference and its nameof
    /// name, and the class adds no other behaviour.
    /// </summary>
    public class MargineRePledgeDetailsSC : ModelBase<MargineRePledgeDetailsSC>
    {
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        private long _NPLEDGESEQUENCENO; public long NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); } }
        private string _CPLEDGORBOID; public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CPLEDGEEBOID; public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); } }
        /// <summary>
        /// DDATEOFPLEDGE, DPLEDGEEXPDATE and DPLEDGEEXECDATE are non-nullable here, unlike
        /// MargineRePledgeHelpSC, where the pledge and expiry dates are DateTime?. Copying from a
        /// help row needs a choice for null: .Value throws InvalidOperationException, while
        /// GetValueOrDefault() gives DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFPLEDGE; public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); } }
        private DateTime _DPLEDGEEXPDATE; public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CSECURITYTYPE; public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE)); } }
        private string _CAGREEMENTNO; public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO)); } }
        /// <summary>
        /// NAVAILABLEQTY and NPLEDGEQTY are separate doubles. This class keeps no rule tying one to
        /// the other, so any limit between them is enforced, if at all, outside this class.
        /// </summary>
        private double _NAVAILABLEQTY; public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, nameof(NAVAILABLEQTY)); } }
        private double _NPLEDGEVALUE; public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); } }
        private DateTime _DPLEDGEEXECDATE; public DateTime DPLEDGEEXECDATE { get { return _DPLEDGEEXECDATE; } set { SetValue(ref _DPLEDGEEXECDATE, value, nameof(DPLEDGEEXECDATE)); } }
        private string _CPLEDGEDESC; public string CPLEDGEDESC { get { return _CPLEDGEDESC; } set { SetValue(ref _CPLEDGEDESC, value, nameof(CPLEDGEDESC)); } }
        /// <summary>
        /// NDPID is long and NCCID is int; both are plain values, and this class applies no range
        /// check to either.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// CPLEDGECODE and CPLEDGESUBCODE share their names and string type with the code
        /// properties of MarginPledgeTypeSC and MarginPledgeSubTypeSC, so values can be copied
        /// across by name without conversion.
        /// </summary>
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private int _NCCID; public int NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value, nameof(NCCID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CENTITY; public string CENTITY { get { return _CENTITY; } set { SetValue(ref _CENTITY, value, nameof(CENTITY)); } }
        private double _NPLEDGEQTY; public double NPLEDGEQTY { get { return _NPLEDGEQTY; } set { SetValue(ref _NPLEDGEQTY, value, nameof(NPLEDGEQTY)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CINTERNALSLIPNO; public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO)); } }
        /// <summary>
        /// CEXCHNGEID is a string here, but NEXCHNGEID on MarginePledgeVerifyUnVerifySC is an int.
        /// Values passed between them need ToString or int.Parse, and int.Parse throws
        /// FormatException on non-numeric text.
        /// </summary>
        private string _CEXCHNGEID; public string CEXCHNGEID { get { return _CEXCHNGEID; } set { SetValue(ref _CEXCHNGEID, value, nameof(CEXCHNGEID)); } }
        /// <summary>
        /// nmargiprfno and nclosingrate are lower case, and nameof passes that exact spelling to
        /// SetValue.
        /// </summary>
        private long _nmargiprfno; public long nmargiprfno { get { return _nmargiprfno; } set { SetValue(ref _nmargiprfno, value, nameof(nmargiprfno)); } }
        private double _nclosingrate; public double nclosingrate { get { return _nclosingrate; } set { SetValue(ref _nclosingrate, value, nameof(nclosingrate)); } }
        /// <summary>
        /// CREASONCODE and CREASONDESC are two independent strings; setting the code leaves the
        /// description as it was.
        /// </summary>
        private string _CREASONCODE; public string CREASONCODE { get { return _CREASONCODE; } set { SetValue(ref _CREASONCODE, value, nameof(CREASONCODE)); } }
        private string _CREASONDESC; public string CREASONDESC { get { return _CREASONDESC; } set { SetValue(ref _CREASONDESC, value, nameof(CREASONDESC)); } }
    }
}
