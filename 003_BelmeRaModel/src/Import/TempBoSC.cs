/*
 * Holds one imported account row with the same fields as TempAcctOpeningSC, but as plain
 * auto-properties that bypass SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBoSC : ImportBaseSC
    {
        [Display(Name = "DP Internal RefNo")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client BoID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        /// <summary>
        /// The opening date is kept as text, so it shows in whatever form the source gave and no
        /// date parsing happens here.
        /// </summary>
        [Display(Name = "Account Opening Date")]
        public string DACCOUNTOPENINGDATE { get; set; }

        [Display(Name = "SecondHolder")]
        public string CSECONDHOLDER { get; set; }

        [Display(Name = "Maker")]
        public string CCMAKER { get; set; }

        [Display(Name = "Batch No")]
        public int NBATCHNO { get; set; }

        [Display(Name = "Checker")]
        public string CCHECKER { get; set; }
        [Display(Name = "Mobile Number")]
        public string CMOBILENUMBER { get; set; }
    }
}
