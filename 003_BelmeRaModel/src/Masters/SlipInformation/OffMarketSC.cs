/*
 * Holds one off-market transfer slip as a flat set of properties. Each getter returns a private
 * backing field. Each setter hands that field by reference to the inherited SetValue, together
 * with the new value and the property's own name as a string literal. Display attributes from
 * DataAnnotations give each property its grid label. AutoGenerateField=false keeps NSERIALNO,
 * CCOUNTERDPID and CEXCHANGEID out of automatically generated columns while leaving them readable
 * in code. The class makes no checks, so formats, ranges and which fields must be present are all
 * left to the code that fills and reads it.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// Derives from ModelBase closed over its own type, which is where the SetValue used by every
    /// setter comes from. No constructor is declared, so a new instance starts with null strings,
    /// zero numbers and DateTime.MinValue dates until each setter is called.
    /// </summary>
    public class OffMarketSC : ModelBase<OffMarketSC>
    {
        /// <summary>
        /// The slip number in string form is the visible identifier, while the long NSERIALNO below
        /// is hidden from generated columns. Nothing in this class derives either one from the
        /// other, so each has to be assigned on its own.
        /// </summary>
        [Display(Name="Slip No")]
        public string CSERIALNO
        {
            get
            {
                return _CSERIALNO;
            }
            set
            {
                // The third argument is a string literal equal to the property's name, and every
                // setter here follows this pattern. The compiler does not check such literals, so
                // renaming a property means changing its literal by hand.
                SetValue(ref _CSERIALNO, value, "CSERIALNO");
            }
        }

        [Display(AutoGenerateField=false)]
        public long NSERIALNO
        {
            get
            {
                return _NSERIALNO;
            }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }

        /// <summary>
        /// CCOUNTERDPID is likewise left out of generated columns. The visible counterparty
        /// identifier is CCOUNTERCDSLBOID further down, and the two are set independently.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public string CCOUNTERDPID
        {
            get
            {
                return _CCOUNTERDPID;
            }
            set
            {
                SetValue(ref _CCOUNTERDPID, value, "CCOUNTERDPID");
            }
        }


        /// <summary>
        /// DateTime is a value type, so an issue date that was never assigned reads as
        /// DateTime.MinValue rather than null. Code that needs to detect a missing date has to
        /// compare against that value.
        /// </summary>
        [Display(Name="Date Of Issue")]
        public DateTime DDATEOFISSUE
        {
            get
            {
                return _DDATEOFISSUE;
            }
            set
            {
                SetValue(ref _DDATEOFISSUE, value, "DDATEOFISSUE");
            }
        }

        /// <summary>
        /// Also a non-nullable DateTime. Nothing here compares it with DDATEOFISSUE, so an
        /// execution date earlier than the issue date is stored without complaint.
        /// </summary>
        [Display(Name="Execution Date")]
        public DateTime DEXECUTIONDATE
        {
            get
            {
                return _DEXECUTIONDATE;
            }
            set
            {
                SetValue(ref _DEXECUTIONDATE, value, "DEXECUTIONDATE");
            }
        }

        /// <summary>
        /// Stored exactly as given, with no length or format check. The short name below is a
        /// separate field and is not looked up from this code.
        /// </summary>
        [Display(Name="ISIN Code")]
        public string CISINCODE
        {
            get
            {
                return _CISINCODE;
            }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }

        [Display(Name="ISIN ShortName")]
        public string CISINSHORTNAME
        {
            get
            {
                return _CISINSHORTNAME;
            }
            set
            {
                SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME");
            }
        }

        /// <summary>
        /// Quantity is a double, so fractional values such as 12.5 are stored unchanged. Zero and
        /// negative values are not rejected by this class.
        /// </summary>
        [Display(Name="Quantity")]
        public double NQUANTITY
        {
            get
            {
                return _NQUANTITY;
            }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }

        /// <summary>
        /// Hidden from generated columns, while CEXCHSHORTCODE carries the visible Exchange label.
        /// Setting one does not change the other.
        /// </summary>
        [Display(AutoGenerateField=false)]
        public string CEXCHANGEID
        {
            get
            {
                return _CEXCHANGEID;
            }
            set
            {
                SetValue(ref _CEXCHANGEID, value, "CEXCHANGEID");
            }
        }

        [Display(Name="Exchange")]
        public string CEXCHSHORTCODE
        {
            get
            {
                return _CEXCHSHORTCODE;
            }
            set
            {
                SetValue(ref _CEXCHSHORTCODE, value, "CEXCHSHORTCODE");
            }
        }

        /// <summary>
        /// The market type is kept as descriptive text, and the settlement type below it as a plain
        /// string. Neither is checked against a list of allowed values here.
        /// </summary>
        [Display(Name="Market Type")]
        public string CMARKETTYPEDESC
        {
            get
            {
                return _CMARKETTYPEDESC;
            }
            set
            {
                SetValue(ref _CMARKETTYPEDESC, value, "CMARKETTYPEDESC");
            }
        }

        [Display(Name="Settlement Type")]
        public string CSETTLEMENTTYPE
        {
            get
            {
                return _CSETTLEMENTTYPE;
            }
            set
            {
                SetValue(ref _CSETTLEMENTTYPE, value, "CSETTLEMENTTYPE");
            }
        }

        [Display(Name="Counter CDSL BOID")]
        public string CCOUNTERCDSLBOID
        {
            get
            {
                return _CCOUNTERCDSLBOID;
            }
            set
            {
                SetValue(ref _CCOUNTERCDSLBOID, value, "CCOUNTERCDSLBOID");
            }
        }

        /// <summary>
        /// A free-form string shown under the off-market reason label. This property has no
        /// counterpart in OnMarketSC, so code handling both records cannot read it from the
        /// on-market type.
        /// </summary>
        [Display(Name="Off Mrk Trans. Reason")]
        public string COFFTRAN
        {
            get
            {
                return _COFFTRAN;
            }
            set
            {
                SetValue(ref _COFFTRAN, value, "COFFTRAN");
            }
        }

        /// <summary>
        /// The status, re-verify and two dormant properties are all strings, so whatever codes the
        /// workflow uses are stored verbatim. This class gives them no meaning and no default
        /// beyond null.
        /// </summary>
        [Display(Name="Status Flag")]
        public string CSTATUSFLAG
        {
            get
            {
                return _CSTATUSFLAG;
            }
            set
            {
                SetValue(ref _CSTATUSFLAG, value, "CSTATUSFLAG");
            }
        }

        [Display(Name="Re Verify")]
        public string CREVERIFY
        {
            get
            {
                return _CREVERIFY;
            }
            set
            {
                SetValue(ref _CREVERIFY, value, "CREVERIFY");
            }
        }

        /// <summary>
        /// Labelled Dormant Transaction, while CDORMANTCHECKER below is labelled Dormant Checker.
        /// Both are set independently of CREVERIFY and CRECHECKER.
        /// </summary>
        [Display(Name = "Dormant Transaction")]
        public string CDORMANTVERIFY
         {
             get
             {
                 return _CDORMANTVERIFY;
             }
        set
             {
                SetValue(ref _CDORMANTVERIFY, value, "CDORMANTVERIFY");
             }
        }

        [Display(Name = "Dormant Checker")]
        public string CDORMANTCHECKER
         {
             get
             {
                 return _CDORMANTCHECKER;
             }
             set
             {
                 SetValue(ref _CDORMANTCHECKER, value, "CDORMANTCHECKER");
             }
         }
        
        /// <summary>
        /// The instruction reference and the error code below are unrelated strings in this class.
        /// Null or empty values are stored as given.
        /// </summary>
        [Display(Name="Inst Ref No.")]
        public string CINSTRUCTIONREFERENCENO
        {
            get
            {
                return _CINSTRUCTIONREFERENCENO;
            }
            set
            {
                SetValue(ref _CINSTRUCTIONREFERENCENO, value, "CINSTRUCTIONREFERENCENO");
            }
        }

        [Display(Name="Error Code")]
        public string CERRORCODE
        {
            get
            {
                return _CERRORCODE;
            }
            set
            {
                SetValue(ref _CERRORCODE, value, "CERRORCODE");
            }
        }

        /// <summary>
        /// Maker, checker and re-checker are three separate strings. The class does not stop the
        /// same value being written to more than one of them, so separation between those roles, if
        /// required, is not enforced here.
        /// </summary>
        [Display(Name="Maker")]
        public string CMAKER
        {
            get
            {
                return _CMAKER;
            }
            set
            {
                SetValue(ref _CMAKER, value, "CMAKER");
            }
        }

        [Display(Name="Checker")]
        public string CCHECKER
        {
            get
            {
                return _CCHECKER;
            }
            set
            {
                SetValue(ref _CCHECKER, value, "CCHECKER");
            }
        }

        [Display(Name="Re Checker")]
        public string CRECHECKER
        {
            get
            {
                return _CRECHECKER;
            }
            set
            {
                SetValue(ref _CRECHECKER, value, "CRECHECKER");
            }
        }

        /// <summary>
        /// An int whose possible values are not defined in this class. It reads 0 until it is set.
        /// </summary>
        [Display(Name="Entry Method")]
        public int NENTRYMETHOD
        {
            get
            {
                return _NENTRYMETHOD;
            }
            set
            {
                SetValue(ref _NENTRYMETHOD, value, "NENTRYMETHOD");
            }
        }

        /// <summary>
        /// The total closing rate and NVALUE are independent doubles. Neither is computed from
        /// NQUANTITY here, so each has to be assigned directly.
        /// </summary>
        [Display(Name="Total Closing Rate")]
        public double NTOTALCLOSINGRATE
        {
            get
            {
                return _NTOTALCLOSINGRATE;
            }
            set
            {
                SetValue(ref _NTOTALCLOSINGRATE, value, "NTOTALCLOSINGRATE");
            }
        }

        [Display(Name="Client BOID")]
        public string CCLIENTBOID
        {
            get
            {
                return _CCLIENTBOID;
            }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }

        [Display(Name="Client Name")]
        public string CCLIENTNAME
        {
            get
            {
                return _CCLIENTNAME;
            }
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }

        /// <summary>
        /// The instruction date exists as this DateTime and also as the string
        /// CINSTRUCTIONDATETIME, under the same label. Assigning one does not update the other, so
        /// code that fills both has to keep them in agreement itself.
        /// </summary>
        [Display(Name = "Instruction Date")]
        public DateTime DINSTRUCTIONDATETIME
        {
            get
            {
                return _DINSTRUCTIONDATETIME;
            }
            set
            {
                SetValue(ref _DINSTRUCTIONDATETIME, value, "DINSTRUCTIONDATETIME");
            }
        }

        [Display(Name = "Instruction Date")]
        public string CINSTRUCTIONDATETIME
        {
            get
            {
                return _CINSTRUCTIONDATETIME;
            }
            set
            {
                SetValue(ref _CINSTRUCTIONDATETIME, value, "CINSTRUCTIONDATETIME");
            }
        }

        /// <summary>
        /// The transaction and sub-transaction codes are ints with no range check. Unset, both read
        /// 0.
        /// </summary>
        [Display(Name="Transaction")]
        public int NTRANSACTION
        {
            get
            {
                return _NTRANSACTION;
            }
            set
            {
                SetValue(ref _NTRANSACTION, value, "NTRANSACTION");
            }
        }

        [Display(Name="Sub Transaction")]
        public int NSUBTRANSACTION
        {
            get
            {
                return _NSUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NSUBTRANSACTION, value, "NSUBTRANSACTION");
            }
        }

        /// <summary>
        /// Counterparty exchange, market type and settlement are strings parallel to the slip's own
        /// exchange, market and settlement properties. Nothing copies values between the two
        /// groups.
        /// </summary>
        [Display(Name="Counter Exchange")]
        public string CCOUNTEREXCHANGE
        {
            get
            {
                return _CCOUNTEREXCHANGE;
            }
            set
            {
                SetValue(ref _CCOUNTEREXCHANGE, value, "CCOUNTEREXCHANGE");
            }
        }

        [Display(Name="Counter Market Type")]
        public string CCOUNTERMARKETTYPE
        {
            get
            {
                return _CCOUNTERMARKETTYPE;
            }
            set
            {
                SetValue(ref _CCOUNTERMARKETTYPE, value, "CCOUNTERMARKETTYPE");
            }
        }

        [Display(Name="Counter Settlement")]
        public string CCOUNTERSETTLEMENT
        {
            get
            {
                return _CCOUNTERSETTLEMENT;
            }
            set
            {
                SetValue(ref _CCOUNTERSETTLEMENT, value, "CCOUNTERSETTLEMENT");
            }
        }

        [Display(Name="Value")]
        public double NVALUE
        {
            get
            {
                return _NVALUE;
            }
            set
            {
                SetValue(ref _NVALUE, value, "NVALUE");
            }
        }

        /// <summary>
        /// The lower-case name appears as is in the setter literal. Anything that binds or maps by
        /// name has to use this exact casing.
        /// </summary>
        [Display(Name="Consideration Amt")]
        public double nconsiderationamt
        {
            get
            {
                return _nconsiderationamt;
            }
            set
            {
                SetValue(ref _nconsiderationamt, value, "nconsiderationamt");
            }
        }
     
        /// <summary>
        /// The payment date is kept as a string, unlike the DateTime issue and execution dates. Any
        /// text is accepted, and no parsing happens on assignment.
        /// </summary>
        [Display(Name="Payment Date")]
        public string DINSTPAYMENTDATE
        {
            get
            {
                return _DINSTPAYMENTDATE;
            }
            set
            {
                SetValue(ref _DINSTPAYMENTDATE, value, "DINSTPAYMENTDATE");
            }
        }
        
        /// <summary>
        /// The payment mode and the bank account, name, branch, transfee and cheque properties that
        /// follow are independent strings. The class does not require any of them to be set for a
        /// particular mode.
        /// </summary>
        [Display(Name="Payment Mode")]
        public string CINSTPAYMENTDESC
        {
            get
            {
                return _CINSTPAYMENTDESC;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTDESC, value, "CINSTPAYMENTDESC");
            }
        }

        [Display(Name="Payment Bank Account")]
        public string CINSTPAYMENTBANKAC
        {
            get
            {
                return _CINSTPAYMENTBANKAC;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTBANKAC, value, "CINSTPAYMENTBANKAC");
            }
        }

        [Display(Name="Payment Bank Name")]
        public string CINSTPAYMENTBANKNAME
        {
            get
            {
                return _CINSTPAYMENTBANKNAME;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTBANKNAME, value, "CINSTPAYMENTBANKNAME");
            }
        }

        [Display(Name="Payment Bank Branch")]
        public string CINSTPAYMENTBANKBRANCH
        {
            get
            {
                return _CINSTPAYMENTBANKBRANCH;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTBANKBRANCH, value, "CINSTPAYMENTBANKBRANCH");
            }
        }

        [Display(Name="Payment Transfee")]
        public string CINSTPAYMENTTRANSFREE
        {
            get
            {
                return _CINSTPAYMENTTRANSFREE;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTTRANSFREE, value, "CINSTPAYMENTTRANSFREE");
            }
        }

        [Display(Name="Cheque No")]
        public string CINSTPAYMENTCHEQUENUMBER
        {
            get
            {
                return _CINSTPAYMENTCHEQUENUMBER;
            }
            set
            {
                SetValue(ref _CINSTPAYMENTCHEQUENUMBER, value, "CINSTPAYMENTCHEQUENUMBER");
            }
        }

        /// <summary>
        /// The five UCC properties from here to the end of the class are plain strings. None of
        /// them is derived from CCLIENTBOID or from the exchange properties.
        /// </summary>
        [Display(Name="UCC EXCH ID")]
        public string CUCCEXCHID
        {
            get
            {
                return _CUCCEXCHID;
            }
            set
            {
                SetValue(ref _CUCCEXCHID, value, "CUCCEXCHID");
            }
        }

        [Display(Name="UCC")]
        public string CUCC
        {
            get
            {
                return _CUCC;
            }
            set
            {
                SetValue(ref _CUCC, value, "CUCC");
            }
        }



        [Display(Name="UCC SEGMENT")]
        public string CUCCSEGMENT       
        {
            get
            {
                return _CUCCSEGMENT;
            }
            set
            {
                SetValue(ref _CUCCSEGMENT, value, "CUCCSEGMENT");
            }
        }

        [Display(Name="UCC CM ID")]
        public string CUCCCMID
        {
            get
            {
                return _CUCCCMID;
            }
            set
            {
                SetValue(ref _CUCCCMID, value, "CUCCCMID");
            }
        }  

        [Display(Name="UCC TM/CP ID")]
        public string CUCCTMCPID
        {
            get
            {
                return _CUCCTMCPID;
            }
            set
            {
                SetValue(ref _CUCCTMCPID, value, "CUCCTMCPID");
            }
        }                     

        #region --Members--

        /// <summary>
        /// These are the backing fields read directly by the getters and passed by reference to
        /// SetValue. Their declaration order does not follow the property order, which has no
        /// effect on behaviour.
        /// </summary>
        private DateTime _DDATEOFISSUE;
        private DateTime _DEXECUTIONDATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double _NQUANTITY;
        private string _CEXCHANGEID;
        private string _CMARKETTYPEDESC;
        private string _CSETTLEMENTTYPE;
        private string _CCOUNTERCDSLBOID;
        private string _COFFTRAN;
        private string _CSTATUSFLAG;
        private string _CREVERIFY;
        private string _CINSTRUCTIONREFERENCENO;
        private string _CERRORCODE;
        private string _CMAKER;
        private string _CCHECKER;
        private string _CRECHECKER;
        private string _CDORMANTCHECKER;
        private string _CDORMANTVERIFY;
        private int _NENTRYMETHOD;
        private double _NTOTALCLOSINGRATE;
        private string _CCLIENTBOID;
        private string _CCLIENTNAME;
        private DateTime _DINSTRUCTIONDATETIME;
        private string _CINSTRUCTIONDATETIME;
        private int _NTRANSACTION;
        private int _NSUBTRANSACTION;
        private string _CEXCHSHORTCODE;
        private string _CCOUNTERMARKETTYPE;
        private string _CCOUNTERSETTLEMENT;
        private string _CCOUNTERDPID;
        private long _NSERIALNO;
        private string _CSERIALNO;
        private double _NVALUE;
        private string _CCOUNTEREXCHANGE;
        private double _nconsiderationamt;
        public string _DINSTPAYMENTDATE;
        private string _CINSTPAYMENTDESC;
        private string _CINSTPAYMENTBANKAC;
        private string _CINSTPAYMENTBANKNAME;
        private string _CINSTPAYMENTBANKBRANCH;
        private string _CINSTPAYMENTTRANSFREE;
        private string _CINSTPAYMENTCHEQUENUMBER;
        private string _CUCCEXCHID;
        private string _CUCC;
        private string _CUCCSEGMENT;
        private string _CUCCCMID;
        /// <summary>
        /// This is the last backing field. Adding a property means declaring its field here and
        /// writing a setter that passes the matching name literal.
        /// </summary>
        private string _CUCCTMCPID;

        #endregion       
    }
}
