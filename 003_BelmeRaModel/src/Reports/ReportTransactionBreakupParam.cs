/*
 * Holds filter inputs for the fee breakdown report: fee description and code, bill number, a CDSL
 * rate and a GST switch, each written through SetValue inherited via ReportBaseSC with the
 * property name as a literal.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
	public class ReportTransactionBreakupParam : ReportBaseSC
	{
		private System.String _CFEESDESCRIPTION;
		private System.Int64 _NFEESCODE;
		private System.String _CBillNo;
		private System.Double _NCDSLNEWRATE;
		private System.Boolean _ISGST;

		[Display(Name = "NCDSLNEWRATE")]
		public System.Double NCDSLNEWRATE
		{
			get
			{
				return _NCDSLNEWRATE;
			}
			set
			{
				SetValue(ref _NCDSLNEWRATE, value, "NCDSLNEWRATE");
			}
		}

		[Display(Name = "Particulars")]
		public System.String CFEESDESCRIPTION
		{
			get
			{
				return _CFEESDESCRIPTION;
			}
			set
			{
				SetValue(ref _CFEESDESCRIPTION, value, "CFEESDESCRIPTION");
			}
		}

		/// <summary>
		/// AutoGenerateField = false tells DataAnnotations-aware UI not to generate a field for the
		/// fee code automatically, so the code is carried but not shown.
		/// </summary>
		[Display(Name = "Fees Code", AutoGenerateField = false)]
		public System.Int64 NFEESCODE
		{
			get
			{
				return _NFEESCODE;
			}
			set
			{
				SetValue(ref _NFEESCODE, value, "NFEESCODE");
			}
		}

		[Display(Name = "Bill No")]
		public System.String CBillNo
		{
			get
			{
				return _CBillNo;
			}
			set
			{
				SetValue(ref _CBillNo, value, "CBillNo");
			}
		}

		/// <summary>
		/// No Display attribute; reads false until set.
		/// </summary>
		public System.Boolean ISGST
		{
			get
			{
				return _ISGST;
			}
			set
			{
				SetValue(ref _ISGST, value, "ISGST");
			}
		}
	}
}
