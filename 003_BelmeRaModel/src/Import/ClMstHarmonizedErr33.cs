/*
 * Holds one error row from a harmonized client master import carrying the INCLEXCL value and its
 * upload date for a client's BO ID and DP internal reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr33 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "INCLEXCL")]
        public string CINCLEXCL { get; set; }
        /// <summary>
        /// Never null; an unassigned value reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "Upload Date")]
        public DateTime DUPLOADDATE { get; set; }
    }
}
