/*
 * Holds one row from a harmonized member master import describing a depository participant by DP
 * ID, name, status and type. NDPID is an int here, while the import result counts use a long
 * NDPID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ImportMemrMastHarmonizedSC : ImportBaseSC
    {
        [Display(Name = "DP ID")]
        public int NDPID { get; set; }
        [Display(Name = "DP Name")]
        public string CDPNAME { get; set; }
        [Display(Name = "DP Status")]
        public string CDPSTATUS { get; set; }
        [Display(Name = "DP Type")]
        public string CDPTYPE { get; set; }
    }
}
