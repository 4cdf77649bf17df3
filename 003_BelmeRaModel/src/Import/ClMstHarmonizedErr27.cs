/*
 * Holds one error row from a harmonized client master import that pairs a client's BO ID and DP
 * internal reference with POA details: master and plain POA IDs, setup and from dates, the GPA BPA
 * flag, status and holder.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr27 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }
        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }
        [Display(Name = "POA ID")]
        public string CPOAID { get; set; }
        /// <summary>
        /// Both dates here are non-nullable, so an unset one reads as DateTime.MinValue rather than
        /// an empty cell.
        /// </summary>
        [Display(Name = "SetUp Date")]
        public DateTime DSETUPDATE { get; set; }
        [Display(Name = "From Date")]
        public DateTime DEFFECTIVEDATEFROM { get; set; }
        [Display(Name = "GPA BPA Flag")]
        public string CGPABPAFLAG { get; set; }
        [Display(Name = " POA Status")]
        public string CPOASTATUS { get; set; }
        [Display(Name = "Holder")]
        public string CHOLDER { get; set; }
    }
}
