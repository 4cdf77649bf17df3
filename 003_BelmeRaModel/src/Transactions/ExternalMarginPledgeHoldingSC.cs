/*
 * Holds one ISIN position of a client on a given date: quantity held, closing rate and value. All
 * three numbers are stored independently through SetValue, and NVALUE is not worked out from the
 * other two, so a caller that sets NHOLDINGQTY 200 and NCLOSINGRATE 10 still reads NVALUE 0 until
 * it assigns 2000 itself.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class ExternalMarginPledgeHoldingSC: ModelBase<ExternalMarginPledgeHoldingSC>
    {
        private string _CISINCODE;
        [Display(Name = "cisincode")]
        public string CISINCODE 
        {
            get
            {
                return _CISINCODE;
            }
            set
            {
                SetValue(ref _CISINCODE, value, nameof(CISINCODE));
            }
        }

        private string _CISINSHORTNAME;
        [Display(Name = "cisinshortname")]
        public string CISINSHORTNAME 
        {
            get
            {
                return _CISINSHORTNAME;
            }
            set
            {
                SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME));
            }
        }

        /// <summary>
        /// Nullable, so a missing holding reads null rather than 0, and NHOLDINGQTY * NCLOSINGRATE
        /// is then null too.
        /// </summary>
        private double? _NHOLDINGQTY;
        [Display(Name = "nholdingqty")]
        public double? NHOLDINGQTY 
        {
            get
            {
                return _NHOLDINGQTY;
            }
            set
            {
                SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY));
            }
        }

        private double _NCLOSINGRATE;
        [Display(Name = "nclosingrate")]
        public double NCLOSINGRATE 
        {
            get
            {
                return _NCLOSINGRATE;
            }
            set
            {
                SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE));
            }
        }

        private double _NVALUE;
        [Display(Name = "nvalue")]
        public double NVALUE 
        {
            get
            {
                return _NVALUE;
            }
            set
            {
                SetValue(ref _NVALUE, value, nameof(NVALUE));
            }
        }

        /// <summary>
        /// No initializer, unlike the dates of ExternalMarginPledgeDetailsSC, so an unassigned
        /// holding date is DateTime.MinValue rather than DefaultValue.Date.
        /// </summary>
        private DateTime _DHOLDINGDATE;
        [Display(Name = "dholdingdate")]
        public DateTime DHOLDINGDATE 
        {
            get
            {
                return _DHOLDINGDATE;
            }
            set
            {
                SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE));
            }
        }
    }
}
