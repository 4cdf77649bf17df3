/*
 * A row type over ImportBaseSC pairing a BO ID and DP internal reference number with a POA ID and
 * its setup date.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr14 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "POA ID")]
        public string CPOAID { get; set; }

        /// <summary>
        /// Non-nullable, so an absent setup date reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "SetUp Date")]
        public DateTime DSETUPDATE { get; set; }


    }
}
