/*
 * Holds one financial-year record: a firm number, a year label, start and end dates, and separate
 * start and end year strings. Every property except NFIRMNUMBER writes through the inherited
 * SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Admin
{
	public class CompanyFinancialYearSC : ModelBase<CompanyFinancialYearSC>
	{
		private string _CFINANCIALYEAR;
		private DateTime _DSTARTDATE;
		private DateTime _DENDDATE;
		private string _StartYear;
		private string _EndYear;
	
		/// <summary>
		/// This is an auto-property, so unlike the others its writes bypass SetValue.
		/// </summary>
		[Display(Name = "Firm Number", AutoGenerateField = false)]
		public Int32 NFIRMNUMBER { get; set; }
	
		[Display(Name = "Financial Year", AutoGenerateField = false)]
		public string CFINANCIALYEAR
		{
			get{ return _CFINANCIALYEAR;}
			set{ base.SetValue(ref _CFINANCIALYEAR, value,"CFINANCIALYEAR"); } 
		}

		[Display(Name = "Start Date", AutoGenerateField = false)]
		public DateTime DSTARTDATE
		{
			get{ return _DSTARTDATE;}
			set{ base.SetValue(ref _DSTARTDATE, value,"DSTARTDATE"); } 
		}

		[Display(Name = "End Date", AutoGenerateField = false)]
		public DateTime DENDDATE
		{
			get{ return _DENDDATE;}
			set{ base.SetValue(ref _DENDDATE, value,"DENDDATE"); } 
		}

		/// <summary>
		/// Nothing derives StartYear or EndYear from DSTARTDATE or DENDDATE. All four are set
		/// independently.
		/// </summary>
		public string StartYear
		{
			get{ return _StartYear;}
			set{ base.SetValue(ref _StartYear, value,"StartYear"); } 
		}

		public string EndYear
		{
			get{ return _EndYear;}
			set{ base.SetValue(ref _EndYear, value,"EndYear"); } 
		}

	}
}
