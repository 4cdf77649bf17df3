/*
 * Holds one imported response row: reference number, client BO ID and name, remarks, upload status
 * and client status, as plain auto-properties. CUPLOADSTATUS is the column labelled Status,
 * distinct from Client Status.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempBSDAResponseDPI5 : ImportBaseSC
    {

        [Display(Name = "Ref No")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client Id")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "Remarks")]
        public string CREMARKS { get; set; }

        [Display(Name = "Status")]
        public string CUPLOADSTATUS { get; set; }

        [Display(Name = "Client Status")]
        public string CClientSTATUS { get; set; }
    }
}
