/*
 * Holds one early pay-in slip as a flat set of properties: slip number, dates, ISIN, quantity,
 * exchange and settlement codes, the early pay-in and client BOIDs, maker, checker and
 * dormant-account approvals, and payment, cheque and UCC details. Every property has the same
 * shape: the getter returns a private backing field, and the setter hands that field by reference,
 * the new value and the property's own name to SetValue, inherited from ModelBase. No property
 * reads or writes another, so values can be assigned in any order, and nothing is derived or
 * validated here. Display attributes supply the labels and keep the two raw identifier properties
 * out of generated views.
 */
using System;
using System.ComponentModel.DataAnnotations;



namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// Passes itself as the type argument of ModelBase, as InterdepositorySC does. The two classes
    /// share most property names and labels, but they are separate types and this code has no
    /// conversion between them.
    /// </summary>
    public class EarlyPayInSC  : ModelBase< EarlyPayInSC>
    {
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue, so a slip built without dates reports that
        /// value rather than an empty one. Numeric fields start at zero and string fields at null.
        /// </summary>
        private DateTime _DDATEOFISSUE;
        private DateTime _DEXECUTIONDATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        /// <summary>
        /// Quantity is a double, so fractional amounts are accepted, and no range or sign check is
        /// made.
        /// </summary>
        private double _NQUANTITY;
        private string _CEXCHANGEID;
        private String _CMARKETTYPEDESC;
        private String _CSETTLEMENTTYPE;
        private string _CCMID;
        private string _CEARLYPAYINBOID;
        private String _CSTATUSFLAG;
        private String _CREVERIFY;       
        private String _CINSTRUCTIONREFERENCENO;
       
        private String _CMAKER;
        private String _CCHECKER;
        private String _CRECHECKER;
        private String _CDORMANTCHECKER;
        private String _CDORMANTVERIFY;
        private Int32 _NENTRYMETHOD;
        private Double _NTOTALCLOSINGRATE;
        private string _CCLIENTBOID;
        private String _CCLIENTNAME;
        private DateTime _DINSTRUCTIONDATETIME;
        /// <summary>
        /// Text copy of the instruction date, kept in its own field apart from
        /// _DINSTRUCTIONDATETIME; nothing in this class keeps the two in step.
        /// </summary>
        private string _CINSTRUCTIONDATETIME;
        private Int32 _NTRANSACTION;
        private Int32 _NSUBTRANSACTION;
        /// <summary>
        /// The numeric slip serial. _CSERIALNO holds a text form on its own, so setting one leaves
        /// the other unchanged.
        /// </summary>
        private Int64 _NSERIALNO;
        private String _CEXCHANGECODE;
        private String _CSERIALNO;
        private Double _NVALUE;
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
        




        [Display (Name = "Slip No")]
        public string CSERIALNO
        {
            get
            {
                return _CSERIALNO;
            }
            set
            {
                // The name literal matches the property name. The compiler does not check it, so
                // renaming the property without editing the string leaves SetValue receiving the
                // old name.
                SetValue(ref _CSERIALNO, value, "CSERIALNO");
            }
        }
        /// <summary>
        /// AutoGenerateField = false stops UI code that builds fields from Display metadata from
        /// creating one for this property, so a generated view shows the slip through CSERIALNO
        /// instead.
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
        /// The execution date is stored apart from the issue date, and no order between the two is
        /// enforced.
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
        /// Hidden exchange identifier. The visible Exchange column comes from CEXCHANGECODE, a
        /// separate field that is set independently.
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
        public string CEXCHANGECODE
        {
            get
            {
                return _CEXCHANGECODE;
            }
            set
            {
                SetValue(ref _CEXCHANGECODE, value, "CEXCHANGECODE");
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
        /// CMID is held as text and shown under its label as given. The UCC CM ID further down is a
        /// separate field.
        /// </summary>
        [Display(Name = "CMID")]
        public string CCMID
        {
            get
            {
                return _CCMID;
            }
            set
            {
                SetValue(ref _CCMID, value, "CCMID");
            }
        }
        /// <summary>
        /// The early pay-in BOID and CCLIENTBOID are separate strings. Nothing here requires them
        /// to match or to differ.
        /// </summary>
        [Display(Name = "Early Pay In BOID")]
        public string CEARLYPAYINBOID
        {
            get
            {
                return _CEARLYPAYINBOID;
            }
            set
            {
                SetValue(ref _CEARLYPAYINBOID, value, "CEARLYPAYINBOID");
            }
        }
        /// <summary>
        /// Status, re-verify and dormant flags are free strings. This class neither defines nor
        /// checks the set of allowed codes.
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


       /// <summary>
       /// Labelled Dormant Transaction although the value is held in CDORMANTVERIFY. Generated
       /// views show the label, not the property name.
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
       /// Maker, checker and re-checker are stored as plain strings, and this class does not stop
       /// the same value from appearing in more than one of them.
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

      [Display(Name = "Re Checker")]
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
        /// Entry method is an Int32 that starts at zero. This class does not define what each value
        /// means.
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
        /// Total closing rate, quantity, NVALUE and the consideration amount sit side by side, and
        /// none is calculated from the others here, so changing quantity leaves NVALUE as it was.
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
        /// Both this DateTime and CINSTRUCTIONDATETIME carry the label Inst Date, so a generated
        /// view shows two columns with the same heading.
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
        /// Transaction and sub-transaction are integer codes held independently. No check ties a
        /// sub-transaction to its transaction.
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
        /// Value stays at whatever was last assigned. With quantity 100 and closing rate 25 it
        /// remains zero until set; it does not become 2500.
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
        /// The payment date is a string, unlike the DateTime dates above, so it is kept in whatever
        /// form is assigned and is never parsed or checked.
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
        /// The label reads Payment Transfee for the property CINSTPAYMENTTRANSFREE, and the text is
        /// held as given.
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
        /// The cheque number is text, so leading zeros in an assigned value are kept.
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
        /// The five UCC properties are independent strings, and none is checked against the
        /// exchange or CMID fields above.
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
        /// The slash in the label is display text only and has no effect on the name passed to
        /// SetValue.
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
