/*
 * Holds one row of a holding report keyed by family: the security's ISIN code and name,
 * settlement, holding description, quantity, rate and amount, plus hidden family, branch, date and
 * address fields. Every property except INDEX keeps a private backing field and writes it through
 * the inherited SetValue, which receives that field by reference. INDEX is a plain auto-property
 * and does not take that path. Properties marked AutoGenerateField = false are left out when a
 * grid builds its columns automatically, so only the seven columns from ISIN Code to Amount appear
 * by default.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// No constructor is declared, so a new row has null strings, zero numbers and
    /// DateTime.MinValue dates until the producer sets them.
    /// </summary>
    public class FamilyHoldSC : ModelBase<FamilyHoldSC>
    {
        #region DEFAULT STYLE
        //---------------------------------------------------------
        private int _NFIRMNUMBER;
        /// <summary>
        /// An int, so a row whose firm number was never assigned reads 0 rather than null.
        /// </summary>
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            // Setters pass the backing field by reference to SetValue instead of assigning it
            // directly; a new property should follow the same pattern so that it goes through the
            // same base-class path.
            set { SetValue(ref _NFIRMNUMBER, value); }
        }

        private string _CFAMILYCODE;
        [Display(Name = "Family Code", AutoGenerateField = false)]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set { SetValue(ref _CFAMILYCODE, value); }
        }

        private string _CFAMILYNAME;
        [Display(Name = "Family Name", AutoGenerateField = false)]
        public string CFAMILYNAME
        {
            get { return _CFAMILYNAME; }
            set { SetValue(ref _CFAMILYNAME, value); }
        }

        private string _CISINCODE;
        /// <summary>
        /// This is the first generated column. The properties from here to NAMT carry no
        /// AutoGenerateField = false, so a grid shows them by default under their Display Name. No
        /// Order is given, so reordering these properties may change the column order.
        /// </summary>
        [Display(Name = "ISIN Code")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value); }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "ISIN Name")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value); }
        }

        private string _CSETTLEMENTID;
        [Display(Name = "Settlement ID")]
        public string CSETTLEMENTID
        {
            get { return _CSETTLEMENTID; }
            set { SetValue(ref _CSETTLEMENTID, value); }
        }

        private string _CHOLDINGTYPEDESCRIPTION;
        /// <summary>
        /// The visible text sits here and the numeric NHOLDINGTYPE sits further down, hidden.
        /// Nothing in this class ties one to the other, so whoever fills the row must set both to
        /// match.
        /// </summary>
        [Display(Name = "Holding Description")]
        public string CHOLDINGTYPEDESCRIPTION
        {
            get { return _CHOLDINGTYPEDESCRIPTION; }
            set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value); }
        }

        private double _NHOLDINGQTY;
        /// <summary>
        /// Quantity, rate and amount are doubles, so a fraction such as 0.1 is not stored exactly,
        /// and any rounding is left to whoever formats them.
        /// </summary>
        [Display(Name = "Quantity")]
        public double NHOLDINGQTY
        {
            get { return _NHOLDINGQTY; }
            set { SetValue(ref _NHOLDINGQTY, value); }
        }

        private double _NRATE;
        [Display(Name = "Rate")]
        public double NRATE
        {
            get { return _NRATE; }
            set { SetValue(ref _NRATE, value); }
        }

        private double _NAMT;
        /// <summary>
        /// NAMT is stored as given and is not computed from NHOLDINGQTY and NRATE. For example, a
        /// row with quantity 100 and rate 12.5 shows 1250 only if the producer sets NAMT to 1250.
        /// </summary>
        [Display(Name = "Amount")]
        public double NAMT
        {
            get { return _NAMT; }
            set { SetValue(ref _NAMT, value); }
        }

        private DateTime _DMRKDATE;
        /// <summary>
        /// DateTime is a value type, so an unset market or holding date reads as DateTime.MinValue,
        /// not null; a check for a missing date must compare against that value.
        /// </summary>
        [Display(Name = "Market Date", AutoGenerateField = false)]
        public DateTime DMRKDATE
        {
            get { return _DMRKDATE; }
            set { SetValue(ref _DMRKDATE, value); }
        }

        private int _NHOLDINGTYPE;
        [Display(Name = "Holding Type", AutoGenerateField = false)]
        public int NHOLDINGTYPE
        {
            get { return _NHOLDINGTYPE; }
            set { SetValue(ref _NHOLDINGTYPE, value); }
        }

        private DateTime _DHOLDINGDATE;
        [Display(Name = "Holding Date", AutoGenerateField = false)]
        public DateTime DHOLDINGDATE
        {
            get { return _DHOLDINGDATE; }
            set { SetValue(ref _DHOLDINGDATE, value); }
        }

        private string _CBRANCHCODE;
        /// <summary>
        /// The branch and address fields from here to CPIN are all hidden. They travel with each
        /// row but get a column only where one is defined by hand.
        /// </summary>
        [Display(Name = "Branch Code", AutoGenerateField = false)]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value); }
        }

        private string _CBRANCHNAME;
        [Display(Name = "Branch Name", AutoGenerateField = false)]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value); }
        }

        private string _CADDRESS1;
        [Display(Name = "Address 1", AutoGenerateField = false)]
        public string CADDRESS1
        {
            get { return _CADDRESS1; }
            set { SetValue(ref _CADDRESS1, value); }
        }

        private string _CADDRESS2;
        [Display(Name = "Address 2", AutoGenerateField = false)]
        public string CADDRESS2
        {
            get { return _CADDRESS2; }
            set { SetValue(ref _CADDRESS2, value); }
        }

        private string _CADDRESS3;
        [Display(Name = "Address 3", AutoGenerateField = false)]
        public string CADDRESS3
        {
            get { return _CADDRESS3; }
            set { SetValue(ref _CADDRESS3, value); }
        }

        private string _CCOUNTRY;
        [Display(Name = "Country", AutoGenerateField = false)]
        public string CCOUNTRY
        {
            get { return _CCOUNTRY; }
            set { SetValue(ref _CCOUNTRY, value); }
        }

        private string _CSTATE;
        [Display(Name = "State", AutoGenerateField = false)]
        public string CSTATE
        {
            get { return _CSTATE; }
            set { SetValue(ref _CSTATE, value); }
        }

        private string _CCITY;
        [Display(Name = "City", AutoGenerateField = false)]
        public string CCITY
        {
            get { return _CCITY; }
            set { SetValue(ref _CCITY, value); }
        }

        private string _CPIN;
        [Display(Name = "PIN", AutoGenerateField = false)]
        public string CPIN
        {
            get { return _CPIN; }
            set { SetValue(ref _CPIN, value); }
        }

        //TO HAVE INDEX NUMBER LIKE 1,2,3,4 IN GRID
        [Display(AutoGenerateField = false)]
        public int INDEX { get; set; }
        //---------------------------------------------------------
        #endregion DEFAULT STYLE
    }
}
