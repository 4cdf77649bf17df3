/*
 * Holds a pledge sub-type and its own sub-code together with CPLEDGECODE, which ties each sub-type
 * to a pledge code of the kind held in PledgeTypeSC.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
	public class PledgeSubTypeSC : ModelBase<PledgeSubTypeSC>
	{
		private string _CPLEDGESUBTYPE;
		
		[Display(Name = "CPLEDGESUBTYPE")]
		public string CPLEDGESUBTYPE
		{
			get
			{
				return _CPLEDGESUBTYPE;
			}
			set
			{
				SetValue<string>(ref _CPLEDGESUBTYPE, value);
			}
		}
		/// <summary>
		/// Shares its name with CPLEDGESUBCODE in PledgeDetailsSC.
		/// </summary>
		private string _CPLEDGESUBCODE;
		[Display(Name = "CPLEDGESUBCODE")]
		public string CPLEDGESUBCODE
		{
			get
			{
				return _CPLEDGESUBCODE;
			}
			set
			{
				SetValue<string>(ref _CPLEDGESUBCODE, value);
			}
		}
		private string _CPLEDGECODE;
		[Display(Name = "CPLEDGECODE")]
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
