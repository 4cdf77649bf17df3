/*
 * Holds one record of machine and login details together with license counts. The record covers
 * operator, branch and computer identifiers, MAC and IP address strings, integer hardware and OS
 * readings, BIOS and mainboard strings, assorted flags and paths, and three license totals. Every
 * property writes through the inherited SetValue under its own name, and each getter returns its
 * stored field except NFIRMNUMBER, which substitutes a default when its field is zero. All
 * properties except the three license totals are marked AutoGenerateField = false, so UIs driven
 * by DataAnnotations build no fields for them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
	public class SecurityDetailsSC : ModelBase<SecurityDetailsSC>
	{
		/// <summary>
		/// The NFIRMNUMBER getter treats zero in this field as unset rather than as a real firm
		/// number.
		/// </summary>
		private Int32 _NFIRMNUMBER;
		private string _ICOPERATOR;
		private string _ICBRANCHCODE;
		private string _ICCOMPUTERNAME;
		private string _ICMACADDRESS;
		private string _ICDNSSERVERIPADDRESS;
		private string _ICFLOPPYDRIVENO;
		private string _ICVPNLOGIN;
		private string _ICIPCHECK;
		private Int32 _INPROCESSORSPEED;
		private string _ICNETWORKCARDDESCRIPTION;
		private Int32 _INLARGEDISKSPACE;
		private Int32 _INMEMORYSIZE;
		private Int32 _INOSTYPE;
		private Int32 _INOSVERSION;
		private Int32 _INOSBUILD;
		private Int32 _INDRIVECAPACITY;
		private Int32 _INLOGICALDRIVECAPACITY;
		private Int32 _INCDROMPRESENT;
		private string _ICBIOSVERSION;
		private string _ICBIOSVENDOR;
		private string _IDBIOSDATE;
		private string _ICMAINBOARDMANUFACTURER;
		private string _ICMAINBOARDNAME;
		private string _ICMAINBOARDVERSION;
		private string _ICMAINBOARDSERIALNO;
		private Int32 _INSUBHO;
		private Int32 _INPDOC;
		private Int32 _INCDSLDIET;
		private string _ICIPADDRESS;
		private string _ICALLOWDPLOGIN;
		private string _ICACCOUNTCODEPREFIX;
		private string _ICFILEEXTENTION;
		private string _ICLOGINCREATEDBY;
		private Int32 _INPROCESSID;
		private string _ICFILEDIRECTORY;
		private string _ICFINANCIALYEAR;
		private string _ILDUser;
		private double _NTOTALLICENSES;
		private double _NUSEDLICENSES;
		private double _NBALLICENSES;
	
		[DisplayFormat(NullDisplayText = "")]
		[Display(Name = "Firm Number", AutoGenerateField = false)]
		public Int32 NFIRMNUMBER
		{
			// When the field holds 0, reads fall back to DefaultValue.FirmNumber, which is looked
			// up on each read. A fresh object, or one explicitly set to 0, reports that default,
			// while after setting 7 the getter reports 7. A stored firm number of 0 can therefore
			// never be read back, and this getter cannot show whether a value was ever assigned.
			get{ return (_NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER);}
			// The setter stores the raw value, so the fallback exists only in the getter. SetValue
			// sees the field's actual content, which stays 0 until a non-zero number is written.
			set{ base.SetValue(ref _NFIRMNUMBER, value,"NFIRMNUMBER"); } 
		}

		[DisplayFormat(NullDisplayText = "")]
		[Display(Name = "ICOPERATOR", AutoGenerateField = false)]
		public string ICOPERATOR
		{
			get{ return _ICOPERATOR;}
			set{ base.SetValue(ref _ICOPERATOR, value,"ICOPERATOR"); } 
		}

		[Display(Name = "ICBRANCHCODE", AutoGenerateField = false)]
		public string ICBRANCHCODE
		{
			get{ return _ICBRANCHCODE;}
			set{ base.SetValue(ref _ICBRANCHCODE, value,"ICBRANCHCODE"); } 
		}

		[Display(Name = "ICCOMPUTERNAME", AutoGenerateField = false)]
		public string ICCOMPUTERNAME
		{
			get{ return _ICCOMPUTERNAME;}
			set{ base.SetValue(ref _ICCOMPUTERNAME, value,"ICCOMPUTERNAME"); } 
		}

		[Display(Name = "ICMACADDRESS", AutoGenerateField = false)]
		public string ICMACADDRESS
		{
			get{ return _ICMACADDRESS;}
			set{ base.SetValue(ref _ICMACADDRESS, value,"ICMACADDRESS"); } 
		}

		[Display(Name = "ICDNSSERVERIPADDRESS", AutoGenerateField = false)]
		public string ICDNSSERVERIPADDRESS
		{
			get{ return _ICDNSSERVERIPADDRESS;}
			set{ base.SetValue(ref _ICDNSSERVERIPADDRESS, value,"ICDNSSERVERIPADDRESS"); } 
		}

		[Display(Name = "ICFLOPPYDRIVENO", AutoGenerateField = false)]
		public string ICFLOPPYDRIVENO
		{
			get{ return _ICFLOPPYDRIVENO;}
			set{ base.SetValue(ref _ICFLOPPYDRIVENO, value,"ICFLOPPYDRIVENO"); } 
		}

		[Display(Name = "ICVPNLOGIN", AutoGenerateField = false)]
		public string ICVPNLOGIN
		{
			get{ return _ICVPNLOGIN;}
			set{ base.SetValue(ref _ICVPNLOGIN, value,"ICVPNLOGIN"); } 
		}

		[Display(Name = "ICIPCHECK", AutoGenerateField = false)]
		public string ICIPCHECK
		{
			get{ return _ICIPCHECK;}
			set{ base.SetValue(ref _ICIPCHECK, value,"ICIPCHECK"); } 
		}

		/// <summary>
		/// INPROCESSORSPEED through INCDROMPRESENT are Int32 readings whose units and encodings are
		/// not defined here. An unset one reads as 0, which cannot be told apart from a real zero,
		/// and unlike NFIRMNUMBER none of them substitutes a default.
		/// </summary>
		[Display(Name = "INPROCESSORSPEED", AutoGenerateField = false)]
		public Int32 INPROCESSORSPEED
		{
			get{ return _INPROCESSORSPEED;}
			set{ base.SetValue(ref _INPROCESSORSPEED, value,"INPROCESSORSPEED"); } 
		}

		[Display(Name = "ICNETWORKCARDDESCRIPTION", AutoGenerateField = false)]
		public string ICNETWORKCARDDESCRIPTION
		{
			get{ return _ICNETWORKCARDDESCRIPTION;}
			set{ base.SetValue(ref _ICNETWORKCARDDESCRIPTION, value,"ICNETWORKCARDDESCRIPTION"); } 
		}

		[Display(Name = "INLARGEDISKSPACE", AutoGenerateField = false)]
		public Int32 INLARGEDISKSPACE
		{
			get{ return _INLARGEDISKSPACE;}
			set{ base.SetValue(ref _INLARGEDISKSPACE, value,"INLARGEDISKSPACE"); } 
		}

		[Display(Name = "INMEMORYSIZE", AutoGenerateField = false)]
		public Int32 INMEMORYSIZE
		{
			get{ return _INMEMORYSIZE;}
			set{ base.SetValue(ref _INMEMORYSIZE, value,"INMEMORYSIZE"); } 
		}

		[Display(Name = "INOSTYPE", AutoGenerateField = false)]
		public Int32 INOSTYPE
		{
			get{ return _INOSTYPE;}
			set{ base.SetValue(ref _INOSTYPE, value,"INOSTYPE"); } 
		}

		[Display(Name = "INOSVERSION", AutoGenerateField = false)]
		public Int32 INOSVERSION
		{
			get{ return _INOSVERSION;}
			set{ base.SetValue(ref _INOSVERSION, value,"INOSVERSION"); } 
		}

		[Display(Name = "INOSBUILD", AutoGenerateField = false)]
		public Int32 INOSBUILD
		{
			get{ return _INOSBUILD;}
			set{ base.SetValue(ref _INOSBUILD, value,"INOSBUILD"); } 
		}

		[Display(Name = "INDRIVECAPACITY", AutoGenerateField = false)]
		public Int32 INDRIVECAPACITY
		{
			get{ return _INDRIVECAPACITY;}
			set{ base.SetValue(ref _INDRIVECAPACITY, value,"INDRIVECAPACITY"); } 
		}

		[Display(Name = "INLOGICALDRIVECAPACITY", AutoGenerateField = false)]
		public Int32 INLOGICALDRIVECAPACITY
		{
			get{ return _INLOGICALDRIVECAPACITY;}
			set{ base.SetValue(ref _INLOGICALDRIVECAPACITY, value,"INLOGICALDRIVECAPACITY"); } 
		}

		[Display(Name = "INCDROMPRESENT", AutoGenerateField = false)]
		public Int32 INCDROMPRESENT
		{
			get{ return _INCDROMPRESENT;}
			set{ base.SetValue(ref _INCDROMPRESENT, value,"INCDROMPRESENT"); } 
		}

		/// <summary>
		/// The BIOS and mainboard values, IDBIOSDATE included, are kept as strings, so this class
		/// does no date parsing or format checking.
		/// </summary>
		[Display(Name = "ICBIOSVERSION", AutoGenerateField = false)]
		public string ICBIOSVERSION
		{
			get{ return _ICBIOSVERSION;}
			set{ base.SetValue(ref _ICBIOSVERSION, value,"ICBIOSVERSION"); } 
		}

		[Display(Name = "ICBIOSVENDOR", AutoGenerateField = false)]
		public string ICBIOSVENDOR
		{
			get{ return _ICBIOSVENDOR;}
			set{ base.SetValue(ref _ICBIOSVENDOR, value,"ICBIOSVENDOR"); } 
		}

		[Display(Name = "IDBIOSDATE", AutoGenerateField = false)]
		public string IDBIOSDATE
		{
			get{ return _IDBIOSDATE;}
			set{ base.SetValue(ref _IDBIOSDATE, value,"IDBIOSDATE"); } 
		}

		[Display(Name = "ICMAINBOARDMANUFACTURER", AutoGenerateField = false)]
		public string ICMAINBOARDMANUFACTURER
		{
			get{ return _ICMAINBOARDMANUFACTURER;}
			set{ base.SetValue(ref _ICMAINBOARDMANUFACTURER, value,"ICMAINBOARDMANUFACTURER"); } 
		}

		[Display(Name = "ICMAINBOARDNAME", AutoGenerateField = false)]
		public string ICMAINBOARDNAME
		{
			get{ return _ICMAINBOARDNAME;}
			set{ base.SetValue(ref _ICMAINBOARDNAME, value,"ICMAINBOARDNAME"); } 
		}

		[Display(Name = "ICMAINBOARDVERSION", AutoGenerateField = false)]
		public string ICMAINBOARDVERSION
		{
			get{ return _ICMAINBOARDVERSION;}
			set{ base.SetValue(ref _ICMAINBOARDVERSION, value,"ICMAINBOARDVERSION"); } 
		}

		[Display(Name = "ICMAINBOARDSERIALNO", AutoGenerateField = false)]
		public string ICMAINBOARDSERIALNO
		{
			get{ return _ICMAINBOARDSERIALNO;}
			set{ base.SetValue(ref _ICMAINBOARDSERIALNO, value,"ICMAINBOARDSERIALNO"); } 
		}

		/// <summary>
		/// INSUBHO, INPDOC and INCDSLDIET are Int32 values, and nothing in this class restricts
		/// their range, negative numbers included.
		/// </summary>
		[Display(Name = "INSUBHO", AutoGenerateField = false)]
		public Int32 INSUBHO
		{
			get{ return _INSUBHO;}
			set{ base.SetValue(ref _INSUBHO, value,"INSUBHO"); } 
		}

		[Display(Name = "INPDOC", AutoGenerateField = false)]
		public Int32 INPDOC
		{
			get{ return _INPDOC;}
			set{ base.SetValue(ref _INPDOC, value,"INPDOC"); } 
		}

		[Display(Name = "INCDSLDIET", AutoGenerateField = false)]
		public Int32 INCDSLDIET
		{
			get{ return _INCDSLDIET;}
			set{ base.SetValue(ref _INCDSLDIET, value,"INCDSLDIET"); } 
		}

		[Display(Name = "ICIPADDRESS", AutoGenerateField = false)]
		public string ICIPADDRESS
		{
			get{ return _ICIPADDRESS;}
			set{ base.SetValue(ref _ICIPADDRESS, value,"ICIPADDRESS"); } 
		}

		[Display(Name = "ICALLOWDPLOGIN", AutoGenerateField = false)]
		public string ICALLOWDPLOGIN
		{
			get{ return _ICALLOWDPLOGIN;}
			set{ base.SetValue(ref _ICALLOWDPLOGIN, value,"ICALLOWDPLOGIN"); } 
		}

		[Display(Name = "ICACCOUNTCODEPREFIX", AutoGenerateField = false)]
		public string ICACCOUNTCODEPREFIX
		{
			get{ return _ICACCOUNTCODEPREFIX;}
			set{ base.SetValue(ref _ICACCOUNTCODEPREFIX, value,"ICACCOUNTCODEPREFIX"); } 
		}

		/// <summary>
		/// ICFILEEXTENTION and ICFILEDIRECTORY are free strings, and nothing here checks that the
		/// extension or directory is well-formed.
		/// </summary>
		[Display(Name = "ICFILEEXTENTION", AutoGenerateField = false)]
		public string ICFILEEXTENTION
		{
			get{ return _ICFILEEXTENTION;}
			set{ base.SetValue(ref _ICFILEEXTENTION, value,"ICFILEEXTENTION"); } 
		}

		[Display(Name = "ICLOGINCREATEDBY", AutoGenerateField = false)]
		public string ICLOGINCREATEDBY
		{
			get{ return _ICLOGINCREATEDBY;}
			set{ base.SetValue(ref _ICLOGINCREATEDBY, value,"ICLOGINCREATEDBY"); } 
		}

		[Display(Name = "INPROCESSID", AutoGenerateField = false)]
		public Int32 INPROCESSID
		{
			get{ return _INPROCESSID;}
			set{ base.SetValue(ref _INPROCESSID, value,"INPROCESSID"); } 
		}

		[Display(Name = "ICFILEDIRECTORY", AutoGenerateField = false)]
		public string ICFILEDIRECTORY
		{
			get{ return _ICFILEDIRECTORY;}
			set{ base.SetValue(ref _ICFILEDIRECTORY, value,"ICFILEDIRECTORY"); } 
		}

		/// <summary>
		/// The financial year is a free string with no link to any date, and its format is whatever
		/// the caller supplies.
		/// </summary>
		[Display(Name = "ICFINANCIALYEAR", AutoGenerateField = false)]
		public string ICFINANCIALYEAR
		{
			get{ return _ICFINANCIALYEAR;}
			set{ base.SetValue(ref _ICFINANCIALYEAR, value,"ICFINANCIALYEAR"); } 
		}

		[Display(Name = "ILDUser", AutoGenerateField = false)]
		public string ILDUser
		{
			get{ return _ILDUser;}
			set{ base.SetValue(ref _ILDUser, value,"ILDUser"); } 
		}

		public double NTOTALLICENSES
		{
			get{ return _NTOTALLICENSES;}
			set{ base.SetValue(ref _NTOTALLICENSES, value,"NTOTALLICENSES"); } 
		}

		public double NUSEDLICENSES
		{
			get{ return _NUSEDLICENSES;}
			set{ base.SetValue(ref _NUSEDLICENSES, value,"NUSEDLICENSES"); } 
		}

		/// <summary>
		/// An unset balance reads as 0.0 even when the total and used counts are non-zero.
		/// </summary>
		public double NBALLICENSES
		{
			get{ return _NBALLICENSES;}
			set{ base.SetValue(ref _NBALLICENSES, value,"NBALLICENSES"); } 
		}

	}
}
