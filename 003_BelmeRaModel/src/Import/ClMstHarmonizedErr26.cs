/*
 * Holds one error row from a harmonized client master import, with the client's BO ID, DP internal
 * reference, guardian name, minor's date of birth and relation code, each labelled for a grid
 * column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr26 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "Guardian Name")]
        public string CGUARDIANNAME { get; set; }
        /// <summary>
        /// Not nullable, so a row that never gets a date reads as DateTime.MinValue, not blank.
        /// </summary>
        [Display(Name = "DOB")]
        public DateTime DMINORDATEOFBIRTH { get; set; }
        [Display(Name = "Relation Code")]
        public string CRELATIONCODE { get; set; }
    }

}
