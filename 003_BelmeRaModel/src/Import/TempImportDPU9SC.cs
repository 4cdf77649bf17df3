/*
 * Holds one upload response row: internal reference number, client id and name, message, upload
 * status and record status. These are plain auto-properties with grid labels.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;



namespace BelmeRa.Model.Import
{
    public class TempImportDPU9SC : ImportBaseSC
    {
        [Display(Name = "Ref No")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Client Id")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "Message")]
        public string CMESSAGE { get; set; }

        /// <summary>
        /// The grid shows CUPLOADSTATUS as "Status", and CRECORDSTATUS is a separate column.
        /// </summary>
        [Display(Name ="Status")]
        public string CUPLOADSTATUS { get; set; }

        [Display(Name ="Record Status")]
        public string CRECORDSTATUS { get; set; }


    }
}
