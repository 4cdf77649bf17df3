/*
 * Holds one annual maintenance fee line for a firm and DP ID. It joins the fee identity (main
 * code, numeric code, existing and new descriptions) to a slab. The slab is a holding-value range
 * with a fixed amount, minimum, maximum, percentage and from/to dates. Each setter goes through
 * the inherited SetValue with its own property name as a literal string. All labels are the raw
 * property names except nFixed, which shows as "Fixed Amt".
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificAMCFeeDetailsSC : ModelBase<SpecificAMCFeeDetailsSC>
    {
        /// <summary>
        /// As in the fee-detail model, the firm number is an int and NDPID a long.
        /// </summary>
        private int _NFIRMNUMBER;

        private long _NDPID;

        private string _CFEESMAINCODE;

        private string _CFEESDESCRIPTION;

        private string _CNEWFEESDESCRIPTION;

        /// <summary>
        /// Bounds of the holding-value slab. No ordering between them is enforced here, so from may
        /// exceed to.
        /// </summary>
        private double _nFromHoldValue;

        private double _nToHoldValue;

        private double _nFixed;

        /// <summary>
        /// Plain doubles, unlike the nullable minimum, maximum and percent of the AMC charge slab.
        /// A null there has no counterpart here, and an unset value reads as 0.
        /// </summary>
        private double _NMINIMUM;

        private double _NMAXIMUM;

        private double _NPERCENTAGE;

        /// <summary>
        /// Validity window; both dates read as DateTime.MinValue until set.
        /// </summary>
        private DateTime _DFROMDATE;

        private DateTime _DTODATE;

        private int _NFEESCODE;

        [Display(Name = "NFIRMNUMBER")]
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue<int>(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }

        [Display(Name = "NDPID")]
        public long NDPID
        {
            get
            {
                return _NDPID;
            }
            set
            {
                SetValue<long>(ref _NDPID, value, "NDPID");
            }
        }

        [Display(Name = "CFEESMAINCODE")]
        public string CFEESMAINCODE
        {
            get
            {
                return _CFEESMAINCODE;
            }
            set
            {
                SetValue<string>(ref _CFEESMAINCODE, value, "CFEESMAINCODE");
            }
        }

        [Display(Name = "CFEESDESCRIPTION")]
        public string CFEESDESCRIPTION
        {
            get
            {
                return _CFEESDESCRIPTION;
            }
            set
            {
                SetValue<string>(ref _CFEESDESCRIPTION, value, "CFEESDESCRIPTION");
            }
        }

        [Display(Name = "CNEWFEESDESCRIPTION")]
        public string CNEWFEESDESCRIPTION
        {
            get
            {
                return _CNEWFEESDESCRIPTION;
            }
            set
            {
                SetValue<string>(ref _CNEWFEESDESCRIPTION, value, "CNEWFEESDESCRIPTION");
            }
        }

        [Display(Name = "nFromHoldValue")]
        public double nFromHoldValue
        {
            get
            {
                return _nFromHoldValue;
            }
            set
            {
                SetValue<double>(ref _nFromHoldValue, value, "nFromHoldValue");
            }
        }

        [Display(Name = "nToHoldValue")]
        public double nToHoldValue
        {
            get
            {
                return _nToHoldValue;
            }
            set
            {
                SetValue<double>(ref _nToHoldValue, value, "nToHoldValue");
            }
        }

        /// <summary>
        /// The one property in this class whose label differs from its name.
        /// </summary>
        [Display(Name = "Fixed Amt")]
        public double nFixed
        {
            get
            {
                return _nFixed;
            }
            set
            {
                SetValue<double>(ref _nFixed, value, "nFixed");
            }
        }

        [Display(Name = "NMINIMUM")]
        public double NMINIMUM
        {
            get
            {
                return _NMINIMUM;
            }
            set
            {
                SetValue<double>(ref _NMINIMUM, value, "NMINIMUM");
            }
        }

        [Display(Name = "NMAXIMUM")]
        public double NMAXIMUM
        {
            get
            {
                return _NMAXIMUM;
            }
            set
            {
                SetValue<double>(ref _NMAXIMUM, value, "NMAXIMUM");
            }
        }

        [Display(Name = "NPERCENTAGE")]
        public double NPERCENTAGE
        {
            get
            {
                return _NPERCENTAGE;
            }
            set
            {
                SetValue<double>(ref _NPERCENTAGE, value, "NPERCENTAGE");
            }
        }

        [Display(Name = "DFROMDATE")]
        public DateTime DFROMDATE
        {
            get
            {
                return _DFROMDATE;
            }
            set
            {
                SetValue<DateTime>(ref _DFROMDATE, value, "DFROMDATE");
            }
        }

        [Display(Name = "DTODATE")]
        public DateTime DTODATE
        {
            get
            {
                return _DTODATE;
            }
            set
            {
                SetValue<DateTime>(ref _DTODATE, value, "DTODATE");
            }
        }

        [Display(Name = "NFEESCODE")]
        public int NFEESCODE
        {
            get
            {
                return _NFEESCODE;
            }
            set
            {
                SetValue<int>(ref _NFEESCODE, value, "NFEESCODE");
            }
        }
    }
}
