/*
 * Holds a company profile: identifiers, address lines, contact details, registration numbers, a
 * financial-year span and a logo. Most properties write through the inherited SetValue under their
 * own name. NFIRMNUMBER, CADDRESS2, CADDRESS3, CFAX, CEMAIL, CFINANCIALYEAR, Result, PCOMPANYLOGO
 * and LOGOFILENAME are auto-properties whose writes skip it. UI components that build fields from
 * DataAnnotations skip every property marked AutoGenerateField = false. NDPID and CCOMPANYNAME
 * carry Display names without that flag, and PCOMPANYLOGO, LOGOFILENAME and CompanyFinancialYear
 * carry no Display attribute at all.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
	public class CompanyInfoSC : ModelBase<CompanyInfoSC>
	{
		private long _NDPID;
		private string _CCOMPANYNAME;
		private string _CDPTYPE;
		private string _CompFinYr;
		private string _CCITY;
		private string _CSTATE;
		private string _CPIN;
		private string _CITPANNUMBER;
		private string _CSEBINUMBER;
		private DateTime? _DSTREGDDATE;
		private string _CTELEPHONE;
		private DateTime _DSTARTDATE;
		private DateTime _DENDDATE;
		public string _CADDRESS1;
		private string _CSTREGNUMBER;
        private string _CWEBSITE;
        private string _CCIN;
	
		[Display(Name = "Firm Number", AutoGenerateField = false)]
		public Int32 NFIRMNUMBER { get; set; }
	
		[Display(Name = "DPID")]
		public long NDPID
		{
			get{ return _NDPID;}
			set{ base.SetValue(ref _NDPID, value,"NDPID"); } 
		}

		[Display(Name = "Name")]
		public string CCOMPANYNAME
		{
			get{ return _CCOMPANYNAME;}
			set{ base.SetValue(ref _CCOMPANYNAME, value,"CCOMPANYNAME"); } 
		}

		[Display(Name = "Type", AutoGenerateField = false)]
		public string CDPTYPE
		{
			get{ return _CDPTYPE;}
			set{ base.SetValue(ref _CDPTYPE, value,"CDPTYPE"); } 
		}

		[Display(Name = "Line 1", AutoGenerateField = false)]
		public string CADDRESS1
		{
			get{ return _CADDRESS1;}
			set{ base.SetValue(ref _CADDRESS1, value,"CADDRESS1"); } 
		}
	
		[Display(Name = "Line 2", AutoGenerateField = false)]
		public string CADDRESS2 { get; set; }
	
		[Display(Name = "Line 3", AutoGenerateField = false)]
		public string CADDRESS3 { get; set; }
	
		[Display(Name = "City", AutoGenerateField = false)]
		public string CCITY
		{
			get{ return _CCITY;}
			set{ base.SetValue(ref _CCITY, value,"CCITY"); } 
		}

		[Display(Name = "State", AutoGenerateField = false)]
		[DisplayFormat(NullDisplayText = "")]
		public string CSTATE
		{
			get{ return _CSTATE;}
			set{ base.SetValue(ref _CSTATE, value,"CSTATE"); } 
		}

		[Display(Name = "Pin", AutoGenerateField = false)]
		public string CPIN
		{
			get{ return _CPIN;}
			set{ base.SetValue(ref _CPIN, value,"CPIN"); } 
		}

		[Display(Name = "Fax", AutoGenerateField = false)]
		public string CFAX { get; set; }
	
		[Display(Name = "PAN", AutoGenerateField = false)]
		public string CITPANNUMBER
		{
			// Coalescing to null leaves the value as it is, so an unset PAN still reads as null.
			get{ return _CITPANNUMBER ?? null;}
			set{ base.SetValue(ref _CITPANNUMBER, value,"CITPANNUMBER"); } 
		}

		[Display(Name = "Email", AutoGenerateField = false)]
		public string CEMAIL { get; set; }

        [Display(Name = "Website", AutoGenerateField = false)]
        public string CWEBSITE
        {
            get { return _CWEBSITE; }
            set { base.SetValue(ref _CWEBSITE, value, "CWEBSITE"); }
        }

        [Display(Name = "CCIN", AutoGenerateField = false)]
        public string CCIN
        {
            get { return _CCIN; }
            set { base.SetValue(ref _CCIN, value, "CCIN"); }
        }

		[Display(Name = "SEBI No", AutoGenerateField = false)]
		public string CSEBINUMBER
		{
			get{ return _CSEBINUMBER ?? null;}
			set{ base.SetValue(ref _CSEBINUMBER, value,"CSEBINUMBER"); } 
		}

		[Display(Name = "S T Reg No", AutoGenerateField = false)]
		public string CSTREGNUMBER
		{
            get { return _CSTREGNUMBER; }
			set{ base.SetValue(ref _CSTREGNUMBER, value,"CSTREGNUMBER"); } 
		}

		/// <summary>
		/// This date is nullable, so an unset registration date reads as null. DSTARTDATE and
		/// DENDDATE below are plain DateTime and read as DateTime.MinValue (0001-01-01) until
		/// assigned.
		/// </summary>
		[Display(Name = "S T Reg Date", AutoGenerateField = false)]
		public DateTime? DSTREGDDATE
		{
			get{ return _DSTREGDDATE;}
			set{ base.SetValue(ref _DSTREGDDATE, value,"DSTREGDDATE"); } 
		}

		[Display(Name = "Telephone No", AutoGenerateField = false)]
		public string CTELEPHONE
		{
			get{ return _CTELEPHONE ?? null;}
			set{ base.SetValue(ref _CTELEPHONE, value,"CTELEPHONE"); } 
		}

		/// <summary>
		/// This auto-property is separate from CompanyFinancialYear at the end of the class, and
		/// setting one leaves the other unchanged.
		/// </summary>
		[Display(Name = "Financial Year", AutoGenerateField = false)]
		public string CFINANCIALYEAR { get; set; }
	
		[Display(Name = "Start Date", AutoGenerateField = false)]
		public DateTime DSTARTDATE
		{
			get{ return _DSTARTDATE;}
			set{ base.SetValue(ref _DSTARTDATE, value,"DSTARTDATE"); } 
		}

		[Display(Name = "End Date", AutoGenerateField = false)]
		public DateTime DENDDATE
		{
			get{ return _DENDDATE;}
			set{ base.SetValue(ref _DENDDATE, value,"DENDDATE"); } 
		}
	
		[Display(AutoGenerateField = false)]
		public string Result { get; set; }
	
		/// <summary>
		/// The raw logo bytes are held alongside LOGOFILENAME, and nothing in this class checks
		/// that the two agree.
		/// </summary>
		public byte[] PCOMPANYLOGO { get; set; }
	
		public string LOGOFILENAME { get; set; }
	
		/// <summary>
		/// The value is backed by _CompFinYr but reported to SetValue under the property name
		/// "CompanyFinancialYear", not the field's name.
		/// </summary>
		public string CompanyFinancialYear
		{
			get { return _CompFinYr; }
			set{ base.SetValue(ref _CompFinYr, value,"CompanyFinancialYear"); }
		}
	}
}
