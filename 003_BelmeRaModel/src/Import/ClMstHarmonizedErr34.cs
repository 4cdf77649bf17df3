/*
 * Holds one error row from a harmonized client master import about a client's exchange link: link
 * status, consent flag, exchange, UCC, segment code and the CM and TM IDs. Unlike most of these
 * rows, it has no DP internal reference column.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr34 : ImportBaseSC
    {

        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "Link Status")]
        public string CLINKSTATUS { get; set; }
        /// <summary>
        /// An int flag, so an unset value reads as 0.
        /// </summary>
        [Display(Name = "Consent Flag")]
        public int NCONSENTFLAG { get; set; }
        [Display(Name = "Exchange ID")]
        public string CEXCHANGEID { get; set; }
        [Display(Name = "UCC")]
        public string CUCC { get; set; }
        [Display(Name = "Segment Code")]
        public string CSEGMENTCODE { get; set; }
        [Display(Name = "CM ID")]
        public string CCMID { get; set; }
        [Display(Name = "TM ID")]
        public string CTMID { get; set; }
    }

}
