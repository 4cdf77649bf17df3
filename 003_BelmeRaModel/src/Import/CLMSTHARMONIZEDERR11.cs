/*
 * A row type over ImportBaseSC carrying BO ID, DP internal reference number, a file name and a
 * sign setup date.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr11 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "File Name")]
        public string CFILENAME { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a missing sign setup date reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "SIGNSETUPDATE")]
        public DateTime DSIGNSETUPDATE { get; set; }
    }
}
