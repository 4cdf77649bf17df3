/*
 * A row type over ImportBaseSC holding BO ID and DP internal reference number together with SMS
 * settings.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr15 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        /// <summary>
        /// The output type is an int while the to-be-sent flag is a string, so the two are read and
        /// compared differently.
        /// </summary>
        [Display(Name = "SMS Output")]
        public int NSMSOUTPUTTYPE { get; set; }

        [Display(Name = "SMS To Be Send")]
        public string CSMSTOBESEND { get; set; }

    }
}
