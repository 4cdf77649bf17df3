/*
 * Holds one margin pledge request as a flat set of properties: the two account ids, several dates,
 * type and sub-type codes, maker and checker, status strings and exchange link fields. Every
 * property except ChkUcc keeps a private backing field and writes through the inherited SetValue,
 * passing its own name via nameof so the name handed over always matches the property. Most dates
 * start at DefaultValue.Date, the expiry at a fixed far-future value, and the firm number falls
 * back to DefaultValue.FirmNumber while unset, so a new record reads these values before anything
 * is assigned. The closing block of consent, UCC, segment, member and link properties repeats
 * those of ExternalMarginPledgeISINSC, so the two records can be filled from one source.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgeDetailsSC: ModelBase<ExternalMarginPledgeDetailsSC>
    {
        /// <summary>
        /// Plain auto-property and the only member that does not go through SetValue, so assigning
        /// it hands nothing to the base class; it has no link to CUCC in this class.
        /// </summary>
        public bool ChkUcc { get; set; }

        /// <summary>
        /// Nullable, so a number that was never assigned reads null rather than 0; callers must
        /// test HasValue before using it as a long, because reading .Value on null throws
        /// InvalidOperationException.
        /// </summary>
        private Nullable<long> _PRFNO;
        [Display(Name = "PRF NO")]
        public Nullable<long> PRFNO
        {
            get
            {
                return _PRFNO;
            }
            set
            {
                // nameof ties the passed name to the property at compile time; renaming the
                // property changes the text SetValue receives, so anything matching on the old
                // name stops matching. Every setter below follows this pattern.
                SetValue(ref _PRFNO, value, nameof(PRFNO));
            }
        }

        /// <summary>
        /// Starts at DefaultValue.Date rather than default(DateTime), so an untouched record
        /// carries that shared default; a test for "date not yet set" must compare against
        /// DefaultValue.Date, not DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE = DefaultValue.Date;
        [Display(Name = "dtransactiondate")]
        public DateTime DTRANSACTIONDATE
        {
            get
            {
                return _DTRANSACTIONDATE;
            }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE));
            }
        }

        private string _CPLEDGECODE;
        [Display(Name = "cpledgecode")]
        public string CPLEDGECODE
        {
            get
            {
                return _CPLEDGECODE;
            }
            set
            {
                SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE));
            }
        }

        private string _CPLEDGORBOID;
        [Display(Name = "cpledgorboid")]
        public string CPLEDGORBOID 
        {
            get
            {
                return _CPLEDGORBOID;
            }
            set
            {
                SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID));
            }
        }

        private string _CPLEDGEEBOID;
        [Display(Name = "CPLEDGEEBOID")]
        public string CPLEDGEEBOID 
        {
            get
            {
                return _CPLEDGEEBOID;
            }
            set
            {
                SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID));
            }
        }

        private DateTime _DDATEOFPLEDGE = DefaultValue.Date;
        [Display(Name = "ddateofpledge")]
        public DateTime DDATEOFPLEDGE
        {
            get
            {
                return _DDATEOFPLEDGE;
            }
            set
            {
                SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE));
            }
        }

        /// <summary>
        /// Unlike the other dates it starts at a fixed far-future value rather than
        /// DefaultValue.Date, so an expiry that is never assigned still lies after any pledge or
        /// transaction date earlier than that value.
        /// </summary>
        private DateTime _DPLEDGEEXPDATE = new DateTime(2999, 12, 31);
        [Display(Name = "dpledgeexpdate")]
        public DateTime DPLEDGEEXPDATE
        {
            get
            {
                return _DPLEDGEEXPDATE;
            }
            set
            {
                SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE));
            }
        }

        private string _CAGREEMENTNO;
        [Display(Name = "cagreementno")]
        public string CAGREEMENTNO 
        {
            get
            {
                return _CAGREEMENTNO;
            }
            set
            {
                SetValue(ref _CAGREEMENTNO, value, nameof(CAGREEMENTNO));
            }
        }

        private string _CSECURITYTYPE;
        [Display(Name = "csecuritytype")]
        public string CSECURITYTYPE 
        {
            get
            {
                return _CSECURITYTYPE;
            }
            set
            {
                SetValue(ref _CSECURITYTYPE, value, nameof(CSECURITYTYPE));
            }
        }

        private string _CCLIENTNAME;
        [Display(Name = "cclientname")]
        public string CCLIENTNAME 
        {
            get
            {
                return _CCLIENTNAME;
            }
            set
            {
                SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME));
            }
        }

        /// <summary>
        /// Value type, so it reads 0 until assigned; the security lines of
        /// ExternalMarginPledgeISINSC use their own NSUBTRANSACTION number.
        /// </summary>
        private int _NTRANSACTION; 
        [Display(Name = "ntransaction")]
        public int NTRANSACTION 
        {
            get
            {
                return _NTRANSACTION;
            }
            set
            {
                SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION));
            }
        }

        /// <summary>
        /// CPLEDGECODE and CPLEDGETYPE share their names with ExternalMarginPledgeTypeSC, and
        /// CPLEDGESUBCODE and CPLEDGESUBTYPE share theirs with ExternalMarginPledgeSubTypeSC, so a
        /// choice from those lists can be copied property by property; nothing here keeps a code
        /// and its text in step.
        /// </summary>
        private string _CPLEDGESUBCODE;
        [Display(Name = "cpledgesubcode")]
        public string CPLEDGESUBCODE 
        {
            get
            {
                return _CPLEDGESUBCODE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE));
            }
        }

        private string _CPLEDGETYPE;
        [Display(Name = "cpledgetype")]
        public string CPLEDGETYPE 
        {
            get
            {
                return _CPLEDGETYPE;
            }
            set
            {
                SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE));
            }
        }

        private string _CPLEDGESUBTYPE;
        [Display(Name = "cpledgesubtype")]
        public string CPLEDGESUBTYPE 
        {
            get
            {
                return _CPLEDGESUBTYPE;
            }
            set
            {
                SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE));
            }
        }

        private string _CSTATUSFLAG;
        [Display(Name = "cstatusflag")]
        public string CSTATUSFLAG 
        {
            get
            {
                return _CSTATUSFLAG;
            }
            set
            {
                SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG));
            }
        }

      
        private string _CMAKER;
        [Display(Name = "cmaker")]
        public string CMAKER 
        {
            get
            {
                return _CMAKER;
            }
            set
            {
                SetValue(ref _CMAKER, value, nameof(CMAKER));
            }
        }

        /// <summary>
        /// Long, 0 until assigned; same name and type as on ExternalMarginPledgorBoIDHelpSC, so a
        /// chosen lookup row can fill it directly.
        /// </summary>
        private long _NPLEDGESEQUENCENO;
        [Display(Name = "npledgesequenceno")]
        public long NPLEDGESEQUENCENO 
        {
            get
            {
                return _NPLEDGESEQUENCENO;
            }
            set
            {
                SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO));
            }
        }

        private int _NFIRMNUMBER;
        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER 
        {
            get
            {
                // Treats 0 as unset: a stored 0, whether never assigned or assigned explicitly,
                // reads back as DefaultValue.FirmNumber, while any other value reads back
                // unchanged, so assigning 7 returns 7. The backing field still holds the 0, so
                // SetValue compares a new value against the stored 0, not against what the getter
                // returns.
                return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
            }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER));
            }
        }
       
        private string _CCHECKER;
        [Display(Name = "cchecker")]
        public string CCHECKER 
        {
            get
            {
                return _CCHECKER;
            }
            set
            {
                SetValue(ref _CCHECKER, value, nameof(CCHECKER));
            }
        }

        private string _CPLEDGENAME;
        [Display(Name = "cpledgename")]
        public string CPLEDGENAME 
        {
            get
            {
                return _CPLEDGENAME;
            }
            set
            {
                SetValue(ref _CPLEDGENAME, value, nameof(CPLEDGENAME));
            }
        }

        private string _CPLARSTATUS;
        [Display(Name = "cplarstatus")]
        public string CPLARSTATUS 
        {
            get
            {
                return _CPLARSTATUS;
            }
            set
            {
                SetValue(ref _CPLARSTATUS, value, nameof(CPLARSTATUS));
            }
        }

        private string _CPLACCEPTREJECT;
        [Display(Name = "cplacceptreject")]
        public string CPLACCEPTREJECT 
        {
            get
            {
                return _CPLACCEPTREJECT;
            }
            set
            {
                SetValue(ref _CPLACCEPTREJECT, value, nameof(CPLACCEPTREJECT));
            }
        }

        private string _CPLAREXPORT;
        [Display(Name = "cplarexport")]
        public string CPLAREXPORT 
        {
            get
            {
                return _CPLAREXPORT;
            }
            set
            {
                SetValue(ref _CPLAREXPORT, value, nameof(CPLAREXPORT));
            }
        }

        private string _CINTERNALSLIPNO;
        [Display(Name = "cinternalslipno")]
        public string CINTERNALSLIPNO 
        {
            get
            {
                return _CINTERNALSLIPNO;
            }
            set
            {
                SetValue(ref _CINTERNALSLIPNO, value, nameof(CINTERNALSLIPNO));
            }
        }
      
        private string _CPLARREMARKS;
        [Display(Name = "cplarremarks")]
        public string CPLARREMARKS 
        {
            get
            {
                return _CPLARREMARKS;
            }
            set
            {
                SetValue(ref _CPLARREMARKS, value, nameof(CPLARREMARKS));
            }
        }

        /// <summary>
        /// Same DefaultValue.Date start as the other dates, so it reads as that default until
        /// assigned.
        /// </summary>
        private DateTime _DACCEPTDATE = DefaultValue.Date;
        [Display(Name = "cacceptdate")]
        public DateTime DACCEPTDATE
        {
            get
            {
                return _DACCEPTDATE;
            }
            set
            {
                SetValue(ref _DACCEPTDATE, value, nameof(DACCEPTDATE));
            }
        }

        private string _CLOCKINID;
        [Display(Name = "CLOCKINIDM")]
        public string CLOCKINID
        {
            get
            {
                return _CLOCKINID;
            }
            set
            {
                SetValue(ref _CLOCKINID, value, nameof(CLOCKINID));
            }
        }

        private DateTime _DDATEOFRECEIPT = DefaultValue.Date;
        [Display(Name = "Receipt Date")]
        public DateTime DDATEOFRECEIPT
        {
            get
            {
                return _DDATEOFRECEIPT;
            }
            set
            {
                SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT));
            }
        }
        /// <summary>
        /// Carries no Display attribute, unlike its neighbours, so a lookup of DisplayAttribute on
        /// this property finds none.
        /// </summary>
        private string _CFEESCODE;
        public string CFEESCODE
        {
            get
            {
                return _CFEESCODE;
            }
            set
            {
                SetValue(ref _CFEESCODE, value, nameof(CFEESCODE));
            }
        }
        /// <summary>
        /// NCCID through CLINKSTATUS repeat the properties of ExternalMarginPledgeISINSC, except
        /// that the exchange id is CEXCHANGEID here and CEXCHANGEDID there; code that copies
        /// between the two by property name must map that pair by hand.
        /// </summary>
        private int _NCCID;
        [Display(Name = "NCCID")]
        public int NCCID
        {
            get
            {
                return _NCCID;
            }
            set
            {
                SetValue(ref _NCCID, value, nameof(NCCID));
            }
        }
        /// <summary>
        /// Int, so it reads 0 until assigned; the ISIN record has a property of the same name and
        /// label.
        /// </summary>
        private int _NCONSENTFLAG;
        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get
            {
                return _NCONSENTFLAG;
            }
            set
            {
                SetValue(ref _NCONSENTFLAG, value, nameof(NCONSENTFLAG));
            }
        }
        private string _CEXCHANGEID;
        [Display(Name = "CEXCHANGEID")]
        public string CEXCHANGEID
        {
            get
            {
                return _CEXCHANGEID;
            }
            set
            {
                SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID));
            }
        }
        /// <summary>
        /// A string kept apart from the bool ChkUcc; setting one never changes the other here.
        /// </summary>
        private string _CUCC;
        [Display(Name = "CUCC")]
        public string CUCC
        {
            get
            {
                return _CUCC;
            }
            set
            {
                SetValue(ref _CUCC, value, nameof(CUCC));
            }
        }
        private string _CSEGMENTCODE;
        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get
            {
                return _CSEGMENTCODE;
            }
            set
            {
                SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE));
            }
        }
        private string _CCMID;
        [Display(Name = "CCMID")]
        public string CCMID
        {
            get
            {
                return _CCMID;
            }
            set
            {
                SetValue(ref _CCMID, value, nameof(CCMID));
            }
        }
        private string _CTMID;
        [Display(Name = "CTMID")]
        public string CTMID
        {
            get
            {
                return _CTMID;
            }
            set
            {
                SetValue(ref _CTMID, value, nameof(CTMID));
            }
        }
        private string _CLINKSTATUS;
        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get
            {
                return _CLINKSTATUS;
            }
            set
            {
                SetValue(ref _CLINKSTATUS, value, nameof(CLINKSTATUS));
            }
        }
    }
}
