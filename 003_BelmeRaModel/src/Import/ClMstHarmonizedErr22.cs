/*
 * A client-detail row type over ImportBaseSC with the same properties as ClMstHarmonizedErr2nd,
 * except that the key is named CCLIENTBOID and currency is declared before dividend bank. The
 * Display labels are shorter, for example "Category Code" where ClMstHarmonizedErr2nd uses
 * "Customer Category Code", so the same data gets different headings depending on which type it is
 * bound to.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr22 : ImportBaseSC
    {
        /// <summary>
        /// Named CCLIENTBOID, as in most sibling row types; only ClMstHarmonizedErr2nd uses
        /// CLIENTBOID.
        /// </summary>
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client First Name")]
        public string CCLIENTFIRSTNAME { get; set; }

        [Display(Name = "Sex")]
        public string CSEX { get; set; }

        [Display(Name = "Minor Status")]
        public string CMINORSTATUS { get; set; }

        [Display(Name = "smart Card Required")]
        public string CSMARTCARDREQUIRED { get; set; }

        [Display(Name = "Category Code")]
        public string CCUSTOMERCATEGORYCODE { get; set; }

        [Display(Name = "Sub Status Code")]
        public string CCUSTOMERSUBSTATUSCODE { get; set; }

        [Display(Name = "Product No.")]
        public string CCUSTOMERPRODUCTNO { get; set; }

        [Display(Name = "Education Code")]
        public string CCUSTOMEREDUCATIONCODE { get; set; }

        [Display(Name = "Divedend Bank Type")]
        public string CDIVIDENDBANKACTYPE { get; set; }

        /// <summary>
        /// The only numeric property in this class, so a missing currency reads as 0 while the
        /// other absent values are null strings.
        /// </summary>
        [Display(Name = "Currency")]
        public int NCURRENCY { get; set; }

        [Display(Name = "Divedend Bank")]
        public string CDIVIDENDBANK { get; set; }

        [Display(Name = "Statement Frequency")]
        public string CSTATEMENTFREQUENCY { get; set; }

        [Display(Name = "Occupation")]
        public string CCUSTOMEROCCUPATION { get; set; }

        [Display(Name = "AI Code")]
        public string CAICODE { get; set; }

        [Display(Name = "Nationality Code")]
        public string CNATIONALITYCODE { get; set; }



    }
}
