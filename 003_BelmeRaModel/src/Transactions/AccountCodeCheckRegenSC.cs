/*
 * A bill found when bills are regenerated after an account code check: client, bill number and
 * amount, the billed period, client status and the LD invoice number.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Unlike the report rows, this row holds the bill period as DateTime values and the amount as
    /// a plain double, so none of them can be null.
    /// </summary>
    public class AccountCodeCheckRegenSC : ModelBase<AccountCodeCheckRegenSC>
    {
        /// <summary>
        /// The bill number is a string, as in vwRptGlobBillSummarySC, not the double used by the
        /// transaction rows.
        /// </summary>
        private string _CBILLNUMBER; public string CBILLNUMBER { get { return _CBILLNUMBER; } set { SetValue(ref _CBILLNUMBER, value, nameof(CBILLNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CLDINVOICENO; public string CLDINVOICENO { get { return _CLDINVOICENO; } set { SetValue(ref _CLDINVOICENO, value, nameof(CLDINVOICENO)); } }
        /// <summary>
        /// Both period bounds read DateTime.MinValue until set, and nothing here checks that the
        /// end date is on or after the start date.
        /// </summary>
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
        /// <summary>
        /// A plain double, so an unset amount reads 0. A double also holds decimal fractions
        /// inexactly: 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        private double _NBILLAMOUNT; public double NBILLAMOUNT { get { return _NBILLAMOUNT; } set { SetValue(ref _NBILLAMOUNT, value, nameof(NBILLAMOUNT)); } }
    }
}
