/*
 * Holds one error row from a harmonized client master import giving a file name and its setup date
 * for a client's BO ID and DP internal reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr30 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "File Name")]
        public string CFILENAME { get; set; }
        /// <summary>
        /// Never null; an unassigned value reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "SetUp Date")]
        public DateTime DSIGNSETUPDATE { get; set; }
    }
}
