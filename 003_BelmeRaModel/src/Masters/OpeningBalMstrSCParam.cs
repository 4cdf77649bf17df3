/*
 * Carries the inputs and totals for an opening-balance run: firm number, financial year, source
 * file name and directory, a CTally string, start date, branch code and name, debit and credit
 * totals with their difference, and a temporary account with its name. The totals and NDiff are
 * plain properties that callers fill in; nothing here sums amounts or derives NDiff from the
 * totals. Every setter passes through the inherited SetValue with its property name.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class OpeningBalMstrSCParam : ModelBase<OpeningBalMstrSCParam>
    {
        private int _NFIRMNUMBER;

        /// <summary>
        /// A stored 0 counts as unset, and the getter then returns DefaultValue.FirmNumber instead.
        /// For example, a field still at 0 reads as the default, while setting 12 reads back 12. A
        /// firm number of 0 therefore can never be read back.
        /// </summary>
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER == 0 ? BelmeRa.Model.DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }
        private string _CFinancialyear;
		public string CFinancialyear
		{
			get { return _CFinancialyear; }
			set { this.SetValue<string>(ref _CFinancialyear, value, "CFinancialyear"); }
		}
		private string _CFilename;
		public string CFilename
		{
			get { return _CFilename; }
			set { this.SetValue<string>(ref _CFilename, value, "CFilename"); }
		}
		private string _CFiledirectory;
		public string CFiledirectory
		{
			get { return _CFiledirectory; }
			set { this.SetValue<string>(ref _CFiledirectory, value, "CFiledirectory"); }
		}
		
		private string _CTally;
		public string CTally
		{
			get { return _CTally; }
			set { this.SetValue<string>(ref _CTally, value, "CTally"); }
		}
		
		/// <summary>
		/// DateTime is a value type, so a start date that was never set reads as DateTime.MinValue
		/// rather than null.
		/// </summary>
		private DateTime _DStartdate;
		public DateTime DStartdate
		{
			get { return _DStartdate; }
			set { this.SetValue<DateTime>(ref _DStartdate, value, "DStartdate"); }
		}
		
		private string _CBranchcode;
		public string CBranchcode
		{
			get { return _CBranchcode; }
			set { this.SetValue<string>(ref _CBranchcode, value, "CBranchcode"); }
		}

        private string _CBranchName;
        public string CBranchName
        {
            get { return _CBranchName; }
            set { this.SetValue<string>(ref _CBranchName, value, "CBranchName"); }
        }

        private double _NDebitTotal;
        public double NDebitTotal
        {
            get { return _NDebitTotal; }
            set { this.SetValue<double>(ref _NDebitTotal, value, "NDebitTotal"); }
        }

        private double _NCreditTotal;
        public double NCreditTotal
        {
            get { return _NCreditTotal; }
            set { this.SetValue<double>(ref _NCreditTotal, value, "NCreditTotal"); }
        }

        /// <summary>
        /// This NDiff is non-nullable, unlike OpeningBalanceMasterSC.NDiff, so an unset difference
        /// reads as 0.
        /// </summary>
        private double _NDiff;
        public double NDiff
        {
            get { return _NDiff; }
            set { this.SetValue<double>(ref _NDiff, value, "NDiff"); }
		}

		private string _CTEMPACC;
		public string CTEMPACC
		{
			get { return _CTEMPACC; }
			set { SetValue<string>(ref _CTEMPACC, value, "CTEMPACC"); }
		}

		private string _CACCOUNTNAME;
		public string CACCOUNTNAME
		{
			get { return _CACCOUNTNAME; }
			set { SetValue<string>(ref _CACCOUNTNAME, value, "CACCOUNTNAME"); }
		}
	}

}
