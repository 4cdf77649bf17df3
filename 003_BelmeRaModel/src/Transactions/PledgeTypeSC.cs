/*
 * Pairs a pledge type with its pledge code; both setters go through the inherited SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
	public class PledgeTypeSC : ModelBase<PledgeTypeSC>
	{
		private string _CPLEDGETYPE;
		[Display(Name = "Pledge Type")]
		public string CPLEDGETYPE
		{
			get
			{
				return _CPLEDGETYPE;
			}
			set
			{
				SetValue<string>(ref _CPLEDGETYPE, value);
			}
		}
		/// <summary>
		/// Shares its name with CPLEDGECODE in PledgeSubTypeSC and PledgeDetailsSC.
		/// </summary>
		private string _CPLEDGECODE;
		[Display(Name = "Pledge Code")]
		public string CPLEDGECODE
		{
			get
			{
				return _CPLEDGECODE;
			}
			set
			{
				SetValue<string>(ref _CPLEDGECODE, value);
			}
		}
	}
}
