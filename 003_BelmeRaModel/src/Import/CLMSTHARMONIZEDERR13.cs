/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number and the first foreign
 * address line, all as strings.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr13 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "FOREIGNADDRESS1")]
        public string CFOREIGNADDRESS1 { get; set; }


    }
}
