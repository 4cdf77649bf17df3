/*
 * Represents one client's line within the fee breakdown, keyed by BO id and client name, with
 * volume, DP and CDSL charges, older tax heads, GST amounts, Kerala service tax, stamp duty, a
 * hidden bill number and the rates used. Values pass through the inherited SetValue under their
 * own names, given as string literals. The older charge and tax amounts are nullable and read null
 * when not supplied. The GST, Kerala tax and stamp duty amounts, and every rate except
 * NCDSLCHARGESRATE, are plain doubles that read 0. Unlike ReportTransactionBreakupSC, this row has
 * no Kerala flood cess or gain/loss column and stores stamp duty in the non-nullable nstampduty.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
	public class ReportTransactionBreakupZoom : ModelBase < ReportTransactionBreakupZoom >
	{
		private System.String _CCLIENTBOID;
		private System.String _CCLIENTNAME;
		/// <summary>
		/// Nullable: null stays distinct from 0, and lifted arithmetic such as 3.0 + null yields
		/// null, so totals over these columns need explicit null handling.
		/// </summary>
		private System.Double ? _NVOLUME;
		private System.Double ? _NDPCHARGES;
		private System.Double ? _NCDSLCHARGES;
		private System.Double ? _NCDSLSERVICETAX;
		private System.Double ? _NCDSLSWSERVICETAX;
		private System.Double ? _NCDSLKRUSHISERVICETAX;
		/// <summary>
		/// An Int32 here, while ReportTransactionBreakupParam holds the bill as the string CBillNo,
		/// so moving a bill number between them needs a conversion.
		/// </summary>
		private System.Int32 _NBILLNUMBER;
		private System.Double _NCGST;
		private System.Double _NSGST;
		private System.Double _NIGST;
		private System.Double _NUGST;
		/// <summary>
		/// Lower-case names, unlike the other properties; the literal passed to SetValue matches
		/// this casing exactly.
		/// </summary>
		private System.Double _nservicetaxkerala;
		private System.Double _nstampduty;
		private System.Double ? _NCDSLCHARGESRATE;
		private System.Double _NCGSTRATE;
		private System.Double _NSGSTRATE;
		private System.Double _NIGSTRATE;
		private System.Double _NUGSTRATE;
		private System.Double _nservicetaxkeralaRATE;
		private System.String _CADDCHG;

		[Display(Name = "Bo Id")]
		public System.String CCLIENTBOID
		{
			get
			{
				return _CCLIENTBOID;
			}
			set
			{
				SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
			}
		}

		[Display(Name = "Client Name")]
		public System.String CCLIENTNAME
		{
			get
			{
				return _CCLIENTNAME;
			}
			set
			{
				SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
			}
		}

		[Display(Name = "Volum")]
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

		[Display(Name = "CDSL Swachha Bharat Tax")]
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

		[Display(Name = "Bill Number", AutoGenerateField = false)]
		public System.Int32 NBILLNUMBER
		{
			get
			{
				return _NBILLNUMBER;
			}
			set
			{
				SetValue(ref _NBILLNUMBER, value, "NBILLNUMBER");
			}
		}
		/// <summary>
		/// GST amounts with no Display attribute; an unset value reads 0.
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

		public System.Double nservicetaxkerala
		{
			get
			{
				return _nservicetaxkerala;
			}
			set
			{
				SetValue(ref _nservicetaxkerala, value, "nservicetaxkerala");
			}
		}

		public System.Double nstampduty
		{
			get
			{
				return _nstampduty;
			}
			set
			{
				SetValue(ref _nstampduty, value, "nstampduty");
			}
		}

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
		public System.Double nservicetaxkeralaRATE
		{
			get
			{
				return _nservicetaxkeralaRATE;
			}
			set
			{
				SetValue(ref _nservicetaxkeralaRATE, value, "nservicetaxkeralaRATE");
			}
		}
		/// <summary>
		/// A string, unlike the numeric columns around it, with no default, so it reads null until
		/// set.
		/// </summary>
		public System.String CADDCHG
		{
			get
			{
				return _CADDCHG;
			}
			set
			{
				SetValue(ref _CADDCHG, value, "CADDCHG");
			}
		}
	}
}
