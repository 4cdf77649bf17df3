/*
 * Holds a client BO ID for an import, together with firm and DP numbers that stay out of generated
 * grid columns.
 */
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ImportInstaBOID : ImportBaseSC
    {
        /// <summary>
        /// AutoGenerateField = false stops grids that build their columns automatically from
        /// showing this value; NDPID below is hidden the same way.
        /// </summary>
        [Display(AutoGenerateField = false)]
        public int NFIRNUMBER { get; set; }
        [Display(AutoGenerateField = false)]
        public long NDPID { get; set; }
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }
    }
}
