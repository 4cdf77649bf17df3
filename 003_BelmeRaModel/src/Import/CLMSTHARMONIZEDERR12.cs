/*
 * A row type over ImportBaseSC that links a BO ID to exchange details: link status, consent flag,
 * exchange ID, UCC, segment code, CM ID and TM ID.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr12 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }


        [Display(Name = "BO ID")]
        public string CLINKSTATUS { get; set; }

        /// <summary>
        /// Stored as an int, so a row without a consent flag reads as 0.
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
