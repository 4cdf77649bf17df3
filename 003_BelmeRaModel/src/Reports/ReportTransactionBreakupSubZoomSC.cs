using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
	public class ReportTransactionBreakupSubZoomSC : ModelBase < ReportTransactionBreakupSubZoomSC >
	{
		private System.Int64 _NDPID;
		private System.DateTime _DTRANSACTIONDATE;
		private System.String _CISINCODE;
		private System.String _CISINSHORTNAME;
		private System.String _CFEESDESCRIPTION;
		private System.String _CDRCR;
		private System.Double _NQUANTITY;
		private System.Double ? _NVALUE;
		private System.Double ? _NRATEAPPLIED;
		private System.Double ? _NCDSLCHARGES;

		[Display(Name = "DP Id" , AutoGenerateField=false)]
		public System.Int64 NDPID
		{
			get
			{
				return _NDPID;
			}
			set
			{
				SetValue(ref _NDPID, value, "NDPID");
			}
		}

		[Display(Name = "Date")]
		public System.DateTime DTRANSACTIONDATE
		{
			get
			{
				return _DTRANSACTIONDATE;
			}
			set
			{
				SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
			}
		}

		[Display(Name = "Isin")]
		public System.String CISINCODE
		{
			get
			{
				return _CISINCODE;
			}
			set
			{
				SetValue(ref _CISINCODE, value, "CISINCODE");
			}
		}

		[Display(Name = "Isin Name")]
		public System.String CISINSHORTNAME
		{
			get
			{
				return _CISINSHORTNAME;
			}
			set
			{
				SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME");
			}
		}

		[Display(Name = "Fees Description")]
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
		/// Free text with no check, so whatever value is supplied, including null, is kept as it
		/// is.
		/// </summary>
		[Display(Name = "Dr/Cr")]
		public System.String CDRCR
		{
			get
			{
				return _CDRCR;
			}
			set
			{
				SetValue(ref _CDRCR, value, "CDRCR");
			}
		}

		[Display(Name = "Quantity")]
		public System.Double NQUANTITY
		{
			get
			{
				return _NQUANTITY;
			}
			set
			{
				SetValue(ref _NQUANTITY, value, "NQUANTITY");
			}
		}

		[Display(Name = "Value")]
		public System.Double ? NVALUE
		{
			get
			{
				return _NVALUE;
			}
			set
			{
				SetValue(ref _NVALUE, value, "NVALUE");
			}
		}

		/// <summary>
		/// Shown under the heading "Charges" although the property name speaks of a rate applied,
		/// so a generated column titled Charges holds this value, not NCDSLCHARGES.
		/// </summary>
		[Display(Name = "Charges")]
		public System.Double ? NRATEAPPLIED
		{
			get
			{
				return _NRATEAPPLIED;
			}
			set
			{
				SetValue(ref _NRATEAPPLIED, value, "NRATEAPPLIED");
			}
		}

		[Display(Name = "CDSL Charges")]
		public System.Double ? NCDSLCHARGES
		{
			get
			{
				return _NCDSLCHARGES;
			}
			set
			{
				SetValue(ref _NCDSLCHARGES, value, "NCDSLCHARGES");
			}
		}
	}
}
