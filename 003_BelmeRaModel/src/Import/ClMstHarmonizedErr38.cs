/*
 * Holds one error row from a harmonized import linking a master POA ID to a mapping flag, CM ID,
 * CM BO ID, exchange ID and remarks.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr38 : ImportBaseSC
    {
        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }
        /// <summary>
        /// This class spells it NMAPPINFLAG, while ClMstHarmonizedErr35 uses NMAPPINGFLAG, so code
        /// that maps columns by name must use the spelling each class has.
        /// </summary>
        [Display(Name = "Mapping Flag")]
        public int NMAPPINFLAG { get; set; }
        [Display(Name = "CM ID")]
        public string CCMID { get; set; }
        [Display(Name = "CM BO ID")]
        public string CCMBOID { get; set; }
        [Display(Name = "EXCH ID")]
        public string CEXCHID { get; set; }
        [Display(Name = "Remarks")]
        public string CREMARKS { get; set; }
    }
}
