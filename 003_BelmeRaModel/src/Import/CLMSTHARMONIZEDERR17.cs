/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number, a mobile number and an
 * email ID.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr17 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        /// <summary>
        /// Kept as a string, so leading zeros and a plus sign are preserved.
        /// </summary>
        [Display(Name = "Mobile")]
        public string CMOBILENUMBER { get; set; }

        [Display(Name = "Email ID")]
        public string CEMAILID { get; set; }


    }
}
