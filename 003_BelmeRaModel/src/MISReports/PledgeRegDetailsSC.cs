/*
 * Holds the rows and filter parameters for the pledge, unpledge, pledge-balance, service tax and
 * SMS/e-mail status reports as plain property bags with no logic of their own. Row types derive
 * from ModelBase of themselves, and filter types derive from ReportBaseSC. Every property setter
 * passes its field by ref to the inherited SetValue, together with the property's name as a
 * string. No property derives its value from another, so balances, totals and worded quantities
 * are only as consistent as whatever code fills them in.
 */
using System;
using System.ServiceModel;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// One pledge register row. Its value-type fields are non-nullable, so a new instance holds 0
    /// for the numbers and DateTime.MinValue for both dates until something sets them.
    /// </summary>
    public class PledgeRegDetailsSC : ModelBase<PledgeRegDetailsSC>
    {
        private System.DateTime _DINWARDDATE;
        /// <summary>
        /// The sequence number is a double here and in UnPledgeRegDetailsSC, but an int in
        /// ReportPledgeParamSC. Copying it from a row into that filter therefore needs an explicit
        /// cast, which drops any fraction.
        /// </summary>
        private double _NPLEDGESEQUENCENO;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private string _CPLEDGEEBOID;
        private string _CPLEDGEENAME;
        private System.DateTime _DPLEDGEEXPDATE;
        private string _CPLEDGECODE;
        private string _CPLEDGESUBCODE;
        /// <summary>
        /// The CCDSL code and subcode are separate strings kept beside CPLEDGECODE and
        /// CPLEDGESUBCODE. Nothing in this class keeps the two pairs in step.
        /// </summary>
        private string _CCDSLPLEDGECODE;
        private string _CCDSLPLEDGESUBCODE;
        private string _CPLEDGEDESC;
        private double _NPLEDGEQTY;

        /// <summary>
        /// The string passed to SetValue is the property's own name. The compiler does not tie that
        /// literal to the property, so renaming either one means editing the other by hand.
        /// </summary>
        public System.DateTime DINWARDDATE { get { return _DINWARDDATE; } set { SetValue(ref _DINWARDDATE, value, "DINWARDDATE"); } }
        public double NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); } }    
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }
        public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, "CPLEDGEENAME"); } }
        public System.DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); } }
        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, "CPLEDGECODE"); } }
        public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, "CPLEDGESUBCODE"); } }
        public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, "CCDSLPLEDGECODE"); } }
        public string CCDSLPLEDGESUBCODE { get { return _CCDSLPLEDGESUBCODE; } set { SetValue(ref _CCDSLPLEDGESUBCODE, value, "CCDSLPLEDGESUBCODE"); } }
        public string CPLEDGEDESC { get { return _CPLEDGEDESC; } set { SetValue(ref _CPLEDGEDESC, value, "CPLEDGEDESC"); } }
        public double NPLEDGEQTY { get { return _NPLEDGEQTY; } set { SetValue(ref _NPLEDGEQTY, value, "NPLEDGEQTY"); } }
    }




    /// <summary>
    /// One unpledge transaction row. Besides the pledge fields, it adds firm, serial and
    /// sub-transaction numbers, a subtype, a security type, an agreement number and a pledge value.
    /// It uses CCDSLPLEDGEDESC where the pledge row uses CPLEDGEDESC.
    /// </summary>
    public class UnPledgeRegDetailsSC : ModelBase<UnPledgeRegDetailsSC>
    {
        /// <summary>
        /// These three identifying numbers are doubles, so whole-number values are exact only up to
        /// 2^53. Comparing them as keys relies on the values staying integral.
        /// </summary>
        private double _NFIRMNUMBER;
        private double _NSERIALNO;
        private double _NSUBTRANSACTION;
        private System.DateTime _DTRANSACTIONDATE;
        private string _CPLEDGECODE;
        private string _CPLEDGESUBCODE;
        private string _CPLEDGESUBTYPE;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private string _CPLEDGEEBOID;
        private string _CPLEDGEENAME;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double _NQUANTITY;
        private string _CSECURITYTYPE;
        private string _CAGREEMENTNO;
        private double _NPLEDGEVALUE;
        private double _NPLEDGESEQUENCENO;
        private string _CCDSLPLEDGECODE;
        private string _CCDSLPLEDGESUBCODE;
        private string _CCDSLPLEDGEDESC;
        private string _CREMARKS;

        public double NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, "NSERIALNO"); } }
        public double NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, "NSUBTRANSACTION"); } }
        /// <summary>
        /// Like every date in the row classes, this is non-nullable. An unfilled transaction date
        /// reads as DateTime.MinValue rather than as missing.
        /// </summary>
        public System.DateTime DTRANSACTIONDATE {get { return _DTRANSACTIONDATE; } set { SetValue( ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE"); } }
        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue( ref _CPLEDGECODE, value, "CPLEDGECODE"); } }
        public string CPLEDGESUBCODE {get { return _CPLEDGESUBCODE; } set { SetValue( ref _CPLEDGESUBCODE, value, "CPLEDGESUBCODE"); } }
        public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue( ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE"); } }
        public string CPLEDGORBOID {get { return _CPLEDGORBOID; } set { SetValue( ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }
        public string CCLIENTNAME {get { return _CCLIENTNAME; } set { SetValue( ref _CCLIENTNAME, value, "CCLIENTNAME"); } }
        public string CPLEDGEEBOID {get { return _CPLEDGEEBOID; } set { SetValue( ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }
        public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue( ref _CPLEDGEENAME, value, "CPLEDGEENAME"); } }
        public string CISINCODE { get { return _CISINCODE; } set { SetValue( ref _CISINCODE, value, "CISINCODE"); } }
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); } }
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue( ref _CSECURITYTYPE, value, "CSECURITYTYPE"); } }
        public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue( ref _CAGREEMENTNO, value, "CAGREEMENTNO"); } }
        public double NPLEDGEVALUE {get { return _NPLEDGEVALUE; } set {SetValue( ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); }}
        public double NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }
        public string CCDSLPLEDGECODE {get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, "CCDSLPLEDGECODE"); } }
        public string CCDSLPLEDGESUBCODE {get { return _CCDSLPLEDGESUBCODE; } set { SetValue( ref _CCDSLPLEDGESUBCODE, value, "CCDSLPLEDGESUBCODE"); } }
        public string CCDSLPLEDGEDESC { get { return _CCDSLPLEDGEDESC; } set { SetValue( ref _CCDSLPLEDGEDESC, value, "CCDSLPLEDGEDESC"); } }
        public string CREMARKS { get { return _CREMARKS; } set { SetValue( ref _CREMARKS, value, "CREMARKS"); } }
    }

    /// <summary>
    /// Parameters for a pledge or unpledge report form. Nullable dates and amounts let "not
    /// supplied" stay distinct from zero. DUNPLEDGEDATE and NUNPLEDGEQTY are not nullable, so when
    /// unset they read as DateTime.MinValue and 0. SetValue comes through ReportBaseSC.
    /// </summary>
    public class ReportPledgeParamSC : BelmeRa.Model.Reports.ReportBaseSC
    {
        private Nullable<System.DateTime> _DDATEOFPLEDGE;
        /// <summary>
        /// This is an int, unlike the double used by both register rows for the same name. A row
        /// value of 17.0 must be cast down to 17 before it is assigned here.
        /// </summary>
        private int _NPLEDGESEQUENCENO;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private Nullable<double> _NQUANTITY;
        /// <summary>
        /// The worded quantity is stored exactly as supplied. Setting NQUANTITY to 250 does not
        /// change QtyInWord, so both must be set for the two to match.
        /// </summary>
        private string _QtyInWord;
        private Nullable<double> _NPLEDGEVALUE;
        private string _CPLEDGEEBOID;
        private Nullable<System.DateTime> _DPLEDGEEXPDATE;
        private string _CPLEDGESUBTYPE;
        /// <summary>
        /// Maker and checker are independent strings. No rule here requires them to be filled in or
        /// to differ.
        /// </summary>
        private string _CMAKER;
        private string _CCHECKER;
        /// <summary>
        /// The unpledge date and quantity can't be null. A form that leaves them unset still
        /// carries DateTime.MinValue and 0 into whatever reads the parameters.
        /// </summary>
        private System.DateTime _DUNPLEDGEDATE;
        private double _NUNPLEDGEQTY;
        private string _CFORMNAME;

        public Nullable<System.DateTime> DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE"); } }
        public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); } }
        public Nullable<double> NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }
        public string QtyInWord { get { return _QtyInWord; } set { SetValue(ref _QtyInWord, value, "QtyInWord"); } }
        public Nullable<double> NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); } }
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }
        public Nullable<System.DateTime> DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); } }
        public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE"); } }
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, "CMAKER"); } }
        public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, "CCHECKER"); } }
        public System.DateTime DUNPLEDGEDATE { get { return _DUNPLEDGEDATE; } set { SetValue(ref _DUNPLEDGEDATE, value, "DUNPLEDGEDATE"); } }
        public double NUNPLEDGEQTY { get { return _NUNPLEDGEQTY; } set { SetValue(ref _NUNPLEDGEQTY, value, "NUNPLEDGEQTY"); } }
        public string CFORMNAME { get { return _CFORMNAME; } set { SetValue(ref _CFORMNAME, value, "CFORMNAME"); } }
    }

    /// <summary>
    /// One pledge-balance row per client and ISIN over a date range. Quantities and values are
    /// nullable, so a missing figure stays null instead of becoming 0.
    /// </summary>
    public class ReportPledgeSC : ModelBase<ReportPledgeSC>
    {
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        /// <summary>
        /// Both range ends are non-nullable, and nothing here checks that DFROMDATE is on or before
        /// DTODATE.
        /// </summary>
        private System.DateTime _DFROMDATE;
        private System.DateTime _DTODATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private Nullable<double> _NQUANTITY;
        private Nullable<double> _NPLEDGEVALUE;
        /// <summary>
        /// The backing field and property are named NNUNPLEDGEQUANTITY, with a doubled N, while the
        /// value field below is NUNPLEDGEVALUE. Code that binds by name must use these exact
        /// spellings.
        /// </summary>
        private Nullable<double> _NNUNPLEDGEQUANTITY;
        private Nullable<double> _NUNPLEDGEVALUE;
        /// <summary>
        /// Balances are stored as set, not computed. If NQUANTITY is 100 and NNUNPLEDGEQUANTITY is
        /// 40, NBALQTY shows 60 only if it is assigned 60. Otherwise it stays null.
        /// </summary>
        private Nullable<double> _NBALQTY;
        private Nullable<double> _NBALVALUE;

        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }
        public System.DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, "DFROMDATE"); } }
        public System.DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, "DTODATE"); } }
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); } }
        public Nullable<double> NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }
        public Nullable<double> NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); } }
        public Nullable<double> NNUNPLEDGEQUANTITY { get { return _NNUNPLEDGEQUANTITY; } set { SetValue(ref _NNUNPLEDGEQUANTITY, value, "NNUNPLEDGEQUANTITY"); } }
        public Nullable<double> NUNPLEDGEVALUE { get { return _NUNPLEDGEVALUE; } set { SetValue(ref _NUNPLEDGEVALUE, value, "NUNPLEDGEVALUE"); } }
        public Nullable<double> NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, "NBALQTY"); } }
        public Nullable<double> NBALVALUE { get { return _NBALVALUE; } set { SetValue(ref _NBALVALUE, value, "NBALVALUE"); } }
    }

    /// <summary>
    /// Parameters for the service tax/GST bill report. A new instance starts with detail on,
    /// summary off and GST on.
    /// </summary>
    public class ReportServiceTaxParamSC : BelmeRa.Model.Reports.ReportBaseSC
    {
        /// <summary>
        /// This is a long, while the row's NBILLNUMBER is an int. Moving a value from here into a
        /// row needs an explicit cast, and anything above 2,147,483,647 does not fit.
        /// </summary>
        private long _nbillnumber;
        private bool _CHKSUMMARY;
        /// <summary>
        /// The detail and summary flags are separate booleans. Both can be true or both false at
        /// once, and nothing here makes them exclusive.
        /// </summary>
        private bool _CHKDETAIL = true;
        /// <summary>
        /// Because ISGST starts as true, a freshly created parameter set selects GST unless it is
        /// cleared.
        /// </summary>
        private bool _ISGST = true;

        public long nbillnumber { get { return _nbillnumber; } set { SetValue(ref _nbillnumber, value, "nbillnumber"); } }
        public bool CHKDETAIL { get { return _CHKDETAIL; } set { SetValue(ref _CHKDETAIL, value, "CHKDETAIL"); } }
        public bool CHKSUMMARY { get { return _CHKSUMMARY; } set { SetValue(ref _CHKSUMMARY, value, "CHKSUMMARY"); } }
        public bool ISGST { get { return _ISGST; } set { SetValue(ref _ISGST, value, "ISGST"); } }
        
    }

    /// <summary>
    /// One bill row for the service tax/GST report. Display names set the column captions, and two
    /// fields are kept out of generated columns.
    /// </summary>
    public class ReportServiceTaxSC : ModelBase<ReportServiceTaxSC>
    {
        /// <summary>
        /// The DP id is a long, but the bill number below is an int, so the two widths differ when
        /// keys are combined or copied.
        /// </summary>
        private long _NDPID;
        private string _CCLIENTCODE;
        private System.DateTime _DSTARTTRANSACTIONDATE;
        private System.DateTime _DENDTRANSACTIONDATE;
        private int _NBILLNUMBER;
        private Nullable<double> _NBILLAMTWITHSERVICETAX;
        private Nullable<double> _NBILLAMTWITHOUTSERVICETAX;
        private Nullable<double> _NBILLAMOUNT;
        private Nullable<double> _NSERVICETAX;
        private Nullable<double> _NSERVICETAXII;
        private Nullable<double> _NSERVICETAXIII;
        private Nullable<double> _NSERVICETAXIV;
        private Nullable<double> _NSERVICETAXV;
        private System.DateTime _DBILLDATE;
        private string _CCLIENTBONAME;
        private string _CCLIENTSERVICESTATE;
        private string _CCLIENTSTATE;
        public Nullable<double> _NSTAMPDUTY;

        [Display(Name = "DP Id")]
        public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, "NDPID"); } }

        [Display(Name = "Bo Id")]
        public string CCLIENTCODE { get { return _CCLIENTCODE; } set { SetValue(ref _CCLIENTCODE, value, "CCLIENTCODE"); } }

        [Display(Name = "Start Date")]
        public System.DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, "DSTARTTRANSACTIONDATE"); } }

        [Display(Name = "End Date")]
        public System.DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, "DENDTRANSACTIONDATE"); } }

        [Display(Name = "Bill Number")]
        public int NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, "NBILLNUMBER"); } }

        /// <summary>
        /// The caption differs from the property name: NBILLAMTWITHSERVICETAX is shown as "Taxable
        /// Amount". Captions here follow the Display Name, not the identifier.
        /// </summary>
        [Display(Name = "Taxable Amount")]
        public Nullable<double> NBILLAMTWITHSERVICETAX { get { return _NBILLAMTWITHSERVICETAX; } set { SetValue(ref _NBILLAMTWITHSERVICETAX, value, "NBILLAMTWITHSERVICETAX"); } }

        [Display(Name = "Amount Without Tax")]
        public Nullable<double> NBILLAMTWITHOUTSERVICETAX { get { return _NBILLAMTWITHOUTSERVICETAX; } set { SetValue(ref _NBILLAMTWITHOUTSERVICETAX, value, "NBILLAMTWITHOUTSERVICETAX"); } }

        [Display(Name = "Amount")]
        public Nullable<double> NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, "NBILLAMOUNT"); } }

        /// <summary>
        /// The five tax components are stored one by one, each nullable. NBILLAMOUNT is not summed
        /// from them here, so a row with NSERVICETAX 18 and no other component shows whatever
        /// NBILLAMOUNT was given.
        /// </summary>
        [Display(Name = "Service Tax")]
        public Nullable<double> NSERVICETAX { get { return _NSERVICETAX; } set { SetValue(ref _NSERVICETAX, value, "NSERVICETAX"); } }

        [Display(Name = "Education Cess")]
        public Nullable<double> NSERVICETAXII { get { return _NSERVICETAXII; } set { SetValue(ref _NSERVICETAXII, value, "NSERVICETAXII"); } }

        [Display(Name = "Primary Tax")]
        public Nullable<double> NSERVICETAXIII { get { return _NSERVICETAXIII; } set { SetValue(ref _NSERVICETAXIII, value, "NSERVICETAXIII"); } }

        [Display(Name = "Swachha Bharat Cess")]
        public Nullable<double> NSERVICETAXIV { get { return _NSERVICETAXIV; } set { SetValue(ref _NSERVICETAXIV, value, "NSERVICETAXIV"); } }

        [Display(Name = "Krushi Kalayn Cess")]
        public Nullable<double> NSERVICETAXV { get { return _NSERVICETAXV; } set { SetValue(ref _NSERVICETAXV, value, "NSERVICETAXV"); } }

        /// <summary>
        /// The two state fields carry no Display attribute, so no caption or visibility is set for
        /// them in this class.
        /// </summary>
        public string  CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, "CCLIENTSTATE"); } }

        public string CCLIENTSERVICESTATE { get { return _CCLIENTSERVICESTATE; } set { SetValue(ref _CCLIENTSERVICESTATE, value, "CCLIENTSERVICESTATE"); } }

        /// <summary>
        /// AutoGenerateField = false keeps the bill date out of automatically generated columns.
        /// Code that places the column explicitly can still read it.
        /// </summary>
        [Display(Name = "Bill Date", AutoGenerateField = false)]
        public System.DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, "DBILLDATE"); } }

        /// <summary>
        /// The client name is hidden from generated columns in the same way as the bill date.
        /// </summary>
        [Display(Name = "Client Name", AutoGenerateField = false)]
        public string CCLIENTBONAME { get { return _CCLIENTBONAME; } set { SetValue(ref _CCLIENTBONAME, value, "CCLIENTBONAME"); } }

        /// <summary>
        /// This property has no Display attribute. Its backing field _NSTAMPDUTY is public, so code
        /// that writes the field directly, rather than this property, goes through no SetValue
        /// call.
        /// </summary>
        public Nullable<double> NSTAMPDUTY { get { return _NSTAMPDUTY; } set { SetValue(ref _NSTAMPDUTY, value, "NSTAMPDUTY"); } }
    }

    /// <summary>
    /// Filter parameters for the SMS/e-mail status report. The client status and output type are
    /// plain strings held exactly as given.
    /// </summary>
    public class ReportSMSEmailStatusParamSC : BelmeRa.Model.Reports.ReportBaseSC
    {
        private string _CCLIENTSTATUS;
        private string _nsmsoutputtype;

        public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, "CCLIENTSTATUS"); } }
        public string nsmsoutputtype { get { return _nsmsoutputtype; } set { SetValue(ref _nsmsoutputtype, value, "nsmsoutputtype"); } }
        /// <summary>
        /// CurrWindowType is a plain public field, not a property, so assigning it makes no
        /// SetValue call, unlike the two properties above.
        /// </summary>
        public WindowType CurrWindowType;
    }

    /// <summary>
    /// One SMS or e-mail delivery status row. Display Order values 1 to 10 fix the column sequence,
    /// independent of the order in which the fields are declared.
    /// </summary>
    public class ReportSMSStatusSC : ModelBase<ReportSMSStatusSC>
    {
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private System.DateTime _DSENDONDATE;
        private string _CSMSSENDTONUMBER;
        private string _CINSTRUCTIONREFERENCENO;
        private string _CSENDBYUSER;
        private string _CSERIALNO;
        private string _CMESSAGEDESCRIPTION;
        private string _CRETURNMESSAGE;
        private int _NSMSPROVIDER;
        private int _NRETURNSTATUS;
        private string _CTIME;

        [Display(Name = "Bo Id", Order = 1)]
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }

        [Display(Name = "Client Name", Order = 2)]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }

        [Display(Name = "Send Date", Order = 3)]
        public System.DateTime DSENDONDATE { get { return _DSENDONDATE; } set { SetValue(ref _DSENDONDATE, value, "DSENDONDATE"); } }

        /// <summary>
        /// CTIME is declared last among the fields but takes Order 4, so the time column sits right
        /// after the send date.
        /// </summary>
        [Display(Name = "Time", Order = 4)]
        public string CTIME { get { return _CTIME; } set { SetValue(ref _CTIME, value, "CTIME"); } }

        /// <summary>
        /// The same column holds either a mobile number or an e-mail address, as its caption says.
        /// It is a single string with no format check here.
        /// </summary>
        [Display(Name = "Mobile No/Email", Order = 5)]
        public string CSMSSENDTONUMBER { get { return _CSMSSENDTONUMBER; } set { SetValue(ref _CSMSSENDTONUMBER, value, "CSMSSENDTONUMBER"); } }

        [Display(Name = "Int Ref No", Order = 6)]
        public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, "CINSTRUCTIONREFERENCENO"); } }

        [Display(Name = "Sender", Order = 7)]
        public string CSENDBYUSER { get { return _CSENDBYUSER; } set { SetValue(ref _CSENDBYUSER, value, "CSENDBYUSER"); } }

        [Display(Name = "Serial No", Order = 8)]
        public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, "CSERIALNO"); } }

        [Display(Name = "Message Description", Order = 9)]
        public string CMESSAGEDESCRIPTION { get { return _CMESSAGEDESCRIPTION; } set { SetValue(ref _CMESSAGEDESCRIPTION, value, "CMESSAGEDESCRIPTION"); } }

        [Display(Name = "Return Message", Order = 10)]
        public string CRETURNMESSAGE { get { return _CRETURNMESSAGE; } set { SetValue(ref _CRETURNMESSAGE, value, "CRETURNMESSAGE"); } }

        /// <summary>
        /// The provider and return status columns have AutoGenerateFilter = false and no Order.
        /// They get a caption but no generated filter, and they take no place in the 1 to 10
        /// sequence.
        /// </summary>
        [Display(Name = "SMS Provider", AutoGenerateFilter=false)]
        public int NSMSPROVIDER { get { return _NSMSPROVIDER; } set { SetValue(ref _NSMSPROVIDER, value, "NSMSPROVIDER"); } }

        /// <summary>
        /// Return status is an int code stored alongside the CRETURNMESSAGE text. Nothing here maps
        /// one to the other.
        /// </summary>
        [Display(Name = "Return Status", AutoGenerateFilter = false)]
        public int NRETURNSTATUS { get { return _NRETURNSTATUS; } set { SetValue(ref _NRETURNSTATUS, value, "NRETURNSTATUS"); } }
    }
}
