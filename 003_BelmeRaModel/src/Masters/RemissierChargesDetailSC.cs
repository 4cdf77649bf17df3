/*
 * One fee of a remissier fees scheme's breakup: fee code and description, its rupees/percent choice
 * and sharing.
 */
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Breakup line of a fees scheme; each setter routes through ModelBase's SetValue with its
    /// property name.
    /// </summary>
    public class RemissierChargesDetailSC : ModelBase<RemissierChargesDetailSC>
    {
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// A separate string from NFEESCODE; nothing here keeps the two matched.
        /// </summary>
        private string _CValueMember; public string CValueMember { get { return _CValueMember; } set { SetValue(ref _CValueMember, value, nameof(CValueMember)); } }
        /// <summary>
        /// Both sharing values are doubles, so an amount such as 0.1 is stored in binary floating
        /// point and a sum over many fees may be off in the last digits.
        /// </summary>
        private double _NSHARINGPERCENT; public double NSHARINGPERCENT { get { return _NSHARINGPERCENT; } set { SetValue(ref _NSHARINGPERCENT, value, nameof(NSHARINGPERCENT)); } }
        private double _NSHARINGONNET; public double NSHARINGONNET { get { return _NSHARINGONNET; } set { SetValue(ref _NSHARINGONNET, value, nameof(NSHARINGONNET)); } }
        /// <summary>
        /// A plain string, so any text is accepted for the rupees or percent choice.
        /// </summary>
        private string _CRUPEESPERCENT; public string CRUPEESPERCENT { get { return _CRUPEESPERCENT; } set { SetValue(ref _CRUPEESPERCENT, value, nameof(CRUPEESPERCENT)); } }
    }
}
