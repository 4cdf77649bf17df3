using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
	public class ReportTransactionBreakupSC : ModelBase < ReportTransactionBreakupSC >
	{
		private System.String _CFEESDESCRIPTION;
		private System.Int64 _NFEESCODE;
		private System.Int64 _NDPID;
		/// <summary>
		/// Nullable from here on: null is kept distinct from 0, and C# lifted arithmetic turns a
		/// sum such as 5.0 + null into null, not 5.0, so totals over these columns need explicit
		/// null handling.
		/// </summary>
		private System.Double ? _NVOLUME;
		private System.Double ? _NDPCHARGES;
		private System.Double ? _NCDSLCHARGES;
		private System.Double ? _NCDSLSERVICETAX;
		private System.Double ? _NCDSLSWSERVICETAX;
		private System.Double ? _NCDSLKRUSHISERVICETAX;
		private System.Double ? _NCDSLKERALASERVICETAX;
		private System.Double ? _NCDSLNSTAMPDUTY;
		private System.Double ? _NGAINLOSS;
		private System.Int32 _SRNO;
		/// <summary>
		/// Non-nullable, so an unset GST amount reads 0 and cannot be told apart from a real zero.
		/// </summary>
		private System.Double _NCGST;
		private System.Double _NSGST;
		private System.Double _NIGST;
		private System.Double _NUGST;
		private System.Double ? _NCDSLCHARGESRATE;
		private System.Double _NCGSTRATE;
		private System.Double _NSGSTRATE;
		private System.Double _NIGSTRATE;
		private System.Double _NUGSTRATE;
		private System.Double _NKERALASTRATE;

		/// <summary>
		/// No Display attribute, unlike CFEESDESCRIPTION and the charge columns.
		/// </summary>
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

		[Display(Name = "Particular")]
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

		[Display(Name = "Volumn")]
		public System.Double ? NVOLUME
		{
			get
			{
				return _NVOLUME;
			}
			set
			{
				SetValue(ref _NVOLUME, value, "NVOLUME");
			}
		}

		[Display(Name = "DP Charges")]
		public System.Double ? NDPCHARGES
		{
			get
			{
				return _NDPCHARGES;
			}
			set
			{
				SetValue(ref _NDPCHARGES, value, "NDPCHARGES");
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

		[Display(Name = "CDSL Service Tax")]
		public System.Double ? NCDSLSERVICETAX
		{
			get
			{
				return _NCDSLSERVICETAX;
			}
			set
			{
				SetValue(ref _NCDSLSERVICETAX, value, "NCDSLSERVICETAX");
			}
		}

		[Display(Name = "CDSL Swaccha Bharat Tax")]
		public System.Double ? NCDSLSWSERVICETAX
		{
			get
			{
				return _NCDSLSWSERVICETAX;
			}
			set
			{
				SetValue(ref _NCDSLSWSERVICETAX, value, "NCDSLSWSERVICETAX");
			}
		}

		[Display(Name = "CDSL Krishi Kalyan Tax")]
		public System.Double ? NCDSLKRUSHISERVICETAX
		{
			get
			{
				return _NCDSLKRUSHISERVICETAX;
			}
			set
			{
				SetValue(ref _NCDSLKRUSHISERVICETAX, value, "NCDSLKRUSHISERVICETAX");
			}
		}

		[Display(Name = "CDSL Kerala Flood Cess")]
		public System.Double ? NCDSLKERALASERVICETAX
		{
			get
			{
				return _NCDSLKERALASERVICETAX;
			}
			set
			{
				SetValue(ref _NCDSLKERALASERVICETAX, value, "NCDSLKERALASERVICETAX");
			}
		}

		[Display(Name = "CDSL Stamp Duty")]
		public System.Double ? NCDSLNSTAMPDUTY
		{
			get
			{
				return _NCDSLNSTAMPDUTY;
			}
			set
			{
				SetValue(ref _NCDSLNSTAMPDUTY, value, "NCDSLNSTAMPDUTY");
			}
		}

		[Display(Name = "Gain/Loss")]
		public System.Double ? NGAINLOSS
		{
			get
			{
				return _NGAINLOSS;
			}
			set
			{
				SetValue(ref _NGAINLOSS, value, "NGAINLOSS");
			}
		}

		[Display(Name = "Trn Fees Code", AutoGenerateField = false)]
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

		[Display(Name = "Sr No" , AutoGenerateField=false)]
		public System.Int32 SRNO
		{
			get
			{
				return _SRNO;
			}
			set
			{
				SetValue(ref _SRNO, value, "SRNO");
			}
		}
		/// <summary>
		/// The four GST amounts carry no Display attribute, so they have no display name.
		/// </summary>
		public System.Double NCGST
		{
			get
			{
				return _NCGST;
			}
			set
			{
				SetValue(ref _NCGST, value, "NCGST");
			}
		}
		public System.Double NSGST
		{
			get
			{
				return _NSGST;
			}
			set
			{
				SetValue(ref _NSGST, value, "NSGST");
			}
		}
		public System.Double NIGST
		{
			get
			{
				return _NIGST;
			}
			set
			{
				SetValue(ref _NIGST, value, "NIGST");
			}
		}
		public System.Double NUGST
		{
			get
			{
				return _NUGST;
			}
			set
			{
				SetValue(ref _NUGST, value, "NUGST");
			}
		}

		/// <summary>
		/// Nullable like the charge columns, while the GST rates after it are plain doubles that
		/// read 0 when unset.
		/// </summary>
		[Display(Name = "New CDSL Charges")]
		public System.Double ? NCDSLCHARGESRATE
		{
			get
			{
				return _NCDSLCHARGESRATE;
			}
			set
			{
				SetValue(ref _NCDSLCHARGESRATE, value, "NCDSLCHARGESRATE");
			}
		}
		public System.Double NCGSTRATE
		{
			get
			{
				return _NCGSTRATE;
			}
			set
			{
				SetValue(ref _NCGSTRATE, value, "NCGSTRATE");
			}
		}
		public System.Double NSGSTRATE
		{
			get
			{
				return _NSGSTRATE;
			}
			set
			{
				SetValue(ref _NSGSTRATE, value, "NSGSTRATE");
			}
		}
		public System.Double NIGSTRATE
		{
			get
			{
				return _NIGSTRATE;
			}
			set
			{
				SetValue(ref _NIGSTRATE, value, "NIGSTRATE");
			}
		}
		public System.Double NUGSTRATE
		{
			get
			{
				return _NUGSTRATE;
			}
			set
			{
				SetValue(ref _NUGSTRATE, value, "NUGSTRATE");
			}
		}
		public System.Double NKERALASTRATE
		{
			get
			{
				return _NKERALASTRATE;
			}
			set
			{
				SetValue(ref _NKERALASTRATE, value, "NKERALASTRATE");
			}
		}
	}
}
