/*
 * Holds one depository participant detail row: numeric DP id, name, status, type and two
 * bank-related fields. These are plain auto-properties, with Order set only on the first two
 * columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempDpDetailsSC : ImportBaseSC
    {
   

        /// <summary>
        /// The DP id is a long, so a numeric id that is too wide for an int still fits.
        /// </summary>
        [Display(Name = "DPID", Order = 1)]
        public long NDPID { get; set; }

        [Display(Name = "DP Name", Order = 2)]
        public string CDPNAME { get; set; }

        
        [Display(Name = "DP Status")]
        public string CDPSTATUS { get; set; }

        [Display(Name = "DP Type")]
        public string CDPTYPE { get; set; }

        [Display(Name = "MICR Code")]
        public string CBANKID { get; set; }

        [Display(Name = "Bank Name")]
        public string CDPACCOUNT { get; set; }

    }
}
