/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number, a clearing corp ID and
 * an exchange ID, all as strings.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr8 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Clearing Corp ID")]
        public string CCLEARINGCORPORATIONID { get; set; }

        [Display(Name = "Exchange ID")]
        public string CEXCHANGEID { get; set; }
    }
}
