/*
 * Holds one opening-balance line for an account: code, name, separate debit and credit amounts, a
 * debit/credit indicator string, branch code, opening balance, financial year and a difference.
 * Each setter passes its value and property name through the inherited SetValue. No attributes or
 * validation are applied. Nothing here checks that the debit and credit amounts agree with the
 * indicator, or computes the opening balance or difference from them, so callers must set each
 * value themselves.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
	public class OpeningBalanceMasterSC : ModelBase<OpeningBalanceMasterSC>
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
		
		private double _NDEBITAMOUNT;
		public double NDEBITAMOUNT
		{
			get { return _NDEBITAMOUNT; }
			set { this.SetValue<double>(ref _NDEBITAMOUNT, value, "NDEBITAMOUNT"); }
		}
		
		private double _NCREDITAMOUNT;
		public double NCREDITAMOUNT
		{
			get { return _NCREDITAMOUNT; }
			set { this.SetValue<double>(ref _NCREDITAMOUNT, value, "NCREDITAMOUNT"); }
		}
		
		private string _CDEBITCREDIT;
		public string CDEBITCREDIT
		{
			get { return _CDEBITCREDIT; }
			set { this.SetValue<string>(ref _CDEBITCREDIT, value, "CDEBITCREDIT"); }
		}
		
		private string _CBRANCHCODE;
		public string CBRANCHCODE
		{
			get { return _CBRANCHCODE; }
			set { this.SetValue<string>(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
		}
        
        private double _NOpeningBal;
        public double NOpeningBal
        {
            get { return _NOpeningBal; }
            set { this.SetValue<double>(ref _NOpeningBal, value, "NOpeningBal"); }
        }

		private string _CFinancialyear;
		public string CFinancialyear
		{
			get { return _CFinancialyear; }
			set { this.SetValue<string>(ref _CFinancialyear, value, "CFinancialyear"); }
		}

        /// <summary>
        /// NDiff is nullable, so an unset difference (null) stays distinct from a difference of
        /// zero. The same-named property on OpeningBalMstrSCParam is a plain double and reads 0
        /// when unset.
        /// </summary>
        private double? _NDiff;
        public double? NDiff
        {
            get { return _NDiff; }
            set { this.SetValue<double?>(ref _NDiff, value, "NDiff"); }
        }


		#endregion
	}
}
