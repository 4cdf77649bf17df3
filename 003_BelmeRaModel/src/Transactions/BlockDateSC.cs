/*
 * Holds a firm number and a pair of record and pay dates. Each value is routed through the
 * inherited SetValue with its property name.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class BlockDateSC : ModelBase<BlockDateSC>
    {

        int _NFIRMNUMBER;

        [Display(Name = "nfirmnumber")]
        public int NFIRMNUMBER
        {
            get
            {
                return _NFIRMNUMBER;
            }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }

        /// <summary>
        /// Nullable, so a missing date stays null rather than falling back to DateTime.MinValue.
        /// Callers must check HasValue before reading Value, which throws on null.
        /// </summary>
        DateTime? _DCBRECDATE;

        [Display(Name = "dcbrecdate")]
        public DateTime? DCBRECDATE
        {
            get
            {
                return _DCBRECDATE;
            }
            set
            {
                SetValue(ref _DCBRECDATE, value, "DCBRECDATE");
            }
        }

        DateTime? _DCBPAYDATE;

        [Display(Name = "dcbpaydate")]
        public DateTime? DCBPAYDATE
        {
            get
            {
                return _DCBPAYDATE;
            }
            set
            {
                SetValue(ref _DCBPAYDATE, value, "DCBPAYDATE");
            }
        }
    }
}
