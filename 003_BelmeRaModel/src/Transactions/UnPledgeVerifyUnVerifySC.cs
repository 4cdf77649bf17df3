/*
 * Holds one pledge record for a verify or unverify screen, a plain parameter object for that
 * operation, and a row type for rejection remarks. UnPledgeVerifyUnVerifySC keeps each value in a
 * private field and writes it only through the inherited SetValue, passing the property name as a
 * string literal, so renaming a property means changing its literal too. Two members apply
 * defaults: the firm number getter falls back when the stored value is zero, and the window-type
 * setter never stores null or empty text. The other two classes are plain auto-property bags with
 * no defaults or checks.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Row model for one pledge entry; most properties carry a Display name spelled like the
    /// property itself.
    /// </summary>
    public class UnPledgeVerifyUnVerifySC : ModelBase<UnPledgeVerifyUnVerifySC>
    {
        #region PrivateVariable
        /// <summary>
        /// Typed window selector, kept apart from _CWindowType, which holds a text form; nothing in
        /// the class links the two, so a caller that sets one must keep the other in step.
        /// </summary>
        private WindowType _WindowType;
        private double _ninvocationamt;
        private long _NSERIALNO;
        private int _NSUBTRANSACTION;
        private DateTime _DDATEOFPLEDGE;
        private string _CPLEDGORBOID;
        private string _CPLEDGEEBOID;
        private string _CPLEDGETYPE;
        private string _CSECURITYTYPE;
        private string _CPLEDGESUBTYPE;
        private DateTime _DPLEDGEEXPDATE;
        private string _CISINCODE;
        private string _CAGREEMENTNO;
        private double _NQUANTITY;
        private double _NPLEDGEVALUE;
        private string _CCLIENTNAME;
        private long _NTRANSACTION;
        private string _CMAKER;
        private string _CVERIFY;
        private string _CISINSHORTNAME;
        private int _NFIRMNUMBER;
        private string _CPLEDGEENAME;
        private int _NPLEDGESEQUENCENO;
        private string _CINTERNALSLIPNO;
        private string _CPLEDGECODE;
        private string _CPLEDGESUBCODE;
        private string _CWindowType;
        #endregion

        [Display(Name = "CPLEDGEENAME")]
        public string CPLEDGEENAME { get { return _CPLEDGEENAME; } set { SetValue(ref _CPLEDGEENAME, value, "CPLEDGEENAME"); } }

        /// <summary>
        /// A stored 0 reads back as DefaultValue.FirmNumber, and 0 is also the int default, so an
        /// unset firm number takes the fallback too; e.g. after setting 0 the getter returns
        /// DefaultValue.FirmNumber, after setting 12 it returns 12. The setter still stores the 0,
        /// so the fallback is applied on every read.
        /// </summary>
        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        /// <summary>
        /// Backed by _CCHECKER, which is declared at the bottom of the class with an initializer,
        /// so this reads string.Empty rather than null until it is assigned.
        /// </summary>
        [Display(Name = "CCHECKER")]
        public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, "CCHECKER"); } }

        [Display(Name = "CSECURITYTYPE")]
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value, "CSECURITYTYPE"); } }

        [Display(Name = "NSERIALNO")]
        public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, "NSERIALNO"); } }

        [Display(Name = "NSUBTRANSACTION")]
        public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, "NSUBTRANSACTION"); } }

        [Display(Name = "DDATEOFPLEDGE")]
        public DateTime DDATEOFPLEDGE { get { return _DDATEOFPLEDGE; } set { SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE"); } }

        [Display(Name = "CPLEDGORBOID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }

        /// <summary>
        /// Unlike its neighbours, this property carries no Display attribute.
        /// </summary>
        public double ninvocationamt { get { return _ninvocationamt; } set { SetValue(ref _ninvocationamt, value, "ninvocationamt"); } }
        [Display(Name = "CPLEDGEEBOID")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }

        [Display(Name = "CPLEDGETYPE")]
        public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, "CPLEDGETYPE"); } }

        [Display(Name = "CPLEDGESUBTYPE")]
        public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE"); } }

        [Display(Name = "DPLEDGEEXPDATE")]
        public DateTime DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); } }

        [Display(Name = "CISINCODE")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }

        [Display(Name = "CAGREEMENTNO")]
        public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, "CAGREEMENTNO"); } }

        [Display(Name = "NQUANTITY")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }

        [Display(Name = "NPLEDGEVALUE")]
        public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); } }

        [Display(Name = "CCLIENTNAME")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }

        [Display(Name = "NTRANSACTION")]
        public long NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, "NTRANSACTION"); } }

        [Display(Name = "CMAKER")]
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, "CMAKER"); } }

        [Display(Name = "CVERIFY")]
        public string CVERIFY { get { return _CVERIFY; } set { SetValue(ref _CVERIFY, value, "CVERIFY"); } }

        [Display(Name = "CISINSHORTNAME")]
        public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); } }

        /// <summary>
        /// The Display name is lower-case while the property name is upper-case, so code that
        /// matches on the display name must use the lower-case spelling.
        /// </summary>
        [Display(Name = "npledgesequenceno")]
        public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }

        [Display(Name = "cinternalslipno")]
        public string CINTERNALSLIPNO { get { return _CINTERNALSLIPNO; } set { SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO"); } }


        /// <summary>
        /// The properties from here to the end of the class carry no Display attribute.
        /// </summary>
        public WindowType WindowType { get { return _WindowType; } set { SetValue(ref _WindowType, value, "WindowType"); } }

        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, "CPLEDGECODE"); } }

        public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, "CPLEDGESUBCODE"); } }

        /// <summary>
        /// Starts at DefaultValue.Date through the field initializer below, whereas DDATEOFPLEDGE
        /// and DPLEDGEEXPDATE start at DateTime.MinValue.
        /// </summary>
        public DateTime TransactionDate { get { return _TransactionDate; } set { SetValue(ref _TransactionDate, value, "TransactionDate"); } }

        /// <summary>
        /// Null or empty input is replaced by a single space before SetValue runs, so after any
        /// assignment this never reads null or empty; e.g. setting "" or null stores " ", while
        /// "AB" or "  " is stored unchanged. Before the first assignment the field is still null,
        /// because the replacement only happens in the setter.
        /// </summary>
        public string CWindowType { get { return _CWindowType; } set { value = value == string.Empty || value == null ? " " : value; SetValue(ref _CWindowType, value, "CWindowType"); } }

        #region Private Variables
        /// <summary>
        /// Field initializers run at construction wherever they sit in the class, so these defaults
        /// already hold before any setter is called.
        /// </summary>
        private string _CCHECKER = string.Empty;
        private DateTime _TransactionDate = DefaultValue.Date;
        #endregion

    }

    /// <summary>
    /// Carries the inputs of one verify or unverify request; no property has a default, so
    /// FirmNumber starts at 0 and TransactionDate at DateTime.MinValue, without the fallback that
    /// NFIRMNUMBER applies above.
    /// </summary>
    public class UnPledgeVerifyUnVerifyParam
    {
        public int FirmNumber { get; set; }
        /// <summary>
        /// WindowType and WindowTypeString are both plain strings with nothing linking them, so
        /// each must be filled separately.
        /// </summary>
        public string WindowType { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Checker { get; set; }
        public string FileName { get; set; }
        public string VerifyOption { get; set; }
        public string FileType { get; set; }
        public string WindowTypeString { get; set; }
    }


    /// <summary>
    /// One rejection remark row; this is a plain class with no base type, so none of the SetValue
    /// handling or defaults above apply here.
    /// </summary>
    public class VerifyRejRemarkSC
    {
        public int NFirmNumber { get; set; }
        public string CRRFNUMBER { get; set; }
        public string CClientBoid { get; set; }
        public long NTRANSACTION { get; set; }
        public DateTime DENTRYDATE { get; set; }
        public string CISINCODE { get; set; }
        public string CISINNAME { get; set; }
        public double NQUANTITY { get; set; }
        public string CREJECTIONCODE { get; set; }
        public string CREMARKS { get; set; }
        public string CREJECTSTATUS { get; set; }
        public string CREJECTEDBY { get; set; }
        public DateTime DREJECTDATE { get; set; }
        /// <summary>
        /// Declared long here but int in UnPledgeVerifyUnVerifySC.NSUBTRANSACTION, so copying this
        /// value across needs an explicit narrowing cast.
        /// </summary>
        public long NSUBTRANSACTION { get; set; }
        public string WindowType { get; set; }
        public bool BDXWindowStatus { get; set; }
        public string CREJCODE { get; set; }
        public string CREJNAME { get; set; }
    }
}
