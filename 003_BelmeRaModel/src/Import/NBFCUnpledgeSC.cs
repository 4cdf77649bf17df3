/*
 * Holds one imported unpledge row: the pledge sequence number, pledgor and pledgee account IDs,
 * ISIN, several quantities, a record status and remarks, each labelled for a grid. All setters go
 * through the inherited SetValue, with the property name passed as a string that must be kept
 * equal to the property's name.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class NBFCUnpledgeSC : ImportBaseSC
    {
        /// <summary>
        /// An int, the same type and name as the sequence number on the pledge row, so values from
        /// the two rows compare without conversion.
        /// </summary>
        private int _NPLEDGESEQUENCENO;
        [Display(Name = "Sequence No")]
        public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }

        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BO ID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }
        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BO ID")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }
        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }
        /// <summary>
        /// Pledge, unpledge, available and plain quantity are four independent doubles. None is
        /// derived from the others in this class, so any relation between them, such as available
        /// being what is left after unpledging, must already hold in the loaded data.
        /// </summary>
        private double _NPLEDGEQTY;
        [Display(Name = "Pledge Quantity")]
        public double NPLEDGEQTY { get { return _NPLEDGEQTY; } set { SetValue(ref _NPLEDGEQTY, value, "NPLEDGEQTY"); } }
        private double _NUNPLEDGEQTY;
        [Display(Name = "Unpedge Qty")]
        public double NUNPLEDGEQTY { get { return _NUNPLEDGEQTY; } set { SetValue(ref _NUNPLEDGEQTY, value, "NUNPLEDGEQTY"); } }
        private double _NAVAILABLEQTY;
        [Display(Name = "Available Qty")]
        public double NAVAILABLEQTY { get { return _NAVAILABLEQTY; } set { SetValue(ref _NAVAILABLEQTY, value, "NAVAILABLEQTY"); } }
        private double _NQUANTITY;
        [Display(Name = " Quantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }

        private string _CRECORDSTATUS;
        [Display(Name = "Record Status")]
        public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, "CRECORDSTATUS"); } }
        private string _CREMARKS;
        [Display(Name = "Remarks")]
        public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, "CREMARKS"); } }
    }
}
