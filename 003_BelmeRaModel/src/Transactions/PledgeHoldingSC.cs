/*
 * Represents one holding row available for pledging: the ISIN, short name, quantity held, closing
 * rate, value and holding date, each written through the inherited SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
	public class PledgeHoldingSC : ModelBase<PledgeHoldingSC>
	{
		

		private string _CISINCODE;
		[Display(Name = "cisincode")]
		public string CISINCODE
		{
			get
			{
				return _CISINCODE;
			}
			set
			{
				SetValue<string>(ref _CISINCODE, value);
			}
		}

		private string _CISINSHORTNAME;
		[Display(Name = "cisinshortname")]
		public string CISINSHORTNAME
		{
			get
			{
				return _CISINSHORTNAME;
			}
			set
			{
				SetValue<string>(ref _CISINSHORTNAME, value);
			}
		}

		/// <summary>
		/// Nullable, so a holding with no quantity loaded stays null rather than 0.
		/// </summary>
		private Nullable<double> _NHOLDINGQTY;
		[Display(Name = "nholdingqty")]
		public Nullable<double> NHOLDINGQTY
		{
			get
			{
				return _NHOLDINGQTY;
			}
			set
			{
				SetValue<Nullable<double>>(ref _NHOLDINGQTY, value);
			}
		}

		private double _NCLOSINGRATE;
		[Display(Name = "nclosingrate")]
		public double NCLOSINGRATE
		{
			get
			{
				return _NCLOSINGRATE;
			}
			set
			{
				SetValue<double>(ref _NCLOSINGRATE, value);
			}
		}

		/// <summary>
		/// Stored independently of NHOLDINGQTY and NCLOSINGRATE; nothing here recomputes it when
		/// either of them changes.
		/// </summary>
		private double _NVALUE;
		[Display(Name = "nvalue")]
		public double NVALUE
		{
			get
			{
				return _NVALUE;
			}
			set
			{
				SetValue<double>(ref _NVALUE, value);
			}
		}

		/// <summary>
		/// Has no initializer, so an unset date is DateTime.MinValue, unlike the DefaultValue.Date
		/// used in PledgeDetailsSC.
		/// </summary>
		private DateTime _DHOLDINGDATE;
		[Display(Name = "dholdingdate")]
		public DateTime DHOLDINGDATE
		{
			get
			{
				return _DHOLDINGDATE;
			}
			set
			{
				SetValue<DateTime>(ref _DHOLDINGDATE, value);
			}
		}

		
	}

	
}
