/*
 * Holds one error row from a harmonized client master import with the AR type, operation mode and
 * communication preference recorded for a client's BO ID and DP internal reference; every field is
 * a string, so unset ones read as null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr29 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "AR Type")]
        public string CARTYPE { get; set; }
        [Display(Name = "Operation Mode")]
        public string COPERATIONMODE { get; set; }
        [Display(Name = "Communication Pref.")]
        public string CCOMMUNICATIONPREF { get; set; }
    }
}
