/*
 * Holds one imported bank master row with ID, MICR code, name, branch, email and contact name.
 * These are plain auto-properties, so setting them does not go through the inherited SetValue.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBankSC : ImportBaseSC
    {
        [Display(Name = "Bank ID")]
        public int NBANKID { get; set; }

        [Display(Name = "Micr Code")]
        public string CMICRCODE { get; set; }
        [Display(Name = "Bank Name")]
        public string CBANKNAME { get; set; }
        [Display(Name = "Branch")]
        public string CBRANCH { get; set; }
        [Display(Name = "Email")]
        public string CEMAIL { get; set; }
        [Display(Name = "Contact Name")]
        public string CCONTACTNAME { get; set; }
    }
}
