/*
 * Holds one imported row of client BO ID, name, PAN, flag and date as plain strings, so the date
 * is shown exactly as imported.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBsdaSC : ImportBaseSC
    {
        [Display(Name = "Client BoID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "PAN")]
        public string CCLIENTPAN { get; set; }

        [Display(Name = "BSDA Flag")]
        public string CBSDAFLAG { get; set; }

        [Display(Name = "BSDA Date")]
        public string DBSDADATE { get; set; }
    }
}
