/*
 * A POA row type over ImportBaseSC: BO ID and DP internal reference number, master and individual
 * POA IDs, setup and effective-from dates, and GPABPA flag, status and holder strings.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr7 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        /// <summary>
        /// The master POA ID and the POA ID are independent strings, and nothing in this class
        /// relates one to the other.
        /// </summary>
        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }


        [Display(Name = "POA ID")]
        public string CPOAID { get; set; }

        /// <summary>
        /// Both dates here are non-nullable, so an unset date reads as DateTime.MinValue and cannot
        /// be told apart from a value really set to that.
        /// </summary>
        [Display(Name = "SetUp Date")]
        public DateTime DSETUPDATE { get; set; }

        [Display(Name = "From Date")]
        public DateTime DEFFECTIVEDATEFROM { get; set; }

        [Display(Name = "GPABPA Flag")]
        public string CGPABPAFLAG { get; set; }

        [Display(Name = "POA Status")]
        public string CPOASTATUS { get; set; }

        [Display(Name = "Holder")]
        public string CHOLDER { get; set; }
    }
}
