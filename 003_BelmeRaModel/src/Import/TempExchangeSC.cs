/*
 * Holds one exchange record with its id, name, email id, and the numeric id and name of its
 * clearing house. The labels are the only metadata.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempExchangeSC : ImportBaseSC
    {

        [Display(Name = "Exchange ID")]
        public string CEXCHANGEID { get; set; }

        [Display(Name = "Exch Name")]
        public string CEXCHNAME { get; set; }

        [Display(Name = "Email ID")]
        public string CEMAILID { get; set; }

        /// <summary>
        /// This is a non-nullable int, so an exchange with no clearing house set reads as 0.
        /// </summary>
        [Display(Name = "Clearing House ID")]
        public int NCLEARINGHOUSEID { get; set; }

        [Display(Name = "Clearing House Name")]
        public string CCLEARINGHOUSENAME { get; set; }
    }
}
