/*
 * Holds one imported response row with DP internal reference, client BO ID and client name as
 * plain auto-properties labelled for a grid.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBOCloseResponseI1 : ImportBaseSC
    {
        [Display(Name = "Ref No")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client Id")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

    }
}
