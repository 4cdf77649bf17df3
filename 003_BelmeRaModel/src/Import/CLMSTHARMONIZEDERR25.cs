/*
 * A guardian row type over ImportBaseSC with the same properties as ClMstHarmonizedErr5: BO ID, DP
 * internal reference number, guardian first name and relation code.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr25 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "GUARDIAN FIRSTNAME")]
        public string CNMGUARDIANFIRSTNAME { get; set; }

        [Display(Name = "Relation Code")]
        public string CRELATIONCODE { get; set; }

    }
}
