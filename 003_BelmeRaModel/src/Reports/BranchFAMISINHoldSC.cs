/*
 * Holds one holding-report row that carries CBRFAMISINCODE and CBFAMISINNAME alongside the
 * security, settlement and quantity columns. It also holds hidden dates, address and contact
 * fields, a client BOID and name, and a CSORT value. Each property except INDEX keeps a private
 * backing field and writes it through the inherited SetValue by reference. Hidden properties use
 * their own names as Display Name, while visible ones carry upper-case labels. NRATE and NAMT have
 * no Display attribute at all, so a grid that generates columns includes them as well.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    public class BranchFAMISINHoldSC : ModelBase<BranchFAMISINHoldSC>
    {
        #region DEFAULT STYLE
        //---------------------------------------------------------
        private int _NFIRMNUMBER;
        /// <summary>
        /// For hidden properties, the Display Name is simply the property name. Because
        /// AutoGenerateField = false keeps them out of generated columns, that name surfaces only
        /// where a column is defined by hand and reads its header from the attribute.
        /// </summary>
        [Display(Name = "NFIRMNUMBER", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value); }
        }

        private string _CBRFAMISINCODE;
        /// <summary>
        /// CBRFAMISINCODE and CBFAMISINNAME are plain strings set by the producer. Nothing in this
        /// class builds them from the other fields, and the type has no separate branch code
        /// property.
        /// </summary>
        [Display(Name = "CBRFAMISINCODE", AutoGenerateField = false)]
        public string CBRFAMISINCODE
        {
            get { return _CBRFAMISINCODE; }
            set { SetValue(ref _CBRFAMISINCODE, value); }
        }

        private string _CBFAMISINNAME;
        [Display(Name = "CBFAMISINNAME", AutoGenerateField = false)]
        public string CBFAMISINNAME
        {
            get { return _CBFAMISINNAME; }
            set { SetValue(ref _CBFAMISINNAME, value); }
        }

        private string _CISINCODE;
        /// <summary>
        /// The columns a grid generates by default start here: five labelled ones from ISIN CODE to
        /// QUANTITY, then NRATE and NAMT, which have no labels.
        /// </summary>
        [Display(Name = "ISIN CODE")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set { SetValue(ref _CISINCODE, value); }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "ISIN NAME")]
        public string CISINSHORTNAME
        {
            get { return _CISINSHORTNAME; }
            set { SetValue(ref _CISINSHORTNAME, value); }
        }

        private string _CSETTLEMENTID;
        [Display(Name = "SETTLEMENT ID")]
        public string CSETTLEMENTID
        {
            get { return _CSETTLEMENTID; }
            set { SetValue(ref _CSETTLEMENTID, value); }
        }

        private string _CHOLDINGTYPEDESCRIPTION;
        [Display(Name = "HOLDING DESCRIPTION")]
        public string CHOLDINGTYPEDESCRIPTION
        {
            get { return _CHOLDINGTYPEDESCRIPTION; }
            set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value); }
        }

        private double _NHOLDINGQTY;
        [Display(Name = "QUANTITY")]
        public double NHOLDINGQTY
        {
            get { return _NHOLDINGQTY; }
            set { SetValue(ref _NHOLDINGQTY, value); }
        }

        private double _NRATE;
        /// <summary>
        /// With no Display attribute, NRATE is neither hidden nor labelled. A generated grid shows
        /// it under its default header rather than a label like Rate in the other row types.
        /// </summary>
        public double NRATE
        {
            get { return _NRATE; }
            set { SetValue(ref _NRATE, value); }
        }

        private double _NAMT;
        /// <summary>
        /// NAMT is likewise unattributed and is stored as set. It is not computed here from
        /// NHOLDINGQTY and NRATE.
        /// </summary>
        public double NAMT
        {
            get { return _NAMT; }
            set { SetValue(ref _NAMT, value); }
        }

        private DateTime _DMRKDATE;
        /// <summary>
        /// Dates are non-nullable, so an unset DMRKDATE or DHOLDINGDATE reads as DateTime.MinValue.
        /// </summary>
        [Display(Name = "DMRKDATE", AutoGenerateField = false)]
        public DateTime DMRKDATE
        {
            get { return _DMRKDATE; }
            set { SetValue(ref _DMRKDATE, value); }
        }

        private int _NHOLDINGTYPE;
        [Display(Name = "NHOLDINGTYPE", AutoGenerateField = false)]
        public int NHOLDINGTYPE
        {
            get { return _NHOLDINGTYPE; }
            set { SetValue(ref _NHOLDINGTYPE, value); }
        }

        private DateTime _DHOLDINGDATE;
        [Display(Name = "DHOLDINGDATE", AutoGenerateField = false)]
        public DateTime DHOLDINGDATE
        {
            get { return _DHOLDINGDATE; }
            set { SetValue(ref _DHOLDINGDATE, value); }
        }

        private string _CADDRESS1;
        /// <summary>
        /// The address and contact fields from here to CEMAIL have no prefix, unlike the
        /// CBRANCH-prefixed ones in BranchHoldingSC. Code that maps between the two types must pair
        /// them by hand, for example CZIP with CBRANCHZIP and CPHONE1 with CBRANCHPHONE1.
        /// </summary>
        [Display(Name = "CADDRESS1", AutoGenerateField = false)]
        public string CADDRESS1
        {
            get { return _CADDRESS1; }
            set { SetValue(ref _CADDRESS1, value); }
        }

        private string _CADDRESS2;
        [Display(Name = "CADDRESS2", AutoGenerateField = false)]
        public string CADDRESS2
        {
            get { return _CADDRESS2; }
            set { SetValue(ref _CADDRESS2, value); }
        }

        private string _CADDRESS3;
        [Display(Name = "CADDRESS3", AutoGenerateField = false)]
        public string CADDRESS3
        {
            get { return _CADDRESS3; }
            set { SetValue(ref _CADDRESS3, value); }
        }

        private string _CCITY;
        [Display(Name = "CCITY", AutoGenerateField = false)]
        public string CCITY
        {
            get { return _CCITY; }
            set { SetValue(ref _CCITY, value); }
        }

        private string _CSTATE;
        [Display(Name = "CSTATE", AutoGenerateField = false)]
        public string CSTATE
        {
            get { return _CSTATE; }
            set { SetValue(ref _CSTATE, value); }
        }

        private string _CCOUNTRY;
        [Display(Name = "CCOUNTRY", AutoGenerateField = false)]
        public string CCOUNTRY
        {
            get { return _CCOUNTRY; }
            set { SetValue(ref _CCOUNTRY, value); }
        }

        private string _CZIP;
        [Display(Name = "CZIP", AutoGenerateField = false)]
        public string CZIP
        {
            get { return _CZIP; }
            set { SetValue(ref _CZIP, value); }
        }

        private string _CPHONE1;
        [Display(Name = "CPHONE1", AutoGenerateField = false)]
        public string CPHONE1
        {
            get { return _CPHONE1; }
            set { SetValue(ref _CPHONE1, value); }
        }

        private string _CFAX;
        [Display(Name = "CFAX", AutoGenerateField = false)]
        public string CFAX
        {
            get { return _CFAX; }
            set { SetValue(ref _CFAX, value); }
        }

        private string _CEMAIL;
        [Display(Name = "CEMAIL", AutoGenerateField = false)]
        public string CEMAIL
        {
            get { return _CEMAIL; }
            set { SetValue(ref _CEMAIL, value); }
        }

        private string _CCLIENTBOID;
        [Display(Name = "CCLIENTBOID", AutoGenerateField = false)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "CCLIENTNAME", AutoGenerateField = false)]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value); }
        }

        private string _CSORT;
        /// <summary>
        /// CSORT is a string and nothing in this class reads it. If a caller orders rows by it, the
        /// comparison is textual, so a value of 10 sorts before 9 unless the producer pads it to
        /// 09.
        /// </summary>
        [Display(Name = "CSORT", AutoGenerateField = false)]
        public string CSORT
        {
            get { return _CSORT; }
            set { SetValue(ref _CSORT, value); }
        }

        //TO HAVE INDEX NUMBER LIKE 1,2,3,4 IN GRID
        [Display(AutoGenerateField = false)]
        public int INDEX { get; set; }
        //---------------------------------------------------------
        #endregion DEFAULT STYLE
    }
}
