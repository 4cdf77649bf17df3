/*
 * A client-detail row type over ImportBaseSC: identity, sex, minor status, smart card flag,
 * category, sub-status, product, education, dividend bank, currency, statement frequency,
 * occupation, AI code and nationality. ClMstHarmonizedErr22 has the same properties except for the
 * spelling of the BO ID property.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr2nd : ImportBaseSC // IMPORT 2ND HARMONIZED TABLE
    {
        /// <summary>
        /// Named CLIENTBOID here, whereas the sibling row types use CCLIENTBOID, so code that reads
        /// this class by property name must use this spelling.
        /// </summary>
        [Display(Name = "BO ID")]
        public string CLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client First Name")]
        public string CCLIENTFIRSTNAME { get; set; }

        [Display(Name = "Sex")]
        public string CSEX { get; set; }

        [Display(Name = "Minor Status")]
        public string CMINORSTATUS { get; set; }

        [Display(Name = "Smart Card Required")]
        public string CSMARTCARDREQUIRED { get; set; }

        [Display(Name = "Customer Category Code")]
        public string CCUSTOMERCATEGORYCODE { get; set; }

        [Display(Name = "Customer Sub Status Code")]
        public string CCUSTOMERSUBSTATUSCODE { get; set; }

        [Display(Name = "Customer Product No.")]
        public string CCUSTOMERPRODUCTNO { get; set; }

        [Display(Name = "Customer Education Code")]
        public string CCUSTOMEREDUCATIONCODE { get; set; }

        [Display(Name = "Divident Bank ActType")]
        public string CDIVIDENDBANKACTYPE { get; set; }

        [Display(Name = "DIVIDEND BANK")]
        public string CDIVIDENDBANK { get; set; }

        /// <summary>
        /// The only numeric property in this class; every other value is a string, and a missing
        /// currency reads as 0.
        /// </summary>
        [Display(Name = "Currency")]
        public int NCURRENCY { get; set; }

        [Display(Name = "Statement Frequency")]
        public string CSTATEMENTFREQUENCY { get; set; }

        [Display(Name = "Customer Occupation")]
        public string CCUSTOMEROCCUPATION { get; set; }

        [Display(Name = "AI Code")]
        public string CAICODE { get; set; }

        [Display(Name = "Nationality Code")]
        public string CNATIONALITYCODE { get; set; }



    }
}
