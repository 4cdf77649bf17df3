/*
 * One row of the audit trail: the client or voucher changed, when, by whom, maker and checker. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Every property is a string except DDATECHANGED, and each write goes through SetValue with
    /// its nameof name. A row read from a result therefore keeps identifiers such as voucher and
    /// serial numbers exactly as text.
    /// </summary>
    public class AuditTrailSC : ModelBase<AuditTrailSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        /// <summary>
        /// DDATECHANGED is the only DateTime here; if it is left unset it reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DDATECHANGED; public DateTime DDATECHANGED { get { return _DDATECHANGED; } set { SetValue(ref _DDATECHANGED, value, nameof(DDATECHANGED)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        /// <summary>
        /// CMAKER and CCHECKER sit beside CUSERNAME as separate strings, and nothing in this class
        /// ties them together or checks that they differ.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        /// <summary>
        /// CROWID is a string, as it is in AuditTrailStruc, so a row's value can be set straight
        /// into that filter without conversion.
        /// </summary>
        private string _CROWID; public string CROWID { get { return _CROWID; } set { SetValue(ref _CROWID, value, nameof(CROWID)); } }
        /// <summary>
        /// CVOUCHERNUMBER, CFINANCIALYEAR and CSERIALNO are strings, so leading zeros survive and
        /// ordering is textual: "10" sorts before "9".
        /// </summary>
        private string _CVOUCHERNUMBER; public string CVOUCHERNUMBER { get { return _CVOUCHERNUMBER; } set { SetValue(ref _CVOUCHERNUMBER, value, nameof(CVOUCHERNUMBER)); } }
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
    }
}
