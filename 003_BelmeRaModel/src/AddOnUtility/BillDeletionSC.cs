/*
 * One bill that can be deleted: bill date and the transaction period it covers. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class BillDeletionSC : ModelBase<BillDeletionSC>
    {
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
        private DateTime _DSTARTTRANSACTIONDATE; public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { SetValue(ref _DSTARTTRANSACTIONDATE, value, nameof(DSTARTTRANSACTIONDATE)); } }
        private DateTime _DENDTRANSACTIONDATE; public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { SetValue(ref _DENDTRANSACTIONDATE, value, nameof(DENDTRANSACTIONDATE)); } }
    }
}
