/*
 * Holds one pledge line for a client: pledge date and sequence number, CISINCODE and
 * CISINSHORTNAME, CPLEDGEEBOID, expiry date, subtype, and the pledged, unpledged and balance
 * quantities and values. Every property is a plain field set through SetValue from ModelBase, and
 * none is computed from another.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class RptClPledgeDetSC : ModelBase<RptClPledgeDetSC>
    {
        /// <summary>
        /// DDATEOFPLEDGE and DPLEDGEEXPDATE are independent DateTime values; no check keeps the
        /// expiry date after the pledge date, and unset dates read as DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFPLEDGE;
        [Display(Name = "ddateofpledge")]
        public DateTime DDATEOFPLEDGE
        {
            get { return _DDATEOFPLEDGE; }
            set { SetValue(ref _DDATEOFPLEDGE, value, "DDATEOFPLEDGE"); }
        }
        /// <summary>
        /// NPLEDGESEQUENCENO is a plain int; nothing here enforces uniqueness, so two rows may
        /// carry the same number.
        /// </summary>
        private int _NPLEDGESEQUENCENO;
        [Display(Name = "npledgesequenceno")]
        public int NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); }
        }
        private string _CISINCODE;
        [Display(Name = "cisincode")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value, "CISINCODE"); }
        }
        private string _CISINSHORTNAME;
        [Display(Name = "cisinshortname")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME"); }
        }
        private string _CPLEDGEEBOID;
        [Display(Name = "cpledgeeboid")]
        public string CPLEDGEEBOID
        {
            get { return _CPLEDGEEBOID; }
            set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); }
        }
        private DateTime _DPLEDGEEXPDATE;
        [Display(Name = "dpledgeexpdate")]
        public DateTime DPLEDGEEXPDATE
        {
            get { return _DPLEDGEEXPDATE; }
            set { SetValue(ref _DPLEDGEEXPDATE, value, "DPLEDGEEXPDATE"); }
        }
        private string _CPLEDGESUBTYPE;
        [Display(Name = "cpledgesubtype")]
        public string CPLEDGESUBTYPE
        {
            get { return _CPLEDGESUBTYPE; }
            set { SetValue(ref _CPLEDGESUBTYPE, value, "CPLEDGESUBTYPE"); }
        }
        /// <summary>
        /// Quantities and values are int, so they hold no fractions and top out at 2,147,483,647; a
        /// value of 3,000,000,000 is beyond the range of int.
        /// </summary>
        private int _NQUANTITY;
        [Display(Name = "nquantity")]
        public int NQUANTITY
        {
            get { return _NQUANTITY; }
            set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); }
        }
        private int _NPLEDGEVALUE;
        [Display(Name = "npledgevalue")]
        public int NPLEDGEVALUE
        {
            get { return _NPLEDGEVALUE; }
            set { SetValue(ref _NPLEDGEVALUE, value, "NPLEDGEVALUE"); }
        }
        private int _NUNPLEDGEQUANTITY;
        [Display(Name = "nunpledgequantity")]
        public int NUNPLEDGEQUANTITY
        {
            get { return _NUNPLEDGEQUANTITY; }
            set { SetValue(ref _NUNPLEDGEQUANTITY, value, "NUNPLEDGEQUANTITY"); }
        }
        private int _NUNPLEDGEVALUE;
        [Display(Name = "nunpledgevalue")]
        public int NUNPLEDGEVALUE
        {
            get { return _NUNPLEDGEVALUE; }
            set { SetValue(ref _NUNPLEDGEVALUE, value, "NUNPLEDGEVALUE"); }
        }
        /// <summary>
        /// NBALQTY and NBALVALUE are stored, not derived: with NQUANTITY at 100 and
        /// NUNPLEDGEQUANTITY at 40, this class still returns whatever NBALQTY was set to, not 60,
        /// so any balance relation is up to the filler.
        /// </summary>
        private int _NBALQTY;
        [Display(Name = "nbalqty")]
        public int NBALQTY
        {
            get { return _NBALQTY; }
            set { SetValue(ref _NBALQTY, value, "NBALQTY"); }
        }
        private int _NBALVALUE;
        [Display(Name = "nbalvalue")]
        public int NBALVALUE
        {
            get { return _NBALVALUE; }
            set { SetValue(ref _NBALVALUE, value, "NBALVALUE"); }
        }
    }
}
