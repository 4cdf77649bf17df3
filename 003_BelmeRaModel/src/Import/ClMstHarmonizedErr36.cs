/*
 * Holds one error row from a harmonized import giving a numbered, named entry for a master POA ID;
 * NASNUMBER is an int, so unset reads as 0.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr36 : ImportBaseSC
    {

        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }
        [Display(Name = "Number")]
        public int NASNUMBER { get; set; }
        [Display(Name = "Name")]
        public string CASNAME { get; set; }
    }
}
