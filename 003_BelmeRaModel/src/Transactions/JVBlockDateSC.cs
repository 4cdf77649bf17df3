/*
 * A journal-voucher date that is blocked for entry, per firm.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class JVBlockDateSC : ModelBase<JVBlockDateSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime? _DJVDATE; public DateTime? DJVDATE { get { return _DJVDATE; } set { SetValue(ref _DJVDATE, value, nameof(DJVDATE)); } }
    }
}
