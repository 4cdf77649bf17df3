/*
 * Holds one registration response row with the same first five properties as TempImportDPU9SC but
 * no record status. The labels differ for one column: CMESSAGE is shown as "Remarks" here and as
 * "Message" there.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempImportEDISRegResponse : ImportBaseSC
    {
        [Display(Name = "Ref No")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client Id")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "Remarks")]
        public string CMESSAGE { get; set; }

        [Display(Name = "Status")]
        public string CUPLOADSTATUS { get; set; }
    }
}
