/*
 * Holds three holding shapes: the imported holding row, and two display rows for fresh holdings
 * and nil holdings. Only the import row derives from ImportBaseSC. The display rows are plain
 * classes with Display labels for grids.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;

namespace BelmeRa.Model.Import
{
    public class TempHoldingsSC : ImportBaseSC
    {

        [Display(Name = "Client BOID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Short Name")]
        public string CISINSHORTNAME { get; set; }

        [Display(Name = "Quantity")]
        public double NQUANTITY { get; set; }

        /// <summary>
        /// The holding type arrives as a number, and the fresh holdings display row carries a text
        /// description in its place.
        /// </summary>
        [Display(Name = "Holding Type")]
        public int NHOLDINGTYPE { get; set; }

    }
    /// <summary>
    /// This class does not derive from ImportBaseSC, so it has none of the base type's members.
    /// </summary>
    public class DisplayFreshHoldingsSC
    {
        [Display(AutoGenerateField = false)]
        public int NFIRMNUMBER { get; set; }

        [Display(Name = "Client ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Name")]
        public string CISINSHORTNAME { get; set; }

        /// <summary>
        /// The quantity here is named NHOLDINGQTY, not NQUANTITY. Code that copies from
        /// TempHoldingsSC has to pair the two properties explicitly.
        /// </summary>
        [Display(Name = "Quantity")]
        public double NHOLDINGQTY { get; set; }

        [Display(Name = "Holding Type Description")]
        public string CHOLDINGTYPEDESCRIPTION { get; set; }
    }

    /// <summary>
    /// This class has no holding type or firm number, only the client, the ISIN and a double
    /// quantity.
    /// </summary>
    public class DisplayNillHoldingsSC
    {
        [Display(Name = "Client ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get; set; }

        [Display(Name = "ISIN Code")]
        public string CISINCODE { get; set; }

        [Display(Name = "ISIN Name")]
        public string CISINSHORTNAME { get; set; }

        [Display(Name = "Quantity")]
        public double NQUANTITY { get; set; }

    }
}
