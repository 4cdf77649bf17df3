/*
 * A nominee row type over ImportBaseSC with the same properties as ClMstHarmonizedErr4: BO ID, DP
 * internal reference number, nominee name and number, setup date, relation code and share percent.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr24 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Nominee Name")]
        public string CNOMINEENAME { get; set; }

        /// <summary>
        /// An int, so a missing nominee number reads as 0.
        /// </summary>
        [Display(Name = "Nominee No.")]
        public int NNOMINEENO { get; set; }

        [Display(Name = "Set Up Date")]
        public DateTime DNOMINEESETUPDATE { get; set; }

        [Display(Name = "Relation Code")]
        public string CRELATIONCODE { get; set; }

        /// <summary>
        /// An int, so only whole percentages can be stored; a value such as 33.5 cannot be held
        /// here.
        /// </summary>
        [Display(Name = "Share Percent")]
        public int NSHAREPERCENT { get; set; }
    }
}
