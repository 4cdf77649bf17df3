/*
 * Holds one error row from a harmonized import on a master POA record rather than a client: master
 * POA ID and internal reference, account name, customer sub status, product, statement frequency,
 * occupation, mapping flag and master POA type. It has no BO ID, so the two POA identifiers are
 * what tie a row to its record.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr35 : ImportBaseSC
    {

        [Display(Name = "Master POA ID")]
        public string CMASTERPOAID { get; set; }
        [Display(Name = "POA Internal Ref ID")]
        public string CPOAINTERNALREFID { get; set; }
        [Display(Name = "Account Name")]
        public string CACCOUNTNAME { get; set; }
        [Display(Name = "Customer SUb Status Code")]
        public string CCUSTOMERSUBSTATUSCODE { get; set; }
        [Display(Name = "Product Code")]
        public string CCUSTOMERPRODUCTNO { get; set; }
        [Display(Name = "Statement Frequency")]
        public string CSTATEMENTFREQUENCY { get; set; }
        [Display(Name = "Customer Occupation")]
        public string CCUSTOMEROCCUPATION { get; set; }
        [Display(Name = "Mapping Flag")]
        public int NMAPPINGFLAG { get; set; }
        [Display(Name = "Master POA Type")]
        public string CMASTERPOATYPE { get; set; }
    }

}
