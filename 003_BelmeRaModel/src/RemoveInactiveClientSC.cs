/*
 * One inactive client that can be removed: BO id, reference number, opening date, name,
 * remarks, user and machine. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model
{
    /// <summary>
    /// CreateCopy gives a copy of a row with its listeners and pending ErrorInfo cleared, so
    /// editing the copy's remarks notifies no one bound to the original.
    /// </summary>
    public class RemoveInactiveClientSC : ModelBase<RemoveInactiveClientSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// This date is non-nullable, so an unset opening date reads as default(DateTime), not
        /// null, and a caller can't tell it apart from one set to that value.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private string _CUSER; public string CUSER { get { return _CUSER; } set { SetValue(ref _CUSER, value, nameof(CUSER)); } }
        private string _CMACHINEIP; public string CMACHINEIP { get { return _CMACHINEIP; } set { SetValue(ref _CMACHINEIP, value, nameof(CMACHINEIP)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// Remarks are free text; to SetValue null and the empty string are unequal, so switching
        /// between them raises PropertyChanged.
        /// </summary>
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
    }
}
