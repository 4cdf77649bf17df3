/*
 * Holds a power-of-attorney reason code and its description. SearchGrid sets a header for each,
 * with widths of 200 for the description and 60 for the code. Setters go through the inherited
 * SetValue and add no validation.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class POAReasonCodeSC : ModelBase<POAReasonCodeSC>
    {
		#region Properties 
		
        private string _CDESCRIPTION;
        [SearchGrid(Header = "POA Reason Description", Width = 200)]
        public string CDESCRIPTION
		{
			get { return _CDESCRIPTION; }
			set { this.SetValue<string>(ref _CDESCRIPTION, value, "CDESCRIPTION"); }
		}
		
        private string _CREASONCODE;
        [SearchGrid(Header = "POA Reason Code", Width = 60)]
        public string CREASONCODE
		{
			get { return _CREASONCODE; }
			set { this.SetValue<string>(ref _CREASONCODE, value, "CREASONCODE"); }
		}

		#endregion
	}
}
