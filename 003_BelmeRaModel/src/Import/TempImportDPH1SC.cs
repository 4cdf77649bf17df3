/*
 * Holds one temporary import row per change: the client's BO ID and name, a batch number, a
 * description and the old and new values. The property names are lowercase, so any name-based
 * mapping must match that casing.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempImportDPH1SC : ImportBaseSC
    {
        [Display(Name = "BO Id")]
        public string cclientboid { get; set; }
        [Display(Name = "BO Name")]
        public string cclientname { get; set; }
        [Display(Name = "Batch Number")]
        public int nbatchno { get; set; }
        [Display(Name = "Description")]
        public string cdescription { get; set; }
        [Display(Name = "Old Value")]
        public string coldvalue { get; set; }
        [Display(Name = "New Value")]
        public string cnewvalue { get; set; }
    }
}
