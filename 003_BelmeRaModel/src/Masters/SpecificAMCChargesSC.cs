/*
 * Describes one annual maintenance charge slab. It has a holding-value range, a fixed amount, an
 * optional minimum, maximum and percentage, a from/to date window and a cIUAct string. Every
 * setter passes the field, the new value and the matching property name as a literal string to the
 * inherited SetValue, so those strings must keep matching the property names. Display names supply
 * the grid labels, but the two bound properties are labelled by their raw names.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class SpecificAMCChargesSC : ModelBase<SpecificAMCChargesSC>
    {
        /// <summary>
        /// Lower bound of the holding-value slab. Nothing here enforces an ordering against
        /// _nToHoldValue, so a from value above the to value is stored as given.
        /// </summary>
        private double _nFromHoldValue;

        private double _nToHoldValue;

        /// <summary>
        /// A plain double, so a slab with no fixed amount reads as 0.
        /// </summary>
        private double _nFixed;

        /// <summary>
        /// Minimum, maximum and percent are nullable, so a slab can leave each of them unset
        /// (null), which stays distinct from an explicit 0.
        /// </summary>
        private Nullable<double> _nMinimum;

        private Nullable<double> _nMaximum;

        private Nullable<double> _nPercent;

        /// <summary>
        /// Validity window of the slab. As plain DateTime values, both read as DateTime.MinValue
        /// until set.
        /// </summary>
        private DateTime _dFromDate;

        private DateTime _dToDate;

        private string _cIUAct;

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

        [Display(Name = "Minimum")]
        public Nullable<double> nMinimum
        {
            get
            {
                return _nMinimum;
            }
            set
            {
                SetValue<Nullable<double>>(ref _nMinimum, value, "nMinimum");
            }
        }

        [Display(Name = "Maximum")]
        public Nullable<double> nMaximum
        {
            get
            {
                return _nMaximum;
            }
            set
            {
                SetValue<Nullable<double>>(ref _nMaximum, value, "nMaximum");
            }
        }

        [Display(Name = "Percent")]
        public Nullable<double> nPercent
        {
            get
            {
                return _nPercent;
            }
            set
            {
                SetValue<Nullable<double>>(ref _nPercent, value, "nPercent");
            }
        }

        [Display(Name = "From Dt")]
        public DateTime dFromDate
        {
            get
            {
                return _dFromDate;
            }
            set
            {
                SetValue<DateTime>(ref _dFromDate, value, "dFromDate");
            }
        }

        [Display(Name = "To Date")]
        public DateTime dToDate
        {
            get
            {
                return _dToDate;
            }
            set
            {
                SetValue<DateTime>(ref _dToDate, value, "dToDate");
            }
        }

        /// <summary>
        /// The only property here with no Display attribute.
        /// </summary>
        public string cIUAct
        {
            get
            {
                return _cIUAct;
            }
            set
            {
                SetValue<string>(ref _cIUAct, value, "cIUAct");
            }
        }
    }
}
