/*
 * Holds a client's DP internal reference, BO ID and name for a temporary import. Each property
 * keeps a private backing field and sends every write through the inherited SetValue, passing the
 * field by reference and the property's name as a string literal.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempImportDP59SC : ImportBaseSC
    {
        string _CDPINTERNALREFERENCENO;
        [Display(Name = "Internal Ref No.")]
        public string CDPINTERNALREFERENCENO
        {
            get { return _CDPINTERNALREFERENCENO; }
            set
            {
                // This literal and the property name must stay identical; renaming the property
                // without updating the string would make them differ.
                SetValue(ref _CDPINTERNALREFERENCENO, value, "CDPINTERNALREFERENCENO");
            }
        }

        string _CCLIENTBOID;
        [Display(Name = "Client ID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }

        string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }


    }
}
