/*
 * One remissier's sharing of a fees code.
 */

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// CREMISSIERCODE, CRP, NSHARINGONNET and NSHARINGPERCENT are shared with RemissierSC by name
    /// and type. Neither type derives from the other, so copying between them has to go property by
    /// property.
    /// </summary>
    public class RemissierIndividualSC : ModelBase<RemissierIndividualSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CREMISSIERCODE; public string CREMISSIERCODE { get { return _CREMISSIERCODE; } set { SetValue(ref _CREMISSIERCODE, value, nameof(CREMISSIERCODE)); } }
        private string _CRP; public string CRP { get { return _CRP; } set { SetValue(ref _CRP, value, nameof(CRP)); } }
        /// <summary>
        /// The fees code is an int that reads 0 until set, while the fees description beside it is
        /// a separate string.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        /// <summary>
        /// These are nullable ints, so null marks a share that was not given and stays distinct
        /// from 0. Being ints, they cannot hold a percent such as 12.5.
        /// </summary>
        private int? _NSHARINGONNET; public int? NSHARINGONNET { get { return _NSHARINGONNET; } set { SetValue(ref _NSHARINGONNET, value, nameof(NSHARINGONNET)); } }
        private int? _NSHARINGPERCENT; public int? NSHARINGPERCENT { get { return _NSHARINGPERCENT; } set { SetValue(ref _NSHARINGPERCENT, value, nameof(NSHARINGPERCENT)); } }
    }
}
