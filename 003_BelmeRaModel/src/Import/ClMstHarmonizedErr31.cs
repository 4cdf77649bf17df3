/*
 * Holds one error row from a harmonized client master import linking a client's BO ID and DP
 * internal reference to a POA ID and its setup date.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr31 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "POA ID")]
        public string CPOAID { get; set; }
        /// <summary>
        /// Never null; an unassigned value reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "SetUp Date")]
        public DateTime DSETUPDATE { get; set; }
    }
}
