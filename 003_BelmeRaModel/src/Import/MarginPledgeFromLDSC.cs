/*
 * Holds one imported margin pledge request as a bindable record. It carries the pledgor and
 * pledgee account IDs, the pledge code and sub code, the setup, execution and expiry dates, and
 * the security with its quantity and value. It also holds exchange and clearing identifiers, and
 * maker and status fields. Every property keeps its value in a private backing field, and its
 * setter hands that field by reference to SetValue from ImportBaseSC, so the base class writes the
 * field rather than this class. The Display names are the labels a grid or form shows for each
 * column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace BelmeRa.Model.Import
{
    public class MarginPledgeFromLDSC : ImportBaseSC
    {
        /// <summary>
        /// A double holds whole serial numbers exactly only up to 2^53 (9,007,199,254,740,992).
        /// Above that, neighbouring numbers can round to the same stored value.
        /// </summary>
        private double _NSERIALNO;
       
        /// <summary>
        /// This member shows in the user interface as "PRF No", so a search for that label will not
        /// find the member name NSERIALNO.
        /// </summary>
        [Display(Name = "PRF No")]
        public double NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value); } }
        /// <summary>
        /// The setup, execution and expiry dates are nullable, so a row without one of them keeps
        /// null instead of a default date.
        /// </summary>
        private DateTime? _DPLEDGESETUPDATE;
        [Display(Name = "Setup Date")]
        public DateTime? DPLEDGESETUPDATE { get { return _DPLEDGESETUPDATE; } set { SetValue(ref _DPLEDGESETUPDATE, value); } }
        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BO ID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value); } }
        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BO ID")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value); } }
        private string _CPLEDGECODE;
        [Display(Name = "Pledge Code")]
        public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value); } }
        private string _CPLEDGESUBCODE;
        [Display(Name = "Pledge Sub Code")]
        public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value); } }
        private DateTime? _DPLEDGEEXECDATE;
        [Display(Name = "Pledge Execution Date")]
        public DateTime? DPLEDGEEXECDATE { get { return _DPLEDGEEXECDATE; } set { SetValue(ref _DPLEDGEEXECDATE, value); } }
        private DateTime? _DPLEDGEEXPDATE;
        [Display(Name = "Pledge Expiry Date")]
        public DateTime? DPLEDGEEXPDATE { get { return _DPLEDGEEXPDATE; } set { SetValue(ref _DPLEDGEEXPDATE, value); } }
        private string _CSECURITYTYPE;
        [Display(Name = "Security Type")]
        public string CSECURITYTYPE { get { return _CSECURITYTYPE; } set { SetValue(ref _CSECURITYTYPE, value); } }

        private string _CMAKER;
        [Display(Name = "Maker")]
        public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value); } }
        private double _NPLEDGEVALUE;
        [Display(Name = "Pledge Value")]
        public double NPLEDGEVALUE { get { return _NPLEDGEVALUE; } set { SetValue(ref _NPLEDGEVALUE, value); } }

        private string _CLOCKINID;
        [Display(Name = "Lock InId")]
        public string CLOCKINID { get { return _CLOCKINID; } set { SetValue(ref _CLOCKINID, value); } }
        private double _NEXCHNGEID;
        [Display(Name = "Exchange Id")]
        public double NEXCHNGEID { get { return _NEXCHNGEID; } set { SetValue(ref _NEXCHNGEID, value); } }
        private double _NCCID;
        [Display(Name = "CC ID")]
        public double NCCID { get { return _NCCID; } set { SetValue(ref _NCCID, value); } }
        private string _CUCC;
        [Display(Name = "UCC")]
        public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value); } }
        private string _CSEGMENTCODE;
        [Display(Name = "Segment Code")]
        public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value); } }
        private string _CCMID;
        [Display(Name = "CM ID")]
        public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value); } }
        private string _CTMID;
        [Display(Name = "TM ID")]
        public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value); } }
        private string _CENTITY;
        [Display(Name = "Entity ")]
        public string CENTITY { get { return _CENTITY; } set { SetValue(ref _CENTITY, value); } }
        /// <summary>
        /// The receipt date is not nullable, so a row that never sets it reads as DateTime.MinValue
        /// rather than null. Callers testing for "no receipt date" must compare against that value.
        /// </summary>
        private DateTime _DDATEOFRECEIPT;
        [Display(Name = "Receipt Date ")]
        public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value); } }
        private string _CSTATUS;
        [Display(Name = "Status ")]
        public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value); } }
        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value); } }

        private double _NQUANTITY;
        [Display(Name = "Quantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value); } }

        private string _CAGREEMENTNO;
        [Display(Name = "Agreement No")]
        public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value); } }

        private string _CRECORDSTATUS;
        /// <summary>
        /// This setter passes an explicit name string to SetValue. The other setters in this class
        /// pass only the field and the value.
        /// </summary>
        [Display(Name = "Record Status")]
        public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, "CRECORDSTATUS "); } }
    }
}
