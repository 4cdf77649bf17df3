/*
 * A settings holder with thirteen properties, twelve strings and one double, each backed by a
 * private field. Every setter passes its field by reference, the new value and the property's own
 * name to the inherited SetValue, so all writes go through one base-class path. The getters return
 * the field directly. No property here carries a Display attribute, and nothing in the class
 * validates the values or links one to another.
 */
namespace BelmeRa.Model.Admin
{
	public class CdslAPIBOSettingsSC : ModelBase<CdslAPIBOSettingsSC>
	{
		private string _ccdslbmapiAuthurl;
		private string _ccdslbmapiUploadurl;
		private string _ccdslbmapiStatusurl;
		private string _ccdslbmapirequser;
		private string _ccdslbmapireqPwd;
		private string _ccdslbmapireqkey;
		private string _ccdslbmapiresurl;
		private string _ccdslbmapirefurl;
		private string _CPROXYIPADDRESS;
		private double _NPROXYPORT;
		private string _CPROXYUSERID;
		private string _CPROXYPASSWORD;
		private string _CCDSLBMAPIOPERTORID;
        /// <summary>
        /// The name passed to SetValue is a plain string literal that the compiler does not check.
        /// Renaming a property here means editing its literal by hand, and the same holds for every
        /// setter below.
        /// </summary>
        public string ccdslbmapiAuthurl
		{
			get{ return _ccdslbmapiAuthurl;}
			set{ base.SetValue(ref _ccdslbmapiAuthurl, value,"ccdslbmapiAuthurl"); } 
		}

		public string ccdslbmapiUploadurl
		{
			get{ return _ccdslbmapiUploadurl;}
			set{ base.SetValue(ref _ccdslbmapiUploadurl, value,"ccdslbmapiUploadurl"); } 
		}

		public string ccdslbmapiStatusurl
		{
			get{ return _ccdslbmapiStatusurl;}
			set{ base.SetValue(ref _ccdslbmapiStatusurl, value,"ccdslbmapiStatusurl"); } 
		}

		public string ccdslbmapirequser
		{
			get{ return _ccdslbmapirequser;}
			set{ base.SetValue(ref _ccdslbmapirequser, value,"ccdslbmapirequser"); } 
		}

		public string ccdslbmapireqPwd
		{
			get{ return _ccdslbmapireqPwd;}
			set{ base.SetValue(ref _ccdslbmapireqPwd, value,"ccdslbmapireqPwd"); } 
		}

		public string ccdslbmapireqkey
		{
			get{ return _ccdslbmapireqkey;}
			set{ base.SetValue(ref _ccdslbmapireqkey, value,"ccdslbmapireqkey"); } 
		}

		public string ccdslbmapiresurl
		{
			get{ return _ccdslbmapiresurl;}
			set{ base.SetValue(ref _ccdslbmapiresurl, value,"ccdslbmapiresurl"); } 
		}

		public string ccdslbmapirefurl
		{
			get{ return _ccdslbmapirefurl;}
			set{ base.SetValue(ref _ccdslbmapirefurl, value,"ccdslbmapirefurl"); } 
		}

		public string CPROXYIPADDRESS
		{
			get{ return _CPROXYIPADDRESS;}
			set{ base.SetValue(ref _CPROXYIPADDRESS, value,"CPROXYIPADDRESS"); } 
		}

		/// <summary>
		/// The port is stored as a double rather than an integer type, so any caller that needs a
		/// whole-number port must convert it. An unset value reads as 0.
		/// </summary>
		public double NPROXYPORT
		{
			get{ return _NPROXYPORT;}
			set{ base.SetValue(ref _NPROXYPORT, value,"NPROXYPORT"); } 
		}

		public string CPROXYUSERID
		{
			get{ return _CPROXYUSERID;}
			set{ base.SetValue(ref _CPROXYUSERID, value,"CPROXYUSERID"); } 
		}

		public string CPROXYPASSWORD
		{
			get{ return _CPROXYPASSWORD;}
			set{ base.SetValue(ref _CPROXYPASSWORD, value,"CPROXYPASSWORD"); } 
		}
        public string CCDSLBMAPIOPERTORID
        {
            get { return _CCDSLBMAPIOPERTORID; }
            set { base.SetValue(ref _CCDSLBMAPIOPERTORID, value, "CCDSLBMAPIOPERTORID"); }
        }
	}
}
