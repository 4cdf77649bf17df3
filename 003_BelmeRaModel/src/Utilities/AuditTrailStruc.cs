/*
 * The audit trail filter: option, date range, client and row id, with the firm. Every value goes
 * through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The filter shares CCLIENTBOID, CFINANCIALYEAR and CROWID with AuditTrailSC under the same
    /// names and string types, so values picked from a trail row carry across unchanged.
    /// </summary>
    public class AuditTrailStruc : ModelBase<AuditTrailStruc>
    {
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// CFROMDATE and CTODATE are DateTime values, unlike the string fields around them, and
        /// read DateTime.MinValue when they are not set.
        /// </summary>
        private DateTime _CFROMDATE; public DateTime CFROMDATE { get { return _CFROMDATE; } set { SetValue(ref _CFROMDATE, value, nameof(CFROMDATE)); } }
        private DateTime _CTODATE; public DateTime CTODATE { get { return _CTODATE; } set { SetValue(ref _CTODATE, value, nameof(CTODATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CROWID; public string CROWID { get { return _CROWID; } set { SetValue(ref _CROWID, value, nameof(CROWID)); } }
    }
}
