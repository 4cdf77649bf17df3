/*
 * One line of the DP client's financial statement against the back-office ledger: opening balance, receipts, payments and journal amounts; as the request, the firm, period, financial year and whether totals a client are asked for.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Request and result share this class. One instance may be sent with NFIRMNUMBER, the dates,
    /// CFINANCIALYEAR and Summary filled in, while returned lines carry the client and amount
    /// fields.
    /// </summary>
    public class LdDpFinantialStSC : ModelBase<LdDpFinantialStSC>
    {
        /// <summary>
        /// Every property writes through SetValue with the field by ref and the name from nameof.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private DateTime _DLEDGERDATE; public DateTime DLEDGERDATE { get { return _DLEDGERDATE; } set { SetValue(ref _DLEDGERDATE, value, nameof(DLEDGERDATE)); } }
        /// <summary>
        /// All six amounts are nullable, and lifted arithmetic spreads null. NOPBALANCE +
        /// NRECEIPTAMT - NPMTAMT with values 1000, null and 200 gives null. With ?? 0 on each
        /// operand it gives 800.
        /// </summary>
        private double? _NJVBILLAMT; public double? NJVBILLAMT { get { return _NJVBILLAMT; } set { SetValue(ref _NJVBILLAMT, value, nameof(NJVBILLAMT)); } }
        private double? _NJVNONBILLAMT; public double? NJVNONBILLAMT { get { return _NJVNONBILLAMT; } set { SetValue(ref _NJVNONBILLAMT, value, nameof(NJVNONBILLAMT)); } }
        private double? _NLDJVTRFAMT; public double? NLDJVTRFAMT { get { return _NLDJVTRFAMT; } set { SetValue(ref _NLDJVTRFAMT, value, nameof(NLDJVTRFAMT)); } }
        private double? _NOPBALANCE; public double? NOPBALANCE { get { return _NOPBALANCE; } set { SetValue(ref _NOPBALANCE, value, nameof(NOPBALANCE)); } }
        private double? _NPMTAMT; public double? NPMTAMT { get { return _NPMTAMT; } set { SetValue(ref _NPMTAMT, value, nameof(NPMTAMT)); } }
        private double? _NRECEIPTAMT; public double? NRECEIPTAMT { get { return _NRECEIPTAMT; } set { SetValue(ref _NRECEIPTAMT, value, nameof(NRECEIPTAMT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Nothing here checks that DFROMDATE is not after DTODATE. Both read year 1 when unset.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// Summary defaults to false.
        /// </summary>
        private bool _Summary; public bool Summary { get { return _Summary; } set { SetValue(ref _Summary, value, nameof(Summary)); } }
    }
}
