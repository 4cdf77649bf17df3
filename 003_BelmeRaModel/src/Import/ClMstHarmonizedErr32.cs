/*
 * Holds one error row from a harmonized client master import with a named, typed and numbered
 * entry recorded against a client's BO ID and DP internal reference.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr32 : ImportBaseSC
    {  
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "Name")]
        public string CASNAME { get; set; }
        [Display(Name = "Type")]
        public string CASTYPE { get; set; }
        /// <summary>
        /// An int, so an unset number reads as 0, which looks the same as a real zero.
        /// </summary>
        [Display(Name = "Number")]
        public int NASNUMBER { get; set; }
    }
}
