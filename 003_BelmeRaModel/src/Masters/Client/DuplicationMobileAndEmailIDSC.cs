/*
 * One account that already uses a mobile number or e-mail address being entered for a client.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds the identifying details of an account found with the same contact: branch, name,
    /// family, type and opening date, all as assigned by the caller.
    /// </summary>
    public class DuplicationMobileAndEmailIDSC : ModelBase<DuplicationMobileAndEmailIDSC>
    {
        /// <summary>
        /// CACCOUNTOPDATE is a non-nullable DateTime despite its C prefix, so an unset row reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _CACCOUNTOPDATE; public DateTime CACCOUNTOPDATE { get { return _CACCOUNTOPDATE; } set { SetValue(ref _CACCOUNTOPDATE, value, nameof(CACCOUNTOPDATE)); } }
        private string _CBRANCH; public string CBRANCH { get { return _CBRANCH; } set { SetValue(ref _CBRANCH, value, nameof(CBRANCH)); } }
        /// <summary>
        /// This property is spelled CCLIENBOID, not CCLIENTBOID as on the other client rows, so
        /// copying by property name between them does not match it.
        /// </summary>
        private string _CCLIENBOID; public string CCLIENBOID { get { return _CCLIENBOID; } set { SetValue(ref _CCLIENBOID, value, nameof(CCLIENBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFAMILY; public string CFAMILY { get { return _CFAMILY; } set { SetValue(ref _CFAMILY, value, nameof(CFAMILY)); } }
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
    }
}
