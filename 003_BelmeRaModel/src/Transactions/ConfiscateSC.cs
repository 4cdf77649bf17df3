/*
 * Three change-tracking models for seizing pledged holdings. ConfiscateSC holds one seizure entry
 * with its pledge, ISIN, quantity, value, date and exchange-consent fields; ConfiscateParam
 * carries the inputs for fetching such entries; ConsfiscateHelpSC is one row of a pledge lookup.
 * Every property that isn't an auto-property hands its backing field by reference to the inherited
 * SetValue, along with the property's name as a string literal. The three classes share no state.
 * They overlap only in property names such as NPLEDGESEQUENCENO, CISINCODE and the seven consent
 * fields, so any code that moves data between them has to match those names.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Passes itself as the type argument to ModelBase, as the other two classes do. No property in
    /// this class checks or reshapes its value before passing it to SetValue, except the
    /// NFIRMNUMBER getter.
    /// </summary>
    public class ConfiscateSC : ModelBase<ConfiscateSC>
    {
        /// <summary>
        /// The body is empty, but the two DateTime field initializers still run before it, so every
        /// new instance starts with both dates at DefaultValue.Date.
        /// </summary>
        public ConfiscateSC()
        {

        }

        /// <summary>
        /// Backing fields are written only by the property setters below. The exception is the two
        /// date initializers, which assign their fields directly and never call SetValue.
        /// </summary>
        private long _NDPID;
        private int _NFIRMNUMBER;
        private long _NPLEDGESEQUENCENO;
        private long _NSERIALNO;
        private String _CPLEDGECODE;
        private String _CPLEDGETYPE;
        private String _CPLEDGESUBCODE;
        private String _CPLEDGESUBTYPE;
        /// <summary>
        /// A DateTime cannot be null, so a new instance reads DefaultValue.Date rather than
        /// DateTime.MinValue. A check for an unset confiscation date has to compare against
        /// DefaultValue.Date.
        /// </summary>
        private DateTime _DCONFISCATEDATE = DefaultValue.Date;
        private string _CINTERNALSLIPNO;
        private String _CREMARKS;
        private double _NCONFISCATEQTY;
        /// <summary>
        /// Nullable, so null means nothing was assigned, which differs from 0. Arithmetic with a
        /// null double? yields null: null * 10 gives null, not 0.
        /// </summary>
        private double? _NCONFISCATEVALUE;
        private DateTime _DDATEOFRECEIPT = DefaultValue.Date;
        private double? _NAVAILABLEQTY;
        private double? _NPLEDGEQUANTITY;
        private double? _NPLEDGEVALUE;
        /// <summary>
        /// Both totals are non-nullable, so an instance never filled from data reports 0 for them
        /// rather than null.
        /// </summary>
        private double _NTOTUNPLEDGEQTY;
        private double _NTOTCONFISCATEQTY;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        /// <summary>
        /// Unlike the confiscation and receipt dates, the pledge and expiry dates are nullable and
        /// have no initializer, so they start as null.
        /// </summary>
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGEEBOID;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private string _CSECURITYTYPE;
        private string _CAGREEMENTNO;
        private Int32 _NCONSUBTRANSACTION;
        private String _CPLEDGESTATUS;
        private double? _NAVALQTYCAL;
        private double? _NCONFISCATEQTYOLD;
        private double? _NCONFISCATEVALOLD;

        private double? _NCONFISCATEQUANTITY;
        private string _CurrFormState;
        private Int32 _NPLEDGESUBTRANSACTION;
        private string _CMAKER;
        private string _CFEESCODE;

        private double _NINVOCATIONAMT;

        private string _CCUSPAFLAG;
        private string _CTRANCATEGORY;
        private string _CEARLYPAYINAC;
        private string _CSETTLEMENTID;
        private string _CNSDLID;
        private string _CIdentifier;

        /// <summary>
        /// The consent group from here to _CLINKSTATUS is repeated field for field in
        /// ConfiscateParam and ConsfiscateHelpSC. The exception is NCCID, which only this class
        /// has.
        /// </summary>
        private Int32 _NCONSENTFLAG;
        private string _CEXCHANGEID;
        private string _CUCC;
        private string _CSEGMENTCODE;
        private Int32 _NCCID;
        private string _CCMID;
        private string _CTMID;
        private string _CLINKSTATUS;

        /// <summary>
        /// Each setter passes its name as a string literal that the compiler does not tie to the
        /// property. Renaming a property here means editing the literal in its setter too, or
        /// SetValue keeps receiving the old name.
        /// </summary>
        [Display(Name = "CUSPA FLAG")]
        public string CCUSPAFLAG
        {
            get { return _CCUSPAFLAG; }
            set { SetValue(ref _CCUSPAFLAG, value, "CCUSPAFLAG"); }
        }

        [Display(Name = "TRAN CATEGORY")]
        public string CTRANCATEGORY
        {
            get { return _CTRANCATEGORY; }
            set { SetValue(ref _CTRANCATEGORY, value, "CTRANCATEGORY"); }
        }

        [Display(Name = "EARLY PAYIN AC")]
        public string CEARLYPAYINAC
        {
            get { return _CEARLYPAYINAC; }
            set { SetValue(ref _CEARLYPAYINAC, value, "CEARLYPAYINAC"); }
        }

        [Display(Name = "SETTLEMENT ID")]
        public string CSETTLEMENTID
        {
            get { return _CSETTLEMENTID; }
            set { SetValue(ref _CSETTLEMENTID, value, "CSETTLEMENTID"); }
        }

        [Display(Name = "NSDL ID")]
        public string CNSDLID
        {
            get { return _CNSDLID; }
            set { SetValue(ref _CNSDLID, value, "CNSDLID"); }
        }

        /// <summary>
        /// The label is the property name itself, as with the consent properties further down.
        /// </summary>
        [Display(Name = "CIdentifier")]
        public string CIdentifier
        {
            get { return _CIdentifier; }
            set { SetValue(ref _CIdentifier, value, "CIdentifier"); }
        }

        [Display(Name = "DP ID")]
        public Int64 NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value, "NDPID"); }
        }

        /// <summary>
        /// The getter swaps a stored 0 for DefaultValue.FirmNumber, so an unset firm and an
        /// explicit 0 both read as the default firm. For example, setting 0 makes the getter return
        /// DefaultValue.FirmNumber, while setting 12 returns 12.
        /// </summary>
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            // The setter stores the raw value, so SetValue is handed a field that may hold 0 even
            // when a reader saw DefaultValue.FirmNumber.
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        [Display(Name = "Pledge Sequence No")]
        public Int64 NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); }
        }

        [Display(Name = "Series Number")]
        public Int64 NSERIALNO
        {
            get { return _NSERIALNO; }
            set { SetValue(ref _NSERIALNO, value, "NSERIALNO"); }
        }

        [Display(Name = "Pledge Code")]
        public string CPLEDGECODE
        {
            get { return _CPLEDGECODE; }
            set { SetValue(ref _CPLEDGECODE, value, "CPLEDGECODE"); }
        }

        [Display(Name = "Pledge Type")]
        public string CPLEDGETYPE
        {
            get { return _CPLEDGETYPE; }
            set { SetValue(ref _CPLEDGETYPE, value, "CPLEDGETYPE"); }
        }

        [Display(Name = "Pledge Sub Code")]
        public string CPLEDGESUBCODE
        {
            get { return _CPLEDGESUBCODE; }
            set { SetValue(ref _CPLEDGESUBCODE, value, "CPLEDGESUBCODE"); }
        }

        [Display(Name = "Pledge Sub Type")]
        public string CPLEDGESUBTYPE
        {
            get { return _CPLEDGESUBTYPE; }
            set { SetValue(ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE"); }
        }

        /// <summary>
        /// Before any assignment this getter and DDATEOFRECEIPT both return DefaultValue.Date, from
        /// the field initializers.
        /// </summary>
        [Display(Name = "Confiscate Date")]
        public DateTime DCONFISCATEDATE
        {
            get { return _DCONFISCATEDATE; }
            set { SetValue(ref _DCONFISCATEDATE, value, "DCONFISCATEDATE"); }
        }

        [Display(Name = "Receipt Date")]
        public DateTime DDATEOFRECEIPT
        {
            get { return _DDATEOFRECEIPT; }
            set { SetValue(ref _DDATEOFRECEIPT, value, "DDATEOFRECEIPT"); }
        }

        [Display(Name = "Internal Slip No.")]
        public string CINTERNALSLIPNO
        {
            get { return _CINTERNALSLIPNO; }
            set { SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO"); }
        }

        [Display(Name = "Remarks")]
        public string CREMARKS
        {
            get { return _CREMARKS; }
            set { SetValue(ref _CREMARKS, value, "CREMARKS"); }
        }

        /// <summary>
        /// Quantities are doubles, so fractional quantities are accepted and sums can carry
        /// rounding error. 0.1 + 0.2 gives 0.30000000000000004, so testing a summed quantity
        /// against an available quantity by exact equality can fail.
        /// </summary>
        [Display(Name = "Confiscate Quantity")]
        public double NCONFISCATEQTY
        {
            get { return _NCONFISCATEQTY; }
            set { SetValue(ref _NCONFISCATEQTY, value, "NCONFISCATEQTY"); }
        }

        /// <summary>
        /// Reading this into a plain double needs a null check or GetValueOrDefault(), which turns
        /// null into 0.
        /// </summary>
        [Display(Name = "Confiscate Value")]
        public double? NCONFISCATEVALUE
        {
            get { return _NCONFISCATEVALUE; }
            set { SetValue(ref _NCONFISCATEVALUE, value, "NCONFISCATEVALUE"); }
        }

        /// <summary>
        /// NAVAILABLEQTY, NPLEDGEQUANTITY and NPLEDGEVALUE are nullable, while the two totals below
        /// are not. NPLEDGEQUANTITY + NTOTCONFISCATEQTY is therefore null whenever NPLEDGEQUANTITY
        /// is null: null + 50 gives null.
        /// </summary>
        [Display(Name = "Available Quantity")]
        public double? NAVAILABLEQTY
        {
            get { return _NAVAILABLEQTY; }
            set { SetValue(ref _NAVAILABLEQTY, value, "NAVAILABLEQTY"); }
        }
        [Display(Name = "Pledge Quantity")]
        public double? NPLEDGEQUANTITY
        {
            get { return _NPLEDGEQUANTITY; }
            set { SetValue(ref _NPLEDGEQUANTITY, value, "NPLEDGEQUANTITY"); }
        }

        [Display(Name = "Pledge Value")]
        public double? NPLEDGEVALUE
        {
            get { return _NPLEDGEVALUE; }
            set { SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); }
        }

        /// <summary>
        /// Never reads null: an instance not filled from data reports 0, which cannot be told apart
        /// from a real total of 0.
        /// </summary>
        [Display(Name = "Total Unpledge Quantity")]
        public double NTOTUNPLEDGEQTY
        {
            get { return _NTOTUNPLEDGEQTY; }
            set { SetValue(ref _NTOTUNPLEDGEQTY, value, "NTOTUNPLEDGEQTY"); }
        }

        [Display(Name = "Total Confiscate Quantity")]
        public double NTOTCONFISCATEQTY
        {
            get { return _NTOTCONFISCATEQTY; }
            set { SetValue(ref _NTOTCONFISCATEQTY, value, "NTOTCONFISCATEQTY"); }
        }

        [Display(Name = "cpledgorboid")]
        public string CPLEDGORBOID
        {
            get { return _CPLEDGORBOID; }
            set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); }
        }

        [Display(Name = "cclientname")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        /// <summary>
        /// Comparing a null date with any date using &lt; or &gt; yields false. A filter such as
        /// DDATEOFPLEDGE &lt; someDate therefore skips rows with no pledge date.
        /// </summary>
        [Display(Name = "ddateofpledge")]
        public DateTime? DDATEOFPLEDGE
        {
            get { return _DDATEOFPLEDGE; }
            set { SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE"); }
        }

        [Display(Name = "dpledgeexpdate")]
        public DateTime? DPLEDGEEXPDATE
        {
            get { return _DPLEDGEEXPDATE; }
            set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); }
        }

        [Display(Name = "ISIS Code")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
        }

        [Display(Name = "ISIN Name")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
        }

        [Display(Name = "cpledgeeboid")]
        public string CPLEDGEEBOID
        {
            get { return _CPLEDGEEBOID; }
            set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
        }

        [Display(Name = "cagreementno")]
        public string CAGREEMENTNO
        {
            get { return _CAGREEMENTNO; }
            set { SetValue(ref _CAGREEMENTNO, value, "CAGREEMENTNO"); }
        }

        /// <summary>
        /// Stored and returned as given. Unlike NFIRMNUMBER, a 0 here reads back as 0.
        /// </summary>
        [Display(Name = "Confiscate Transaction")]
        public int NCONSUBTRANSACTION
        {
            get
            {
                return _NCONSUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NCONSUBTRANSACTION, value, "NCONSUBTRANSACTION");
            }
        }
        /// <summary>
        /// Has no Display attribute, so no label is supplied for it here. The same holds for
        /// CurrFormState, CMAKER, CFEESCODE and NINVOCATIONAMT.
        /// </summary>
        public int NPLEDGESUBTRANSACTION
        {
            get
            {
                return _NPLEDGESUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NPLEDGESUBTRANSACTION, value, "NPLEDGESUBTRANSACTION");
            }
        }

        [Display(Name = "Security Type")]
        public string CSECURITYTYPE
        {
            get { return _CSECURITYTYPE; }
            set { SetValue(ref _CSECURITYTYPE, value, "CSECURITYTYPE"); }
        }

        [Display(Name = "Pledge Status")]
        public string CPLEDGESTATUS
        {
            get { return _CPLEDGESTATUS; }
            set { SetValue(ref _CPLEDGESTATUS, value, "CPLEDGESTATUS"); }
        }

        /// <summary>
        /// Backed by its own field, separate from NCONFISCATEQTY. Setting NCONFISCATEQTY to 100
        /// leaves this at null, and setting this leaves NCONFISCATEQTY unchanged.
        /// </summary>
        [Display(Name = "nconfiscatequantity")]
        public double? NCONFISCATEQUANTITY
        {
            get { return _NCONFISCATEQUANTITY; }
            set { SetValue(ref _NCONFISCATEQUANTITY, value, "NCONFISCATEQUANTITY"); }
        }

        /// <summary>
        /// A free string. No list of allowed states is checked here.
        /// </summary>
        public string CurrFormState
        {
            get { return _CurrFormState; }
            set { SetValue(ref _CurrFormState, value, "CurrFormState"); }
        }
        /// <summary>
        /// NAVALQTYCAL, NCONFISCATEQTYOLD and NCONFISCATEVALOLD are plain stored values. Nothing in
        /// this class computes them from, or keeps them in step with, NAVAILABLEQTY, NCONFISCATEQTY
        /// or NCONFISCATEVALUE.
        /// </summary>
        [Display(Name = "Availble Qty Cal")]
        public double? NAVALQTYCAL
        {
            get { return _NAVALQTYCAL; }
            set { SetValue(ref _NAVALQTYCAL, value, "NAVALQTYCAL"); }
        }

        [Display(Name = "Confiscate Qty Old")]
        public double? NCONFISCATEQTYOLD
        {
            get { return _NCONFISCATEQTYOLD; }
            set { SetValue(ref _NCONFISCATEQTYOLD, value, "NCONFISCATEQTYOLD"); }
        }

        [Display(Name = "Confiscate Value Old")]
        public double? NCONFISCATEVALOLD
        {
            get { return _NCONFISCATEVALOLD; }
            set { SetValue(ref _NCONFISCATEVALOLD, value, "NCONFISCATEVALOLD"); }
        }
        public string CMAKER
        {
            get { return _CMAKER; }
            set { SetValue(ref _CMAKER, value, "CMAKER"); }
        }
        public string CFEESCODE
        {
            get { return _CFEESCODE; }
            set { SetValue(ref _CFEESCODE, value, "CFEESCODE"); }
        }
        /// <summary>
        /// Non-nullable, so it reads 0 until assigned, and a 0 cannot be told apart from an amount
        /// never set.
        /// </summary>
        public double NINVOCATIONAMT
        {
            get { return _NINVOCATIONAMT; }
            set { SetValue(ref _NINVOCATIONAMT, value, "NINVOCATIONAMT"); }
        }

        /// <summary>
        /// An int with no fallback, so an unset id reads 0. It has no counterpart in the other two
        /// classes.
        /// </summary>
        [Display(Name = "CC ID")]
        public int NCCID
        {
            get { return _NCCID; }
            set { SetValue(ref _NCCID, value, "NCCID"); }
        }

        /// <summary>
        /// Reads 0 until set. The setter passes any int on to SetValue unchanged.
        /// </summary>
        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get { return _NCONSENTFLAG; }
            set { SetValue(ref _NCONSENTFLAG, value, "NCONSENTFLAG"); }
        }

        [Display(Name = "CEXCHANGEID")]
        public string CEXCHANGEID
        {
            get { return _CEXCHANGEID; }
            set { SetValue(ref _CEXCHANGEID, value, "CEXCHANGEID"); }
        }

        [Display(Name = "CUCC")]
        public string CUCC
        {
            get { return _CUCC; }
            set { SetValue(ref _CUCC, value, "CUCC"); }
        }

        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get { return _CSEGMENTCODE; }
            set { SetValue(ref _CSEGMENTCODE, value, "CSEGMENTCODE"); }
        }

        [Display(Name = "CCMID")]
        public string CCMID
        {
            get { return _CCMID; }
            set { SetValue(ref _CCMID, value, "CCMID"); }
        }

        [Display(Name = "CTMID")]
        public string CTMID
        {
            get { return _CTMID; }
            set { SetValue(ref _CTMID, value, "CTMID"); }
        }

        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get { return _CLINKSTATUS; }
            set { SetValue(ref _CLINKSTATUS, value, "CLINKSTATUS"); }
        }
    }

    /// <summary>
    /// Mixes two kinds of property. The first six are auto-properties whose assignment stores
    /// directly and never calls SetValue, while the consent group goes through SetValue as in
    /// ConfiscateSC. Whatever SetValue does on assignment therefore happens for the consent
    /// properties but not for NFirmNumber, NSequenceNo, CClientBoid, ICoption, CFilename or
    /// WindowType.
    /// </summary>
    public class ConfiscateParam : ModelBase<ConfiscateParam>
    {
        /// <summary>
        /// Unlike ConfiscateSC.NFIRMNUMBER, a 0 here stays 0, with no DefaultValue.FirmNumber
        /// substituted.
        /// </summary>
        public int NFirmNumber { get; set; }
        /// <summary>
        /// A long, the same type as NPLEDGESEQUENCENO in the other two classes, so assigning
        /// between them needs no cast.
        /// </summary>
        public long NSequenceNo { get; set; }

        public string CClientBoid { get; set; }
        public string ICoption { get; set; }
        public string CFilename { get; set; }
        public string WindowType { get; set; }

        /// <summary>
        /// These seven properties repeat ConfiscateSC's consent group with the same names, types
        /// and labels. A type or label change made there has to be repeated here and in
        /// ConsfiscateHelpSC.
        /// </summary>
        private Int32 _NCONSENTFLAG;
        private string _CEXCHANGEID;
        private string _CUCC;
        private string _CSEGMENTCODE;
        private string _CCMID;
        private string _CTMID;
        private string _CLINKSTATUS;

        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get { return _NCONSENTFLAG; }
            set { SetValue(ref _NCONSENTFLAG, value, "NCONSENTFLAG"); }
        }

        [Display(Name = "CEXCHANGEID")]
        public string CEXCHANGEID
        {
            get { return _CEXCHANGEID; }
            set { SetValue(ref _CEXCHANGEID, value, "CEXCHANGEID"); }
        }

        [Display(Name = "CUCC")]
        public string CUCC
        {
            get { return _CUCC; }
            set { SetValue(ref _CUCC, value, "CUCC"); }
        }

        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get { return _CSEGMENTCODE; }
            set { SetValue(ref _CSEGMENTCODE, value, "CSEGMENTCODE"); }
        }

        [Display(Name = "CCMID")]
        public string CCMID
        {
            get { return _CCMID; }
            set { SetValue(ref _CCMID, value, "CCMID"); }
        }

        [Display(Name = "CTMID")]
        public string CTMID
        {
            get { return _CTMID; }
            set { SetValue(ref _CTMID, value, "CTMID"); }
        }

        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get { return _CLINKSTATUS; }
            set { SetValue(ref _CLINKSTATUS, value, "CLINKSTATUS"); }
        }
    }

    /// <summary>
    /// One lookup row with its own copy of the pledge fields, whose labels are just the property
    /// names. Most names and types match ConfiscateSC, but the quantity is named NQUANTITY rather
    /// than NPLEDGEQUANTITY. There is also no NPLEDGEVALUE or either total, so copying by property
    /// name leaves those unmatched.
    /// </summary>
    public class ConsfiscateHelpSC : ModelBase<ConsfiscateHelpSC>
    {
        private long _NSERIALNO;
        private long _NPLEDGESEQUENCENO;
        private string _CSECURITYTYPE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        /// <summary>
        /// Nullable like the quantities in ConfiscateSC, so a row with no quantity reads null
        /// rather than 0.
        /// </summary>
        private double? _NQUANTITY;
        private double? _NAVAILABLEQTY;
        private string _CPLEDGORBOID;
        private string _CCLIENTNAME;
        private DateTime? _DDATEOFPLEDGE;
        private DateTime? _DPLEDGEEXPDATE;
        private string _CPLEDGEEBOID;
        private string _CAGREEMENTNO;
        private int _NFIRMNUMBER;

        private Int32 _NCONSENTFLAG;
        private string _CEXCHANGEID;
        private string _CUCC;
        private string _CSEGMENTCODE;
        private string _CCMID;
        private string _CTMID;
        private string _CLINKSTATUS;

        [Display(Name = "NSERIALNO")]
        public long NSERIALNO
        {
            get { return _NSERIALNO; }
            set { SetValue(ref _NSERIALNO, value, "NSERIALNO"); }
        }

        [Display(Name = "NPLEDGESEQUENCENO")]
        public long NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); }
        }

        [Display(Name = "CSECURITYTYPE")]
        public string CSECURITYTYPE
        {
            get { return _CSECURITYTYPE; }
            set { SetValue(ref _CSECURITYTYPE, value, "CSECURITYTYPE"); }
        }

        [Display(Name = "CISINCODE")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
        }

        [Display(Name = "CISINSHORTNAME")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
        }

        /// <summary>
        /// NQUANTITY and NAVAILABLEQTY are both nullable, so NQUANTITY - NAVAILABLEQTY gives null
        /// if either is null: 100 - null is null.
        /// </summary>
        [Display(Name = "NQUANTITY")]
        public double? NQUANTITY
        {
            get { return _NQUANTITY; }
            set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); }
        }

        [Display(Name = "NAVAILABLEQTY")]
        public double? NAVAILABLEQTY
        {
            get { return _NAVAILABLEQTY; }
            set { SetValue(ref _NAVAILABLEQTY, value, "NAVAILABLEQTY"); }
        }

        [Display(Name = "CPLEDGORBOID")]
        public string CPLEDGORBOID
        {
            get { return _CPLEDGORBOID; }
            set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); }
        }

        [Display(Name = "CCLIENTNAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        /// <summary>
        /// Starts as null and stays null until assigned. Unlike ConfiscateSC's confiscation date,
        /// there is no DefaultValue.Date initializer.
        /// </summary>
        [Display(Name = "DDATEOFPLEDGE")]
        public DateTime? DDATEOFPLEDGE
        {
            get { return _DDATEOFPLEDGE; }
            set { SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE"); }
        }

        [Display(Name = "DPLEDGEEXPDATE")]
        public DateTime? DPLEDGEEXPDATE
        {
            get { return _DPLEDGEEXPDATE; }
            set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); }
        }

        [Display(Name = "CPLEDGEEBOID")]
        public string CPLEDGEEBOID
        {
            get { return _CPLEDGEEBOID; }
            set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
        }

        [Display(Name = "CAGREEMENTNO")]
        public string CAGREEMENTNO
        {
            get { return _CAGREEMENTNO; }
            set { SetValue(ref _CAGREEMENTNO, value, "CAGREEMENTNO"); }
        }

        /// <summary>
        /// Returns exactly the stored value, with no default firm substituted for 0. A 0 copied
        /// from here into ConfiscateSC.NFIRMNUMBER reads back there as DefaultValue.FirmNumber.
        /// </summary>
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        /// <summary>
        /// Same consent group as in the other two classes. Each setter hands its value to SetValue
        /// without changing it.
        /// </summary>
        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get { return _NCONSENTFLAG; }
            set { SetValue(ref _NCONSENTFLAG, value, "NCONSENTFLAG"); }
        }

        [Display(Name = "CEXCHANGEID")]
        public string CEXCHANGEID
        {
            get { return _CEXCHANGEID; }
            set { SetValue(ref _CEXCHANGEID, value, "CEXCHANGEID"); }
        }

        [Display(Name = "CUCC")]
        public string CUCC
        {
            get { return _CUCC; }
            set { SetValue(ref _CUCC, value, "CUCC"); }
        }

        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get { return _CSEGMENTCODE; }
            set { SetValue(ref _CSEGMENTCODE, value, "CSEGMENTCODE"); }
        }

        [Display(Name = "CCMID")]
        public string CCMID
        {
            get { return _CCMID; }
            set { SetValue(ref _CCMID, value, "CCMID"); }
        }

        [Display(Name = "CTMID")]
        public string CTMID
        {
            get { return _CTMID; }
            set { SetValue(ref _CTMID, value, "CTMID"); }
        }

        /// <summary>
        /// A free string here as in the other classes. The setter passes any value, including null,
        /// to SetValue.
        /// </summary>
        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get { return _CLINKSTATUS; }
            set { SetValue(ref _CLINKSTATUS, value, "CLINKSTATUS"); }
        }
    }
}
