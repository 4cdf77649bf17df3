/*
 * Holds one imported row identified by a sequence number and an ISIN, with its remarks and record
 * status. The first three columns carry an explicit Order.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempDPC2SC : ImportBaseSC
    {

        [Display(Name = "Sequence", Order = 1)]
        public int NCASEQUENCE { get; set; }

        [Display(Name = "ISIN Code", Order = 2)]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Shortname", Order = 3)]
        public string CISINSHORTNAME { get; set; }

        /// <summary>
        /// Remarks and Record Status set no Order, so only the first three columns have a fixed
        /// position and where these two fall is left to the grid.
        /// </summary>
        [Display(Name = "Remarks")]
        public string CREMARKS { get; set; }
        [Display(Name = "Record Status")]
        public string CRECORDSTATUS { get; set; }

    }
}
