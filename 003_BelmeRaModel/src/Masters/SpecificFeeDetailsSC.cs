/*
 * Holds one fee line keyed by firm number and DP ID. It carries the string main fee code and the
 * numeric fee code, the existing and new descriptions, an option string, an account code and name,
 * and a fee amount. It also has a minimum, a maximum, a percentage and a from/to date window. Each
 * setter forwards to the inherited SetValue with the property name as a literal string, so that
 * string should be kept identical to the property name if either changes. Every Display name
 * repeats the property name, so the grid labels are the raw column names.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificFeeDetailsSC : ModelBase<SpecificFeeDetailsSC>
    {
        /// <summary>
        /// Firm number is an int while NDPID is a long, so the two are not interchangeable when
        /// copied between models.
        /// </summary>
        private int _NFIRMNUMBER;

        private long _NDPID;

        /// <summary>
        /// String fee code, held apart from the numeric NFEESCODE below; the class keeps no link
        /// between the two.
        /// </summary>
        private string _CFEESMAINCODE;

        private string _CFEESDESCRIPTION;

        private string _coption;

        /// <summary>
        /// Kept alongside CFEESDESCRIPTION, so one row can carry both the existing and the new
        /// description at once.
        /// </summary>
        private string _CNEWFEESDESCRIPTION;

        private string _CACCOUNTCODE;

        private string _CNAME;

        /// <summary>
        /// The fixed fee amount.
        /// </summary>
        private double _NFEESAMOUNT;

        /// <summary>
        /// Unlike the nullable limits on the AMC charge slab, minimum, maximum and percentage here
        /// are plain doubles. An unset value therefore reads as 0, and "no minimum" cannot be told
        /// apart from a minimum of 0.
        /// </summary>
        private double _NMINIMUM;
        private double _NMAXIMUM;

        private double _NPERCENTAGE;

        /// <summary>
        /// Date window of the fee line; each date reads as DateTime.MinValue until it is set.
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

        /// <summary>
        /// coption is the one lower-case property; no set of allowed values is enforced here.
        /// </summary>
        [Display(Name = "coption")]
        public string coption
        {
            get
            {
                return _coption;
            }
            set
            {
                SetValue<string>(ref _coption, value, "coption");
            }
        }

        [Display(Name = "CACCOUNTCODE")]
        public string CACCOUNTCODE
        {
            get
            {
                return _CACCOUNTCODE;
            }
            set
            {
                SetValue<string>(ref _CACCOUNTCODE, value, "CACCOUNTCODE");
            }
        }

        [Display(Name = "CNAME")]
        public string CNAME
        {
            get
            {
                return _CNAME;
            }
            set
            {
                SetValue<string>(ref _CNAME, value, "CNAME");
            }
        }

        [Display(Name = "NFEESAMOUNT")]
        public double NFEESAMOUNT
        {
            get
            {
                return _NFEESAMOUNT;
            }
            set
            {
                SetValue<double>(ref _NFEESAMOUNT, value, "NFEESAMOUNT");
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

        /// <summary>
        /// Numeric fee code, an int with a default of 0 until assigned.
        /// </summary>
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
