/*
 * Holds one inter-depository transfer slip. It carries the same slip, ISIN, quantity, exchange,
 * approval, client, payment and UCC properties as EarlyPayInSC, plus the counterparty depository
 * and account IDs, counter exchange, counter market type, counter settlement, a transfer remark
 * and a status description. Each property wraps a private backing field: its getter returns the
 * field, and its setter passes the field by reference, the new value and the property name to
 * SetValue from ModelBase. Properties never touch one another, so setting order does not matter,
 * and no value is computed, copied or validated within the class. DataAnnotations Display
 * attributes give the labels and keep NSERIALNO and CEXCHANGEID out of generated views.
 */
using System;
using System.ComponentModel.DataAnnotations;



namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// A separate type from EarlyPayInSC even where members share names, so code that handles both
    /// cannot treat one as the other without copying each property. It has no CCMID or
    /// CEARLYPAYINBOID, and it shows its exchange through CEXCHSHORTCODE.
    /// </summary>
    public class InterdepositorySC : ModelBase<InterdepositorySC>
    {
        /// <summary>
        /// DateTime fields start at DateTime.MinValue and numeric ones at zero, so a freshly built
        /// slip reports those until a value is assigned. Strings start at null.
        /// </summary>
        private DateTime _DDATEOFISSUE;
        private DateTime _DEXECUTIONDATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double _NQUANTITY;
        private string _CEXCHANGEID;
        private String _CMARKETTYPEDESC;
        private String _CSETTLEMENTTYPE;
        /// <summary>
        /// Counterparty depository and account identifiers, held as text apart from the client's
        /// own BOID in _CCLIENTBOID.
        /// </summary>
        private string _CCOUNTERDPID;
        private string _CCOUNTERBOID;
        private String _CSTATUSFLAG;
        private String _CCLIENTNAME;
        private String _CREVERIFY;
        private String _CINSTRUCTIONREFERENCENO;
        /// <summary>
        /// The status description is a separate string from _CSTATUSFLAG, so changing the flag does
        /// not update the description.
        /// </summary>
        private String _CSTATUSDESCRIPTION;
        private String _CMAKER;
        private String _CCHECKER;
        private String _CRECHECKER;
        private String _CDORMANTCHECKER;
        private String _CDORMANTVERIFY;
        private Int32 _NENTRYMETHOD;
        private Double _NTOTALCLOSINGRATE;
        private string _CCLIENTBOID;
        private DateTime _DINSTRUCTIONDATETIME;
        private string _CINSTRUCTIONDATETIME;
        private Int32 _NTRANSACTION;
        private Int32 _NSUBTRANSACTION;
        /// <summary>
        /// The exchange short code is what the Exchange label shows. The hidden _CEXCHANGEID is
        /// held independently.
        /// </summary>
        private String _CEXCHSHORTCODE;
        private String _CCOUNTERMARKETTYPE;
        private String _CCOUNTERSETTLEMENT;
        private String _COFFTRAN;
        /// <summary>
        /// Numeric serial kept beside the text slip number _CSERIALNO. Nothing in this class
        /// synchronises the two.
        /// </summary>
        private Int64 _NSERIALNO;
        private String _CSERIALNO;
        private Double _NVALUE;
        private String _CCOUNTEREXCHANGE;
        private Double _nconsiderationamt;
        public String _DINSTPAYMENTDATE;
        private String _CINSTPAYMENTDESC;
        private String _CINSTPAYMENTBANKAC;
        private String _CINSTPAYMENTBANKNAME;
        private String _CINSTPAYMENTBANKBRANCH;
        private String _CINSTPAYMENTTRANSFREE;
        private String _CINSTPAYMENTCHEQUENUMBER;
        private String _CUCCEXCHID;
        private String _CUCC;
        private String _CUCCSEGMENT;
        private String _CUCCCMID;
        private String _CUCCTMCPID;

        [Display(Name = "Slip No")]
        public string CSERIALNO
        {
            get
            {
                return _CSERIALNO;
            }
            set
            {
                // The quoted name matches the property. It is an ordinary string, so a rename that
                // is not applied to it goes unnoticed by the compiler.
                SetValue(ref _CSERIALNO, value, "CSERIALNO");
            }
        }
        /// <summary>
        /// AutoGenerateField = false excludes this property from generated fields, so automatic
        /// views show the slip through CSERIALNO.
        /// </summary>
        [Display(AutoGenerateField = false)]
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

        [Display(Name = "Date of Issue")]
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
        /// Execution date and issue date are independent values; nothing requires execution to fall
        /// on or after issue.
        /// </summary>
        [Display(Name = "Execution Date")]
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

        [Display(Name = "ISIN Code")]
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

        [Display(Name = "ISIN Shortname")]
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
        /// A double quantity: 12.5 is stored as given, and zero or negative values pass through
        /// unchecked.
        /// </summary>
        [Display(Name = "Quantity")]
        public Double NQUANTITY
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
        /// Hidden identifier. The visible exchange text lives in CEXCHSHORTCODE, not in the
        /// CEXCHANGECODE that EarlyPayInSC uses.
        /// </summary>
        [Display(AutoGenerateField = false)]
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


        [Display(Name = "Exchange")]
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


        [Display(Name = "Market Type")]
        public String CMARKETTYPEDESC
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



        /// <summary>
        /// Own-side settlement type. The counterparty's settlement is kept in CCOUNTERSETTLEMENT,
        /// with no check that the two agree.
        /// </summary>
        [Display(Name = "Settlement Type")]
        public String CSETTLEMENTTYPE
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

        /// <summary>
        /// Counter DPID and Counter BOID are free text, and neither their length nor their format
        /// is checked.
        /// </summary>
        [Display(Name = "Counter DPID")]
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

        [Display(Name = "Counter BOID")]
        public string CCOUNTERBOID
        {
            get
            {
                return _CCOUNTERBOID;
            }
            set
            {
                SetValue(ref _CCOUNTERBOID, value, "CCOUNTERBOID");
            }
        }

        /// <summary>
        /// The status flag is a plain string. The codes it may hold are not listed or enforced
        /// here.
        /// </summary>
        [Display(Name = "Status Flag")]
        public String CSTATUSFLAG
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

        [Display(Name = "Re Verify")]
        public String CREVERIFY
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


        [Display(Name = "Inst Ref No")]
        public String CINSTRUCTIONREFERENCENO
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

        /// <summary>
        /// Status Description is shown as its own column, and nothing here derives it from
        /// CSTATUSFLAG.
        /// </summary>
        [Display(Name = "Status Description")]
        public String CSTATUSDESCRIPTION
        {
            get
            {
                return _CSTATUSDESCRIPTION;
            }
            set
            {
                SetValue(ref _CSTATUSDESCRIPTION, value, "CSTATUSDESCRIPTION");
            }
        }



        /// <summary>
        /// The maker, checker and re-checker names are stored as given; this class does not require
        /// them to be different people.
        /// </summary>
        [Display(Name = "Maker")]
        public String CMAKER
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





        [Display(Name = "Checker")]
        public String CCHECKER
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

        [Display(Name = "ReChecker")]
        public String CRECHECKER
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
        /// The Dormant Transaction label belongs to CDORMANTVERIFY, and Dormant Checker to
        /// CDORMANTCHECKER. Both are strings with no allowed-value check.
        /// </summary>
        [Display(Name = "Dormant Transaction")]
        public String CDORMANTVERIFY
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
        public String CDORMANTCHECKER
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
        /// Entry method is an Int32 that defaults to zero. The codes it holds are not defined in
        /// this class.
        /// </summary>
        [Display(Name = "Entry Method")]
        public Int32 NENTRYMETHOD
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
        /// The total closing rate is stored as assigned and is not recomputed from quantity or
        /// value.
        /// </summary>
        [Display(Name = "Total Closing Rate")]
        public Double NTOTALCLOSINGRATE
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

        [Display(Name = "Client BOID")]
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

        [Display(Name = "Client Name")]
        public String CCLIENTNAME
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
        /// Shares the Inst Date label with CINSTRUCTIONDATETIME, so generated views show two
        /// columns with that heading. The DateTime and the string are separate fields.
        /// </summary>
        [Display(Name = "Inst Date")]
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

        [Display(Name = "Inst Date")]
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
        /// Transaction and sub-transaction codes are independent integers, and no pairing between
        /// them is checked.
        /// </summary>
        [Display(Name = "Transaction")]
        public Int32 NTRANSACTION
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

        [Display(Name = "Sub Transaction")]
        public Int32 NSUBTRANSACTION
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
        /// Counter exchange, counter market type and counter settlement describe the other side of
        /// the transfer. They are set independently of CEXCHSHORTCODE, CMARKETTYPEDESC and
        /// CSETTLEMENTTYPE.
        /// </summary>
        [Display(Name = "Counter Exchange")]
        public String CCOUNTEREXCHANGE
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



        [Display(Name = "Counter Market Type")]
        public String CCOUNTERMARKETTYPE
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


        [Display(Name = "Counter Settlement")]
        public String CCOUNTERSETTLEMENT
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


        /// <summary>
        /// Labelled Transf Remark although the property is named COFFTRAN. The string is stored as
        /// given, null included.
        /// </summary>
        [Display(Name = "Transf Remark")]
        public String COFFTRAN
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
        /// Value is not derived here. With quantity 40 and closing rate 10, NVALUE stays at its
        /// last assigned amount rather than becoming 400.
        /// </summary>
        [Display(Name = "Value")]
        public Double NVALUE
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

        // Payment and cheque details
        [Display(Name = "Consideration Amt")]
        public Double nconsiderationamt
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
        /// The payment date is held as a string, unlike the other dates, so any text is accepted
        /// and no parsing takes place.
        /// </summary>
        [Display(Name = "Payment Date")]
        public String DINSTPAYMENTDATE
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

        [Display(Name = "Payment Mode")]
        public String CINSTPAYMENTDESC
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

        [Display(Name = "Payment Bank Account")]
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

        [Display(Name = "Payment Bank Name")]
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

        [Display(Name = "Payment Bank Branch")]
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

        /// <summary>
        /// The property name CINSTPAYMENTTRANSFREE and the label Payment Transfee differ in
        /// spelling. Only the label appears in generated views.
        /// </summary>
        [Display(Name = "Payment Transfee")]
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

        /// <summary>
        /// Cheque number is text, so a value such as one with leading zeros keeps them.
        /// </summary>
        [Display(Name = "Cheque No")]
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
        /// The UCC exchange ID, UCC, segment, CM ID and TM/CP ID are independent strings, none
        /// checked against the exchange or counterparty fields above.
        /// </summary>
        [Display(Name = "UCC EXCH ID")]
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

        [Display(Name = "UCC")]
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

        [Display(Name = "UCC SEGMENT")]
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

        [Display(Name = "UCC CM ID")]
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

        /// <summary>
        /// The slash in this label is display text only. The name passed to SetValue is CUCCTMCPID.
        /// </summary>
        [Display(Name = "UCC TM/CP ID")]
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



















    }
}
