/*
 * Carries the full record of one pledge request: the two BOIDs, the pledge code, type and
 * sub-type, dates, agreement number, maker and checker, the CPLAR status, accept-reject and export
 * fields, and fee and reason codes. Each setter passes its backing field by reference to the
 * inherited SetValue. Each getter returns its field, except NFIRMNUMBER, which substitutes a
 * shared default. The non-nullable dates start at DefaultValue.Date instead of DateTime.MinValue.
 * Only the expiry date may be null.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
	public class PledgeDetailsSC : ModelBase<PledgeDetailsSC>
	{
		
        /// <summary>
        /// Nullable, so a record without a PRF number keeps null rather than 0.
        /// </summary>
        private long? _PRFNO;
        [Display(Name = "PRF NO")]
        public long? PRFNO
        {
            get
            {
                return _PRFNO;
            }
            set
            {
                SetValue<long?>(ref _PRFNO, value);
            }
        }

		/// <summary>
		/// Set from DefaultValue.Date, so a new instance holds that shared default until assigned;
		/// DDATEOFPLEDGE, DACCEPTDATE and DDATEOFRECEIPT follow the same pattern.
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
				SetValue<DateTime>(ref _DTRANSACTIONDATE, value);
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
				SetValue<string>(ref _CPLEDGECODE, value);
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
				SetValue<string>(ref _CPLEDGORBOID, value);
			}
		}

		/// <summary>
		/// Pledgee counterpart of CPLEDGORBOID; both BOIDs are stored exactly as given, with no
		/// format check in this class.
		/// </summary>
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
				SetValue<string>(ref _CPLEDGEEBOID, value);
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
				SetValue<DateTime>(ref _DDATEOFPLEDGE, value);
			}
		}

		/// <summary>
		/// The only nullable date in the class, so a missing expiry stays null instead of taking
		/// DefaultValue.Date.
		/// </summary>
		private DateTime? _DPLEDGEEXPDATE;
		[Display(Name = "dpledgeexpdate")]
		public DateTime? DPLEDGEEXPDATE
		{
			get
			{
				return _DPLEDGEEXPDATE;
			}
			set
			{
				SetValue<DateTime?>(ref _DPLEDGEEXPDATE, value);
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
				SetValue<string>(ref _CAGREEMENTNO, value);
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
				SetValue<string>(ref _CSECURITYTYPE, value);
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
				SetValue<string>(ref _CCLIENTNAME, value);
			}
		}

		/// <summary>
		/// A plain int that reads as 0 until assigned; this class enforces no range on it.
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
				SetValue<int>(ref _NTRANSACTION, value);
			}
		}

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
				SetValue<string>(ref _CPLEDGESUBCODE, value);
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
				SetValue<string>(ref _CPLEDGETYPE, value);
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
				SetValue<string>(ref _CPLEDGESUBTYPE, value);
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
				SetValue<string>(ref _CSTATUSFLAG, value);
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
				SetValue<string>(ref _CMAKER, value);
			}
		}

		/// <summary>
		/// A non-nullable long, unlike the nullable sequence number in PledgeSC, so a detail record
		/// always has a value, which is 0 until set.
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
				SetValue<long>(ref _NPLEDGESEQUENCENO, value);
			}
		}

		/// <summary>
		/// Zero means "not set": the getter then returns DefaultValue.FirmNumber. Storing 0 reads
		/// back as the default, while storing 12 reads back as 12. Reading the property and writing
		/// the result back therefore replaces a stored 0 with the default.
		/// </summary>
		private int _NFIRMNUMBER;
		[Display(Name = "nfirmnumber")]
		public int NFIRMNUMBER
		{
			get
			{
				return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER;
			}
			set
			{
				SetValue<int>(ref _NFIRMNUMBER, value);
			}
		}

		/// <summary>
		/// Paired with CMAKER; both are free strings, and this class makes no check between them.
		/// </summary>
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
				SetValue<string>(ref _CCHECKER, value);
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
				SetValue<string>(ref _CPLEDGENAME, value);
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
				SetValue<string>(ref _CPLARSTATUS, value);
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
				SetValue<string>(ref _CPLACCEPTREJECT, value);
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
				SetValue<string>(ref _CPLAREXPORT, value);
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
                SetValue<string>(ref _CINTERNALSLIPNO, value);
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
				SetValue<string>(ref _CPLARREMARKS, value);
			}
		}

		/// <summary>
		/// Starts at DefaultValue.Date, so a request that has not been accepted still reports that
		/// default rather than null; test against DefaultValue.Date to find an unset date.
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
				SetValue<DateTime>(ref _DACCEPTDATE, value);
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
				SetValue<string>(ref _CLOCKINID, value);
			}
		}

        /// <summary>
        /// Shown with the readable label "Receipt Date" and, like the other non-null dates, starts
        /// at DefaultValue.Date.
        /// </summary>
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
                SetValue<DateTime>(ref _DDATEOFRECEIPT, value);
            }
        }

        /// <summary>
        /// Has no access modifier, so by C# default the field is private; the property has no
        /// Display attribute, so it carries no DataAnnotations label.
        /// </summary>
        string _CFEESCODE;
        public string CFEESCODE
        {
            get
            {
                return _CFEESCODE;
            }
            set
            {
                SetValue<string>(ref _CFEESCODE, value);
            }
        }

        /// <summary>
        /// Has the same shape as CFEESCODE: a private field by default and no Display attribute.
        /// </summary>
        string _CREASONCODE;
        public string CREASONCODE
        {
            get
            {
                return _CREASONCODE;
            }
            set
            {
                SetValue<string>(ref _CREASONCODE, value);
            }
        }
	}
}
