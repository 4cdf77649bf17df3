/*
 * Holds one response row for a freeze or unfreeze on a client's holding in an ISIN, with the
 * status and remark that came back for it. Every member is a plain auto-property, so assignments
 * are stored directly and never pass through the base class's SetValue.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempCDSLFreezeUnfreezeDPE6SC : ImportBaseSC
    {

        [Display(Name = "Client BOID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Short Name")]
        public string CISINSHORTNAME { get; set; }

        [Display(Name = "Tran Id")]
        public double NQUANTITY { get; set; }

        [Display(Name = "Status")]
        public string cstatus { get; set; }

        [Display(Name = "Remark")]
        public string cmessage { get; set; }


    }
}
