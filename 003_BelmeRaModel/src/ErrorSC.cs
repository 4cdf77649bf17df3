/*
 * One logged application error: its id, the user, when and where it happened, the messages and
 * stack trace, and whether it was mailed. Every value goes through SetValue.
 */
using System;
using BelmeRa.Model.Authentication;

namespace BelmeRa.Model
{
    public class ErrorSC : ModelBase<ErrorSC>
    {
        /// <summary>
        /// ID (a long) and ErrID (a string) are two separate identifiers, 0 and null until set;
        /// neither is derived from the other here.
        /// </summary>
        private long _ID; public long ID { get { return _ID; } set { SetValue(ref _ID, value, nameof(ID)); } }
        private string _ErrID; public string ErrID { get { return _ErrID; } set { SetValue(ref _ErrID, value, nameof(ErrID)); } }
        /// <summary>
        /// Null until set. The getter returns the stored UserSC itself, so later changes to that
        /// object show through this error record.
        /// </summary>
        private UserSC _CurrUser; public UserSC CurrUser { get { return _CurrUser; } set { SetValue(ref _CurrUser, value, nameof(CurrUser)); } }
        /// <summary>
        /// Stays DateTime.MinValue unless the time of the error is set.
        /// </summary>
        private DateTime _DTStamp; public DateTime DTStamp { get { return _DTStamp; } set { SetValue(ref _DTStamp, value, nameof(DTStamp)); } }
        private string _ErrorStage; public string ErrorStage { get { return _ErrorStage; } set { SetValue(ref _ErrorStage, value, nameof(ErrorStage)); } }
        private string _ErrFunction; public string ErrFunction { get { return _ErrFunction; } set { SetValue(ref _ErrFunction, value, nameof(ErrFunction)); } }
        private string _ErrMsg; public string ErrMsg { get { return _ErrMsg; } set { SetValue(ref _ErrMsg, value, nameof(ErrMsg)); } }
        private string _UserErrMsg; public string UserErrMsg { get { return _UserErrMsg; } set { SetValue(ref _UserErrMsg, value, nameof(UserErrMsg)); } }
        /// <summary>
        /// Held as text, not as an Exception, so only the string survives once it is stored.
        /// </summary>
        private string _InnerException; public string InnerException { get { return _InnerException; } set { SetValue(ref _InnerException, value, nameof(InnerException)); } }
        private string _StackTrace; public string StackTrace { get { return _StackTrace; } set { SetValue(ref _StackTrace, value, nameof(StackTrace)); } }
        /// <summary>
        /// False on a new instance until the error is recorded as mailed.
        /// </summary>
        private bool _MailingStat; public bool MailingStat { get { return _MailingStat; } set { SetValue(ref _MailingStat, value, nameof(MailingStat)); } }
        private string _Remark; public string Remark { get { return _Remark; } set { SetValue(ref _Remark, value, nameof(Remark)); } }
        /// <summary>
        /// A bool that is false by default; no other member of this class reads it.
        /// </summary>
        private bool _Selected; public bool Selected { get { return _Selected; } set { SetValue(ref _Selected, value, nameof(Selected)); } }
    }
}
