using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempInstructionSC : ImportBaseSC
    {
        /// <summary>
        /// The serial number is a long, so values beyond the int range still fit.
        /// </summary>
        [Display(Name = "Serial No", Order = 1)]
        public long NSERIALNO { get; set; }

        [Display(Name = "Client BoID", Order = 2)]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name", Order = 3)]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "Counter BoID", Order = 4)]
        public string CCOUNTERBOID { get; set; }

        [Display(Name = "ISIN Code", Order = 5)]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Shortname", Order = 6)]
        public string CISINSHORTNAME { get; set; }

        /// <summary>
        /// Quantity is a double, so fractional values are kept.
        /// </summary>
        [Display(Name = "Quantity", Order = 7)]
        public double NQUANTITY { get; set; }

        [Display(Name = "INST Date", AutoGenerateField = false)]
        public DateTime DINSTDATE { get; set; }

        [Display(Name = "CMID", Order = 8)]
        public string CCMID { get; set; }

        [Display(Name = "Counter DPID", Order = 9)]
        public string CCOUNTERDPID { get; set; }

        [Display(Name = "Counter CLID", Order = 10)]
        public string CCOUNTERCLID { get; set; }

        /// <summary>
        /// Early Pay In BoID holds Order 11, the last place among the ordered columns.
        /// </summary>
        [Display(Name = "Early PayIn BoID", Order = 11)]
        public string CEARLYPAYINBOID { get; set; }

    }
}
