/*
 * A row type over ImportBaseSC holding BO ID, DP internal reference number, and an AS name, type
 * and number.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr16 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "AS Name")]
        public string CASNAME { get; set; }

        [Display(Name = "Type")]
        public string CASTYPE { get; set; }


        /// <summary>
        /// An int, so a row without an AS number reads as 0.
        /// </summary>
        [Display(Name = "Number")]
        public int NASNUMBER { get; set; }



    }
}
