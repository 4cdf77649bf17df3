/*
 * Holds one row of a holding report keyed by branch. It has the same security, settlement,
 * quantity, rate and amount columns as the family row, plus hidden branch contact fields and a
 * hidden client BOID and name. Each property keeps a private backing field and writes it through
 * the inherited SetValue by reference. Only the seven columns from ISIN Code to Amount lack
 * AutoGenerateField = false, so they are the ones a grid builds by default. Unlike FamilyHoldSC,
 * this type has no INDEX property, so any row number must come from the grid or the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// No constructor is declared. Strings start null, NFIRMNUMBER and NHOLDINGTYPE start at 0, the
    /// doubles at 0.0, and both dates at DateTime.MinValue.
    /// </summary>
    public class BranchHoldingSC : ModelBase<BranchHoldingSC>
    {
        #region DEFAULT STYLE
        //---------------------------------------------------------
        private int _NFIRMNUMBER;
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value); }
        }

        private string _CBRANCHCODE;
        /// <summary>
        /// The branch code and name are hidden, so they appear only where a column is defined by
        /// hand.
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

        private string _CISINCODE;
        /// <summary>
        /// Visible labels here are title case, matching FamilyHoldSC. The two other row types use
        /// upper-case labels, so the same field reads differently between reports.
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
        [Display(Name = "Holding Description")]
        public string CHOLDINGTYPEDESCRIPTION
        {
            get { return _CHOLDINGTYPEDESCRIPTION; }
            set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value); }
        }

        private double _NHOLDINGQTY;
        /// <summary>
        /// The blank line after this attribute does not detach it; it still applies to NHOLDINGQTY.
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
        /// NAMT is stored as set, not derived from NHOLDINGQTY times NRATE. Changing the quantity
        /// or rate alone therefore leaves the amount column unchanged.
        /// </summary>
        [Display(Name = "Amount")]
        public double NAMT
        {
            get { return _NAMT; }
            set { SetValue(ref _NAMT, value); }
        }

        private DateTime _DMRKDATE;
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
        /// <summary>
        /// DMRKDATE and DHOLDINGDATE are non-nullable, so a row filled without a date holds
        /// DateTime.MinValue; test for that value, not for null.
        /// </summary>
        [Display(Name = "Holding Date", AutoGenerateField = false)]
        public DateTime DHOLDINGDATE
        {
            get { return _DHOLDINGDATE; }
            set { SetValue(ref _DHOLDINGDATE, value); }
        }

        private string _CBRANCHADDRESS1;
        /// <summary>
        /// Address, city, state, country, zip, phone, fax and email carry a CBRANCH prefix here,
        /// while FamilyHoldSC names its address fields without one. Code that copies between the
        /// two types must map the names one by one, for example CADDRESS1 to CBRANCHADDRESS1.
        /// </summary>
        [Display(Name = "Branch Address 1", AutoGenerateField = false)]
        public string CBRANCHADDRESS1
        {
            get { return _CBRANCHADDRESS1; }
            set { SetValue(ref _CBRANCHADDRESS1, value); }
        }

        private string _CBRANCHADDRESS2;
        [Display(Name = "Branch Address 2", AutoGenerateField = false)]
        public string CBRANCHADDRESS2
        {
            get { return _CBRANCHADDRESS2; }
            set { SetValue(ref _CBRANCHADDRESS2, value); }
        }

        private string _CBRANCHADDRESS3;
        [Display(Name = "Branch Address 3", AutoGenerateField = false)]
        public string CBRANCHADDRESS3
        {
            get { return _CBRANCHADDRESS3; }
            set { SetValue(ref _CBRANCHADDRESS3, value); }
        }

        private string _CBRANCHCITY;
        [Display(Name = "Branch City", AutoGenerateField = false)]
        public string CBRANCHCITY
        {
            get { return _CBRANCHCITY; }
            set { SetValue(ref _CBRANCHCITY, value); }
        }

        private string _CBRANCHSTATE;
        [Display(Name = "Branch State", AutoGenerateField = false)]
        public string CBRANCHSTATE
        {
            get { return _CBRANCHSTATE; }
            set { SetValue(ref _CBRANCHSTATE, value); }
        }

        private string _CBRANCHCOUNTRY;
        [Display(Name = "Branch Country", AutoGenerateField = false)]
        public string CBRANCHCOUNTRY
        {
            get { return _CBRANCHCOUNTRY; }
            set { SetValue(ref _CBRANCHCOUNTRY, value); }
        }

        private string _CBRANCHZIP;
        [Display(Name = "Branch Zip", AutoGenerateField = false)]
        public string CBRANCHZIP
        {
            get { return _CBRANCHZIP; }
            set { SetValue(ref _CBRANCHZIP, value); }
        }

        private string _CBRANCHPHONE1;
        [Display(Name = "Branch Phone 1", AutoGenerateField = false)]
        public string CBRANCHPHONE1
        {
            get { return _CBRANCHPHONE1; }
            set { SetValue(ref _CBRANCHPHONE1, value); }
        }

        private string _CBRANCHFAX;
        [Display(Name = "Branch Fax", AutoGenerateField = false)]
        public string CBRANCHFAX
        {
            get { return _CBRANCHFAX; }
            set { SetValue(ref _CBRANCHFAX, value); }
        }

        private string _CBRANCHEMAIL;
        [Display(Name = "Branch Email", AutoGenerateField = false)]
        public string CBRANCHEMAIL
        {
            get { return _CBRANCHEMAIL; }
            set { SetValue(ref _CBRANCHEMAIL, value); }
        }

        private string _CCLIENTBOID;
        /// <summary>
        /// The client BOID and name are hidden. A row can therefore carry the client it belongs to
        /// without adding columns to the branch grid.
        /// </summary>
        [Display(Name = "Client BOID", AutoGenerateField = false)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "Client Name", AutoGenerateField = false)]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value); }
        }

        //---------------------------------------------------------
        #endregion DEFAULT STYLE
    }
}
