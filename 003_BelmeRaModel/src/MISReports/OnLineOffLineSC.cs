/*
 * One row of a report as ReportOnLineOffLineBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one report row with client, ISIN, quantities, settlement and CDSL numbers, and maker,
    /// checker and rechecker users. It also carries counterparty ids, rate and value, status, and
    /// four error texts. Unlike the maker-checker row classes, its dates are DateTime?, its
    /// quantities are plain double, and NTRANSACTION and NSUBTRANSACTION are int. Each setter
    /// passes its private field by reference to SetValue with the property name from nameof.
    /// </summary>
    public class OnLineOffLineSC : ModelBase<OnLineOffLineSC>
    {
        /// <summary>
        /// nameof passes "FlagName" with this exact casing, unlike the all-capital names around it.
        /// </summary>
        private string _FlagName; public string FlagName { get { return _FlagName; } set { SetValue(ref _FlagName, value, nameof(FlagName)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        /// <summary>
        /// The issue date is DateTime?, so it can be null. DDATEOFISSUE.HasValue tells a real date
        /// from a missing one, and DDATEOFISSUE.Value throws InvalidOperationException when the
        /// date is null.
        /// </summary>
        private DateTime? _DDATEOFISSUE; public DateTime? DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// Quantity is a plain double, so a missing quantity cannot be null and reads 0 when
        /// unassigned. In this class, 0 and absent look the same.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CSETTLENO; public string CSETTLENO { get { return _CSETTLENO; } set { SetValue(ref _CSETTLENO, value, nameof(CSETTLENO)); } }
        private DateTime? _DTRANSACTIONDATE; public DateTime? DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCDSLTRANSACTIONNO; public string CCDSLTRANSACTIONNO { get { return _CCDSLTRANSACTIONNO; } set { SetValue(ref _CCDSLTRANSACTIONNO, value, nameof(CCDSLTRANSACTIONNO)); } }
        /// <summary>
        /// NENTRYMETHOD is an int, and nothing in this class limits its range, so 0 and negative
        /// values are not ruled out here.
        /// </summary>
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        /// <summary>
        /// CRFLAG, CSFLAG and CRECO are separate strings. No rule in this class ties them to
        /// FlagName or to CFLAG and CSUBFLAG further down.
        /// </summary>
        private string _CRFLAG; public string CRFLAG { get { return _CRFLAG; } set { SetValue(ref _CRFLAG, value, nameof(CRFLAG)); } }
        private string _CSFLAG; public string CSFLAG { get { return _CSFLAG; } set { SetValue(ref _CSFLAG, value, nameof(CSFLAG)); } }
        private string _CRECO; public string CRECO { get { return _CRECO; } set { SetValue(ref _CRECO, value, nameof(CRECO)); } }
        private string _CMSLIP; public string CMSLIP { get { return _CMSLIP; } set { SetValue(ref _CMSLIP, value, nameof(CMSLIP)); } }
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        /// <summary>
        /// Maker, checker and rechecker are three independent strings. The class does not require
        /// them to differ or to be set in any order.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// Of the three counterparty ids, the middle one is named COUNTERBENID, without the leading
        /// C that its neighbours have. nameof passes that exact text.
        /// </summary>
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _COUNTERBENID; public string COUNTERBENID { get { return _COUNTERBENID; } set { SetValue(ref _COUNTERBENID, value, nameof(COUNTERBENID)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        /// <summary>
        /// The applicable rate and NCLVALUE are independent fields, and nothing here computes a
        /// value from NQUANTITY times the rate. For example, 100 units at 12.5 leave NCLVALUE at 0
        /// unless it is assigned.
        /// </summary>
        private double _NCDSLRATEAPPLICABLE; public double NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        private double _NCLVALUE; public double NCLVALUE { get { return _NCLVALUE; } set { SetValue(ref _NCLVALUE, value, nameof(NCLVALUE)); } }
        /// <summary>
        /// nameof passes "CSTATUSSUCESS" exactly as written, so string lookups must use the same
        /// text.
        /// </summary>
        private string _CSTATUSSUCESS; public string CSTATUSSUCESS { get { return _CSTATUSSUCESS; } set { SetValue(ref _CSTATUSSUCESS, value, nameof(CSTATUSSUCESS)); } }
        /// <summary>
        /// The four error descriptions are independent strings, each null until set, and none is
        /// filled from another.
        /// </summary>
        private string _CERRORDESC1; public string CERRORDESC1 { get { return _CERRORDESC1; } set { SetValue(ref _CERRORDESC1, value, nameof(CERRORDESC1)); } }
        private string _CERRORDESC2; public string CERRORDESC2 { get { return _CERRORDESC2; } set { SetValue(ref _CERRORDESC2, value, nameof(CERRORDESC2)); } }
        private string _CERRORDESC3; public string CERRORDESC3 { get { return _CERRORDESC3; } set { SetValue(ref _CERRORDESC3, value, nameof(CERRORDESC3)); } }
        private string _CERRORDESC4; public string CERRORDESC4 { get { return _CERRORDESC4; } set { SetValue(ref _CERRORDESC4, value, nameof(CERRORDESC4)); } }
        private string _CEARLYPAYINBOID; public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, nameof(CEARLYPAYINBOID)); } }
        private string _CFLAG; public string CFLAG { get { return _CFLAG; } set { SetValue(ref _CFLAG, value, nameof(CFLAG)); } }
        private string _CSUBFLAG; public string CSUBFLAG { get { return _CSUBFLAG; } set { SetValue(ref _CSUBFLAG, value, nameof(CSUBFLAG)); } }
        /// <summary>
        /// Here the transaction pair are int, while the maker-checker row classes hold them as
        /// double?. Copying from those classes needs an explicit cast, which throws for null and
        /// truncates, turning 3.9 into 3.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// The passed quantity is kept apart from NQUANTITY, and nothing in this class checks one
        /// against the other. For example, it does not check that a passed quantity of 80 stays
        /// within a quantity of 100.
        /// </summary>
        private double _NQUANTITYPASSED; public double NQUANTITYPASSED { get { return _NQUANTITYPASSED; } set { SetValue(ref _NQUANTITYPASSED, value, nameof(NQUANTITYPASSED)); } }
        /// <summary>
        /// nameof passes the all-lowercase "cinsttrnfremark", so any string lookup on this property
        /// must use that casing.
        /// </summary>
        private string _cinsttrnfremark; public string cinsttrnfremark { get { return _cinsttrnfremark; } set { SetValue(ref _cinsttrnfremark, value, nameof(cinsttrnfremark)); } }
        private string _CMAINGR; public string CMAINGR { get { return _CMAINGR; } set { SetValue(ref _CMAINGR, value, nameof(CMAINGR)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CEASIREFNO; public string CEASIREFNO { get { return _CEASIREFNO; } set { SetValue(ref _CEASIREFNO, value, nameof(CEASIREFNO)); } }
    }
}
