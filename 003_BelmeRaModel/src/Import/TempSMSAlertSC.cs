/*
 * One SMS alert registration of an imported file: BO, mobile, email, alert type, import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// Like the other import rows, it derives from ImportBaseSC. Every setter hands the new value,
    /// and the property's own name taken by nameof, to SetValue.
    /// </summary>
    public class TempSMSAlertSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        /// <summary>
        /// The mobile number is held as a string rather than a number, so leading zeros or other
        /// characters stay exactly as assigned.
        /// </summary>
        private string _CMOBILENUMBER; public string CMOBILENUMBER { get { return _CMOBILENUMBER; } set { SetValue(ref _CMOBILENUMBER, value, nameof(CMOBILENUMBER)); } }
        /// <summary>
        /// Every member of this row is a string, the alert type included, so anything left
        /// unassigned reads as null rather than as a numeric default.
        /// </summary>
        private string _CSMSTYPE; public string CSMSTYPE { get { return _CSMSTYPE; } set { SetValue(ref _CSMSTYPE, value, nameof(CSMSTYPE)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
    }
}
