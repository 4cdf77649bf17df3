/*
 * Holds one on-market transfer slip using the same get-and-SetValue pattern as the off-market
 * record. It has CMID, CDSL probable status and a firm number in place of that record's
 * counterparty, off-market reason and error code properties. The only property with logic is
 * NFIRMNUMBER, whose getter substitutes DefaultValue.FirmNumber whenever the stored value is zero.
 * NSERIALNO, CEXCHANGEID and NFIRMNUMBER are kept out of generated columns. No assignment is
 * validated.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// Has no inheritance link to OffMarketSC, even though most property names and types match.
    /// Code that treats both records alike depends on those matching names, and changing a shared
    /// property in one class leaves the other unchanged.
    /// </summary>
    public class OnMarketSC : ModelBase<OnMarketSC>
    {
        /// <summary>
        /// Like the off-market record, the visible slip number is a string, while the long
        /// NSERIALNO below is hidden from generated columns. Neither is derived from the other.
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
                // Every setter in this class passes its field by reference together with a literal
                // equal to the property name. A rename that misses the literal goes unnoticed by
                // the compiler.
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
        /// The issue and execution dates are non-nullable. A record built without them holds
        /// DateTime.MinValue for each, and no ordering between the two is checked.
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

        /// <summary>
        /// The label here reads ISIN Shortname, whereas OffMarketSC uses ISIN ShortName, so grids
        /// of the two records show slightly different headers.
        /// </summary>
        [Display(Name="ISIN Shortname")]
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
        /// A double, so fractional quantities are kept as given. Zero or negative values are not
        /// refused here.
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

        /// <summary>
        /// The visible exchange column here is CEXCHANGECODE, whereas OffMarketSC uses
        /// CEXCHSHORTCODE for the same label. Code mapping both records has to use each class's own
        /// property name.
        /// </summary>
        [Display(Name="Exchange")]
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

        /// <summary>
        /// CCOUNTERDPID's place is taken here by CCMID, a string shown under the CMID label. It is
        /// separate from CUCCCMID near the end, and neither is filled from the other.
        /// </summary>
        [Display(Name="CMID")]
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

        [Display(Name="Inst Ref No")]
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

        /// <summary>
        /// Sits where the off-market record keeps its error code. It is a plain string with no set
        /// of allowed values in this class.
        /// </summary>
        [Display(Name="CDSL Probable Status")]
        public string CCDSLPROBABLESTATUS
        {
            get
            {
                return _CCDSLPROBABLESTATUS;
            }
            set
            {
                SetValue(ref _CCDSLPROBABLESTATUS, value, "CCDSLPROBABLESTATUS");
            }
        }

        /// <summary>
        /// Maker, checker and re-checker are independent strings, so one value may appear in
        /// several of them without objection from this class.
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
        /// The dormant verify and dormant checker strings are stored as given and are not linked to
        /// CREVERIFY or CRECHECKER.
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
        /// The entry method int reads 0 until set, and its meaning is not defined here.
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
        /// The same Inst Date label appears on this DateTime and on the string CINSTRUCTIONDATETIME
        /// below. Setting one leaves the other untouched.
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
        /// Hidden from generated columns, though a Name is still supplied, so code that reads the
        /// attribute directly still finds a label.
        /// </summary>
        [Display(Name="firmnumber", AutoGenerateField=false)]
        public int NFIRMNUMBER
        {
            get
            {
                // A stored 0 counts as unset. If the field holds 0, whether by default or by
                // assignment, the getter returns DefaultValue.FirmNumber; otherwise it returns the
                // stored number, so after setting 42 it returns 42. A 0 can therefore never be
                // read back.
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set
            {
                // Stores the raw value, including 0. The fallback is applied on every read rather
                // than once at assignment, so an unset record reports whatever
                // DefaultValue.FirmNumber holds at the time of reading.
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }

        /// <summary>
        /// NVALUE and nconsiderationamt are independent doubles. Neither is computed from NQUANTITY
        /// or NTOTALCLOSINGRATE in this class.
        /// </summary>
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
        /// The payment date is a string, so any text is accepted and nothing parses it on
        /// assignment.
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
        /// The payment mode and bank details that follow are independent strings. No combination of
        /// them is required for any mode.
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
        /// The UCC properties to the end of the class are plain strings, with no link to CCMID,
        /// CCLIENTBOID or the exchange properties.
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
        /// These are the backing fields used by the getters and passed by reference to SetValue.
        /// Their order differs from the property order without any effect.
        /// </summary>
        private DateTime _DDATEOFISSUE;
        private DateTime _DEXECUTIONDATE;
        private string _CISINCODE;
        private string _CISINSHORTNAME;
        private double _NQUANTITY;
        private string _CEXCHANGEID;
        private string _CMARKETTYPEDESC;
        private string _CSETTLEMENTTYPE;
        private string _CCMID;
        private string _CSTATUSFLAG;
        private string _CREVERIFY;
        private string _CINSTRUCTIONREFERENCENO;
        private string _CCDSLPROBABLESTATUS;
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
        /// <summary>
        /// Holds the raw firm number. Reading NFIRMNUMBER instead applies the zero fallback, since
        /// this field stays 0 until it is set.
        /// </summary>
        private int _NFIRMNUMBER;
        private long _NSERIALNO;
        private string _CEXCHANGECODE;
        private string _CSERIALNO;
        private double _NVALUE;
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
        /// This is the last backing field. A new property needs its field declared here and a
        /// setter passing the matching name literal.
        /// </summary>
        private string _CUCCTMCPID;

        #endregion       
    }
}
