/*
 * Holds one imported opening-balance account row: account code, account name and group code. Each
 * setter passes its property name to the inherited SetValue. There are no attributes or
 * validation, so any string, including null, is stored as given.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class OpeningBalImportTransSC : ModelBase<OpeningBalImportTransSC>
    {
		#region Properties 
		
        private string _CACCOUNTCODE;
		public string CACCOUNTCODE
		{
			get { return _CACCOUNTCODE; }
			set { this.SetValue<string>(ref _CACCOUNTCODE, value, "CACCOUNTCODE"); }
		}
		
        private string _CACCOUNTNAME;
		public string CACCOUNTNAME
		{
			get { return _CACCOUNTNAME; }
			set { this.SetValue<string>(ref _CACCOUNTNAME, value, "CACCOUNTNAME"); }
		}
		
        private string _CGROUPCODE;
		public string CGROUPCODE
		{
			get { return _CGROUPCODE; }
			set { this.SetValue<string>(ref _CGROUPCODE, value, "CGROUPCODE"); }
		}

		#endregion
	}
}
