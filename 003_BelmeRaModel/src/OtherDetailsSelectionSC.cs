/*
 * Holds a code with two descriptions and a hidden firm number, and adds a check on the code to the
 * validation it inherits.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class OtherDetailsSelectionSC :ModelBase<OtherDetailsSelectionSC>
    {
        private string _CCODE;
        public string CCODE { get { return _CCODE; } set { base.SetValue(ref _CCODE, value, "CCODE"); } }

        private string _CDESC;
        public string CDESC { get { return _CDESC; } set { base.SetValue(ref _CDESC, value, "CDESC"); } }

        private string _CDESC1;
        public string CDESC1 { get { return _CDESC1; } set { base.SetValue(ref _CDESC1, value, "CDESC1"); } }

        private int _NFIRMNUMBER;
        /// <summary>
        /// Visible = false hides the firm number from the search grid.
        /// </summary>
        [SearchGrid(Visible = false)]
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { base.SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        /// <summary>
        /// The base checks run first so that they are kept, and then only the CCODE property name
        /// gets an extra check. Any other property name falls through with just the base result.
        /// </summary>
        public override void GetPropertyError(string vPropertyName, ErrorInfo vErrorInfo)
        {
            base.GetPropertyError(vPropertyName, vErrorInfo);
            switch (vPropertyName)
            {
                case "CCODE":
                    // The current CCODE value is passed to ValidateStringEmpty.
                    ValidateStringEmpty(CCODE);
                    break;
            }
        }
    }
}
