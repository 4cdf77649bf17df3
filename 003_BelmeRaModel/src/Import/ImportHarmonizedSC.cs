/*
 * Holds one row from a harmonized security master import: ISIN code, name and status, plus the
 * RTA's numeric ID and name. NRTAID is an int, so unset reads as 0.
 */
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ImportHarmonizedSC : ImportBaseSC
    {
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }
        [Display(Name = "ISIN Name")]
        public string CISINNAME { get; set; }
        [Display(Name = "ISIN Status")]
        public string CISINSTATUS { get; set; }
        [Display(Name = "RTA ID")]
        public int NRTAID { get; set; }
        [Display(Name = "RTA Name")]
        public string CRTANAME { get; set; }

    }
}
