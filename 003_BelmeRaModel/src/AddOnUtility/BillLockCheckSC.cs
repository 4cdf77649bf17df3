/*
 * The bill date that the bill-lock check answers with. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class BillLockCheckSC : ModelBase<BillLockCheckSC>
    {
        private DateTime _DBILLDATE; public DateTime DBILLDATE { get { return _DBILLDATE; } set { SetValue(ref _DBILLDATE, value, nameof(DBILLDATE)); } }
    }
}
