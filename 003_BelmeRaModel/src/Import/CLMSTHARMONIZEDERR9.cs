/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number and a fees main code
 * string.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr9 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Fees Main Code")]
        public string CFEESMAINCODE { get; set; }
    }
}
