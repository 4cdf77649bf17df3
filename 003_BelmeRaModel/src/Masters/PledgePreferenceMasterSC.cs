/*
 * Records one pledgee preference for a firm: the pledgee's BO ID and name, a numeric preference
 * and a DP ID. Display attributes give the labels Firm Number, BO ID, BO Name and Preference,
 * while NDPID has none.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class PledgePreferenceMasterSC : ModelBase<PledgePreferenceMasterSC>
    {
		#region Properties 
		
        /// <summary>
        /// This getter returns the stored value unchanged, unlike the classes that swap a 0 for
        /// DefaultValue.FirmNumber, so an unset firm reads 0 here.
        /// </summary>
        private int _NFIRMNUMBER;
		[Display(Name = "Firm Number")]
		public int NFIRMNUMBER
		{
			get { return _NFIRMNUMBER; }
			set { this.SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
		}
		
        private string _CPLEDGEEBOID;
		[Display(Name = "BO ID")]
		public string CPLEDGEEBOID
		{
			get { return _CPLEDGEEBOID; }
			set { this.SetValue<string>(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
		}
		
        private string _CPLEDGEEBONAME;
		[Display(Name = "BO Name")]
		public string CPLEDGEEBONAME
		{
			get { return _CPLEDGEEBONAME; }
			set { this.SetValue<string>(ref _CPLEDGEEBONAME, value, "CPLEDGEEBONAME"); }
		}
		
        private int _NPREFERENCE;
		[Display(Name = "Preference")]
		public int NPREFERENCE
		{
			get { return _NPREFERENCE; }
			set { this.SetValue<int>(ref _NPREFERENCE, value, "NPREFERENCE"); }
		}
		
        private long _NDPID;
		public long NDPID
		{
			get { return _NDPID; }
			set { this.SetValue<long>(ref _NDPID, value, "NDPID"); }
		}
		#endregion
	}
}
