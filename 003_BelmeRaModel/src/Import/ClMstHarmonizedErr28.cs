/*
 * Holds one error row from a harmonized client master import that links a client's BO ID and
 * internal reference to a clearing corporation and an exchange; all are strings, so leading zeros
 * survive.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr28 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "Clearing Corp. ID")]
        public string CCLEARINGCORPORATIONID { get; set; }
        [Display(Name = "Exchange ID")]
        public string CEXCHANGEID { get; set; }
    }
}
