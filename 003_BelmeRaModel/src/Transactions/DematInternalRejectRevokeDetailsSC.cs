/*
 * Who revoked an internal rejection and when.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// CREVOKEBY is a string and DREVOKEDATE a DateTime?, so a row for a request never revoked can
    /// hold null in both.
    /// </summary>
    public class DematInternalRejectRevokeDetailsSC : ModelBase<DematInternalRejectRevokeDetailsSC>
    {
        private string _CREVOKEBY; public string CREVOKEBY { get { return _CREVOKEBY; } set { SetValue(ref _CREVOKEBY, value, nameof(CREVOKEBY)); } }
        private DateTime? _DREVOKEDATE; public DateTime? DREVOKEDATE { get { return _DREVOKEDATE; } set { SetValue(ref _DREVOKEDATE, value, nameof(DREVOKEDATE)); } }
    }
}
