/*
 * One ISIN of a client ISIN freeze request: quantity and freeze and unfreeze dates.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Like the other model classes here, every setter goes through ModelBase's SetValue with the
    /// property name from nameof.
    /// </summary>
    public class FreezeClientISINDetailsSC : ModelBase<FreezeClientISINDetailsSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// DDATEOFRECEIPT is a plain DateTime, so if it is never set it reads as DateTime.MinValue
        /// rather than null, unlike the two nullable dates below.
        /// </summary>
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
        /// <summary>
        /// Null here, and in DUNFREEZEDATE, means no date has been set. Readers must check HasValue
        /// before using Value.
        /// </summary>
        private DateTime? _DFREEZEDATE; public DateTime? DFREEZEDATE { get { return _DFREEZEDATE; } set { SetValue(ref _DFREEZEDATE, value, nameof(DFREEZEDATE)); } }
        private DateTime? _DUNFREEZEDATE; public DateTime? DUNFREEZEDATE { get { return _DUNFREEZEDATE; } set { SetValue(ref _DUNFREEZEDATE, value, nameof(DUNFREEZEDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NQUANTITY is a double, so fractional quantities are allowed and are held as binary
        /// floating point.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
    }
}
