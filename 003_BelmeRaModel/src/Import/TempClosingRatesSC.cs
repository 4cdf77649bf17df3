/*
 * Holds one imported closing rate: an ISIN, its name, the rate as a double and the exchange it
 * applies to. These are plain auto-properties; the only addition is the Display names used as grid
 * headers.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempClosingRatesSC : ImportBaseSC
    {

        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Name")]
        public string CISINNAME { get; set; }

        [Display(Name = "Closing Rate")]
        public double NCLOSINGRATE { get; set; }

        [Display(Name = "Exchange")]
        public string CEXCHANGE { get; set; }


    }
}
