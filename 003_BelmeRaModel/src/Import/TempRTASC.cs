/*
 * One RTA of an imported RTA master file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    /// <summary>
    /// An import row built on ImportBaseSC. Each property keeps a private backing field and passes
    /// every write to the inherited SetValue, together with a name taken by nameof. Renaming a
    /// property therefore also changes the name string that SetValue receives.
    /// </summary>
    public class TempRTASC : ImportBaseSC
    {
        /// <summary>
        /// NRTAID is an int, so a row whose id was never assigned reads as 0, not null.
        /// </summary>
        private int _NRTAID; public int NRTAID { get { return _NRTAID; } set { SetValue(ref _NRTAID, value, nameof(NRTAID)); } }
        private string _CRTANAME; public string CRTANAME { get { return _CRTANAME; } set { SetValue(ref _CRTANAME, value, nameof(CRTANAME)); } }
        private string _CBANKNAME; public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        private string _CRTASTATUS; public string CRTASTATUS { get { return _CRTASTATUS; } set { SetValue(ref _CRTASTATUS, value, nameof(CRTASTATUS)); } }
        private string _CSEBIREGNO; public string CSEBIREGNO { get { return _CSEBIREGNO; } set { SetValue(ref _CSEBIREGNO, value, nameof(CSEBIREGNO)); } }
    }
}
