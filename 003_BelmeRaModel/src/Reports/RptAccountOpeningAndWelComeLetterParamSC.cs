/*
 * Filters of the account opening and welcome letters: client status, whether held POA accounts are included, whether the modify date is used, and the enclosures the letter lists (slips, agreement, POA, DRF, password).
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Adds the letter filters to what ReportBaseSC carries; each setter passes its backing field,
    /// the new value and a name taken from nameof to SetValue, so renaming a property also renames
    /// the string it is reported under.
    /// </summary>
    public class RptAccountOpeningAndWelComeLetterParamSC : ReportBaseSC
    {
        /// <summary>
        /// The only text filter here; it has no initializer, so it stays null until set, while the
        /// flags below start as false.
        /// </summary>
        private string _CDPSTATUS; public string CDPSTATUS { get { return _CDPSTATUS; } set { SetValue(ref _CDPSTATUS, value, nameof(CDPSTATUS)); } }
        private bool _IsIIHoldPoa; public bool IsIIHoldPoa { get { return _IsIIHoldPoa; } set { SetValue(ref _IsIIHoldPoa, value, nameof(IsIIHoldPoa)); } }
        private bool _IsModifyDate; public bool IsModifyDate { get { return _IsModifyDate; } set { SetValue(ref _IsModifyDate, value, nameof(IsModifyDate)); } }
        /// <summary>
        /// Each enclosure flag from here down is an independent bool that defaults to false, so a
        /// new instance asks for no enclosure until the caller turns one on; the class itself
        /// enforces no combination among them.
        /// </summary>
        private bool _IsDemateList; public bool IsDemateList { get { return _IsDemateList; } set { SetValue(ref _IsDemateList, value, nameof(IsDemateList)); } }
        private bool _IsAgreement; public bool IsAgreement { get { return _IsAgreement; } set { SetValue(ref _IsAgreement, value, nameof(IsAgreement)); } }
        private bool _IsInterdeposlip; public bool IsInterdeposlip { get { return _IsInterdeposlip; } set { SetValue(ref _IsInterdeposlip, value, nameof(IsInterdeposlip)); } }
        private bool _IsOffmrkslip; public bool IsOffmrkslip { get { return _IsOffmrkslip; } set { SetValue(ref _IsOffmrkslip, value, nameof(IsOffmrkslip)); } }
        private bool _IsOnmrkslip; public bool IsOnmrkslip { get { return _IsOnmrkslip; } set { SetValue(ref _IsOnmrkslip, value, nameof(IsOnmrkslip)); } }
        private bool _IsPoaCopy; public bool IsPoaCopy { get { return _IsPoaCopy; } set { SetValue(ref _IsPoaCopy, value, nameof(IsPoaCopy)); } }
        private bool _IsDRF; public bool IsDRF { get { return _IsDRF; } set { SetValue(ref _IsDRF, value, nameof(IsDRF)); } }
        private bool _IsGenInst; public bool IsGenInst { get { return _IsGenInst; } set { SetValue(ref _IsGenInst, value, nameof(IsGenInst)); } }
        private bool _IsPassword; public bool IsPassword { get { return _IsPassword; } set { SetValue(ref _IsPassword, value, nameof(IsPassword)); } }
    }
}
