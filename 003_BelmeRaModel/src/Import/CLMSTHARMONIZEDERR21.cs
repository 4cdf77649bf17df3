/*
 * A row type over ImportBaseSC with PMS name, email and change reason code, and no DP internal
 * reference number alongside the BO ID.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr21 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "PMS First Name")]
        public string CPMSFIRSTNAME { get; set; }

        [Display(Name = "Change Reson Code")]
        public string CCHANGEREASONCODE { get; set; }

        [Display(Name = "PMS Email")]
        public string CPMSEMAILADDRESS { get; set; }

    }
}
