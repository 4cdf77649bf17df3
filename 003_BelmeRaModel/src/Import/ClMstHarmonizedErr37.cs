/*
 * Holds one error row from a harmonized import identified by master POA ID and POA internal
 * reference, with a sign number that reads 0 when unset.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr37 : ImportBaseSC
    {

        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }
        [Display(Name = "POA Internal Ref ID")]
        public string CPOAINTERNALREFID { get; set; }
        [Display(Name = "Sign No.")]
        public int NSIGNATURENUMBER { get; set; }
    }
}
