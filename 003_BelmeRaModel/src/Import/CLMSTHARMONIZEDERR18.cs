/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number, an INCLEXCL string and
 * an upload date.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr18 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "INCLEXCL")]
        public string CINCLEXCL { get; set; }

        /// <summary>
        /// Non-nullable, so an absent upload date reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "Upload Date")]
        public DateTime DUPLOADDATE { get; set; }




    }
}
