/*
 * Holds one fee-charges master row keyed by a fees main code, with firm and DP numbers, default,
 * holding-check and dormant-account flags, a minimum holding value and AMC settings. The flag
 * properties are strings that read as "0" while unset, the firm number reads as the default firm
 * while zero, and the operator starts as the current user. A freshly created row therefore already
 * carries usable values before any setter runs. SearchGrid attributes size and label the search
 * columns and hide the operator and AMC code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

namespace BelmeRa.Model.Masters
{
    public class FeeChargesMstSC : ModelBase<FeeChargesMstSC>
    {
        Int64 _NDPID;
        private int _NFIRMNUMBER;
        private string _CFEESMAINCODE;
        private string _CFEESDESCRIPTION;
        private string _CSETASDEFAULT;
        private string _CHOLDINGCHECK;
        private double _NHOLDINGVALUE;
        private string _CAMCVALUE;
        /// <summary>
        /// Initialised when the object is built, so a new row is stamped with
        /// DefaultValue.CurrentUser unless a caller overwrites it.
        /// </summary>
        private string _COPERATOR = DefaultValue.CurrentUser;
        private int _NAMCCODE;
        private string _CDORMENTACC;

        public long NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value, "NDPID"); }
        }

        [SearchGrid(Width = 50, Header = "Firm Number")]
        public int NFIRMNUMBER
        {
            // Zero reads as DefaultValue.FirmNumber: a stored 0 returns the default, and a stored
            // 3 returns 3.
            get { return _NFIRMNUMBER == 0 ? DefaultValue.FirmNumber : _NFIRMNUMBER; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        [SearchGrid(Width = 120, Order = 1, Header = "Fees Main Code")]
        public string CFEESMAINCODE
        {
            get { return _CFEESMAINCODE; }
            set { SetValue(ref _CFEESMAINCODE, value, "CFEESMAINCODE"); }
        }

        [SearchGrid(Width = 200, Order = 1, Header = "Fees Description")]
        [Display(Name = "Fees Description")]
        public string CFEESDESCRIPTION
        {
            get { return _CFEESDESCRIPTION; }
            set { SetValue(ref _CFEESDESCRIPTION, value, "CFEESDESCRIPTION"); }
        }

        [SearchGrid(Width = 75,  Header = "Default")]
        public string CSETASDEFAULT
        {
            // Null reads as "0", so an unset flag is indistinguishable from an explicit "0". Any
            // other stored string, such as "1", is returned as set.
            get { return _CSETASDEFAULT ?? "0"; }
            set { SetValue(ref _CSETASDEFAULT, value, "CSETASDEFAULT"); }
        }

        [SearchGrid(Width = 75, Header = "Holding Chk")]
        public string CHOLDINGCHECK
        {
            get { return _CHOLDINGCHECK ?? "0"; }
            set { SetValue(ref _CHOLDINGCHECK, value, "CHOLDINGCHECK"); }
        }

        /// <summary>
        /// Follows the same null-to-"0" rule as the default and holding-check flags.
        /// </summary>
        [SearchGrid(Width = 75, Header = "Dorment CHK")]
        public string CDORMENTACC
        {
            get { return _CDORMENTACC  ?? "0"; }
            set { SetValue(ref _CDORMENTACC , value, "CDORMENTACC"); }
        }


        [SearchGrid(Width = 75,  Header = "Min Holding  Value")]
        public double NHOLDINGVALUE
        {
            get { return _NHOLDINGVALUE; }
            set { SetValue(ref _NHOLDINGVALUE, value, "NHOLDINGVALUE"); }
        }

        [SearchGrid(Width = 75,  Header = "AMC Value")]
        public string CAMCVALUE
        {
            get { return _CAMCVALUE; }
            set { SetValue(ref _CAMCVALUE, value, "CAMCVALUE"); }
        }

        [SearchGrid(Visible = false)]
        [Display(Name = "Operator")]
        public string COPERATOR
        {
            get { return _COPERATOR; }
            set { SetValue(ref _COPERATOR, value, "COPERATOR"); }
        }
        [SearchGrid(Visible = false)]
        [Display(Name = "AMC Code")]
        public int NAMCCODE
        {
            get { return _NAMCCODE; }
            set { SetValue(ref _NAMCCODE, value, "NAMCCODE"); }
        }
    }
}
