/*
 * Defines two promoter records. PromotersStockSC ties a client's BO ID and name to a firm number
 * and DP ID, and PromotersStockISINSC names one security by ISIN code and name. Both route values
 * through the inherited SetValue with their property names. Only the ISIN class adds validation,
 * by overriding GetPropertyError.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class PromotersStockSC : ModelBase<PromotersStockSC>
    {
		#region Properties 
		
        /// <summary>
        /// The firm number is hidden from the search grid and has no default substitution, so a
        /// stored 0 reads back as 0.
        /// </summary>
        private int _NFIRMNUMBER;
		[SearchGrid(Visible = false)]
		[Display(Name = "NFIRMNUMBER")]
		public int NFIRMNUMBER
		{
			get { return _NFIRMNUMBER; }
			set { this.SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
		}
		
        private string _CLIENTBOID;
		[Display(Name = "BO ID")]
		public string CLIENTBOID
		{
			get { return _CLIENTBOID; }
			set { this.SetValue<string>(ref _CLIENTBOID, value, "CLIENTBOID"); }
		}
		
        private string _CLIENTNAME;
		[Display(Name = "BO Name")]
		public string CLIENTNAME
		{
			get { return _CLIENTNAME; }
			set { this.SetValue<string>(ref _CLIENTNAME, value, "CLIENTNAME"); }
		}
		
        private long _NDPID;
		[Display(Name = "DP ID")]
		public long NDPID
		{
			get { return _NDPID; }
			set { this.SetValue<long>(ref _NDPID, value, "NDPID"); }
		}
		#endregion
	}

    public class PromotersStockISINSC : ModelBase<PromotersStockISINSC>
    {
        private string _CISINNAME;
        [SearchGrid(Header = "ISIN Name", Width = 250)]
        public string CISINNAME
        {
            get { return _CISINNAME; }
            set { this.SetValue<string>(ref _CISINNAME, value, "CISINNAME"); }
        }

        private string _CISIN;
        [SearchGrid(Header = "ISIN Code", Width = 100)]
        public string CISIN
        {
            get { return _CISIN; }
            set { this.SetValue<string>(ref _CISIN, value, "CISIN"); }
        }

        /// <summary>
        /// Runs the base checks first and then calls ValidateStringEmpty on the current CISIN
        /// value, but only when the requested property name is exactly "CISIN". That match is an
        /// ordinal, case-sensitive string comparison, and every other property gets only the base
        /// checks.
        /// </summary>
        public override void GetPropertyError(string vPropertyName, ErrorInfo vErrorInfo)
        {
            base.GetPropertyError(vPropertyName, vErrorInfo);
            if (vPropertyName == "CISIN")
                ValidateStringEmpty(CISIN);
        }

    }
}
