/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number, a report code and an
 * email string.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr20 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        /// <summary>
        /// An int, so a missing report code reads as 0.
        /// </summary>
        [Display(Name = "Report Code")]
        public int NREPORTCODE { get; set; }

        [Display(Name = "Email")]
        public string CSENDMAIL { get; set; }


    }
}
