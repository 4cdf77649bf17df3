/*
 * Holds one imported buyer row linking a client BO ID to a buyer's BO ID, BO type, PAN, PAN
 * exemption flag and upload status, all as plain auto-properties.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBuyersSC : ImportBaseSC
    {

        /// <summary>
        /// Unlike the bank statement row, a 0 firm number here is returned as 0, with no default
        /// fallback.
        /// </summary>
        [Display(Name = "Firm Number")]
        public int NFIRMNUMBER { get; set; }


        [Display(Name = "Client BO ID")]
        public string CCLIENTBOID { get; set; }


        [Display(Name = "Buyer BO ID")]
        public string CBUYERBOID { get; set; }

        [Display(Name = "Buyer BO Type")]
        public string CBUYERBOTYPE { get; set; }

        [Display(Name = "Buyer PAN Exmpt Flag")]
        public string CBUYERPANEXMPTIONFLAG { get; set; }

        [Display(Name = "Buyer PAN")]
        public string CBUYERPAN { get; set; }

        [Display(Name = "Upload Status")]
        public string CUPLOADSTATUS { get; set; }
    }
}
