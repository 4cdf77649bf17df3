/*
 * One fee code with its current and new description. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    public class ChangeFeesDescriptionSC : ModelBase<ChangeFeesDescriptionSC>
    {
        /// <summary>
        /// This member is a bool, so an unset value reads false.
        /// </summary>
        private bool _CAPPLYSERVICETAX; public bool CAPPLYSERVICETAX { get { return _CAPPLYSERVICETAX; } set { SetValue(ref _CAPPLYSERVICETAX, value, nameof(CAPPLYSERVICETAX)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// The new description sits beside the current one. Nothing here checks that they differ or
        /// that the new one is non-empty.
        /// </summary>
        private string _CNEWFEESDESCRIPTION; public string CNEWFEESDESCRIPTION { get { return _CNEWFEESDESCRIPTION; } set { SetValue(ref _CNEWFEESDESCRIPTION, value, nameof(CNEWFEESDESCRIPTION)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
    }
}
