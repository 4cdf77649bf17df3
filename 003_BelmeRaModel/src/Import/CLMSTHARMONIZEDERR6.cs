/*
 * A row type over ImportBaseSC for a minor's guardian: BO ID, DP internal reference number,
 * guardian name, the minor's date of birth and relation code.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr6 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Guardian Name")]
        public string CGUARDIANNAME { get; set; }

        /// <summary>
        /// Non-nullable, so an absent date of birth reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "DOB")]
        public DateTime DMINORDATEOFBIRTH { get; set; }

        [Display(Name = "Relation Code")]
        public string CRELATIONCODE { get; set; }

    }
}
