/*
 * A row type over ImportBaseSC with BO ID, DP internal reference number, SH and TH names, and a
 * remarks string that ClMstHarmonizedErr23 does not have.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr3 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "SH Name")]
        public string CSHNAME { get; set; }

        [Display(Name = "TH Name")]
        public string CTHNAME { get; set; }

        [Display(Name = "Remarks")]
        public string CREMARKS { get; set; }
    }

}
