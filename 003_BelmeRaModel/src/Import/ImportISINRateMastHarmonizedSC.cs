/*
 * Holds one row from a harmonized ISIN rate master import: ISIN, exchange and the date of the last
 * closing rate, which reads DateTime.MinValue when unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ImportISINRateMastHarmonizedSC : ImportBaseSC
    {
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }
        [Display(Name = "Exchange")]
        public string CEXCH { get; set; }
        [Display(Name = "LAST CL RATE ON")]
        public DateTime DLASTCLRATEON { get; set; }
    }
}
