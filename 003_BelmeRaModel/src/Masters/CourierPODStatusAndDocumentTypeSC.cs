/*
 * One proof-of-delivery status or courier document type (the window says which): code,
 * description and action.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Both pairs, NPODSTATUS with CPODSTATUSDESC and NDOCUMENTCODE with CDOCUMENTDESC, exist on
    /// every instance. Nothing in the class clears the pair not in use, so code reading a row
    /// should check CurrentWindowType first.
    /// </summary>
    public class CourierPODStatusAndDocumentTypeSC : ModelBase<CourierPODStatusAndDocumentTypeSC>
    {
        /// <summary>
        /// CACTION is one shared text member for either kind of row.
        /// </summary>
        private string _CACTION; public string CACTION { get { return _CACTION; } set { SetValue(ref _CACTION, value, nameof(CACTION)); } }
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private string _CPODSTATUSDESC; public string CPODSTATUSDESC { get { return _CPODSTATUSDESC; } set { SetValue(ref _CPODSTATUSDESC, value, nameof(CPODSTATUSDESC)); } }
        private int _NDOCUMENTCODE; public int NDOCUMENTCODE { get { return _NDOCUMENTCODE; } set { SetValue(ref _NDOCUMENTCODE, value, nameof(NDOCUMENTCODE)); } }
        private int _NPODSTATUS; public int NPODSTATUS { get { return _NPODSTATUS; } set { SetValue(ref _NPODSTATUS, value, nameof(NPODSTATUS)); } }
        /// <summary>
        /// The window type is stored on each row rather than shared. Rows in one list can therefore
        /// carry different values unless the caller sets them all alike.
        /// </summary>
        private WindowType _CurrentWindowType; public WindowType CurrentWindowType { get { return _CurrentWindowType; } set { SetValue(ref _CurrentWindowType, value, nameof(CurrentWindowType)); } }
    }
}
