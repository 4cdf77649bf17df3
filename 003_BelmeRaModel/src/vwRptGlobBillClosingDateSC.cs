/*
 * Carries the firm number and market date for looking up bill closing dates, with plain
 * auto-properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class vwRptGlobBillClosingDateSC
    {
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER { get; set; }

        /// <summary>
        /// The grid column is 100 wide.
        /// </summary>
        [SearchGrid(Width = 100)]
        [Display(Name = "Date ")]
        public DateTime dMarketDate { get; set; }
    }
}
