/*
 * Filters of the client destat letters: DRN range or list, and whether rejections are listed.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Extends ReportBaseSC, so these four filters come on top of whatever that base holds; each
    /// setter hands its own backing field, the new value and its nameof string to SetValue.
    /// </summary>
    public class RptClientDestatLettersParamSC : ReportBaseSC
    {
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private string _CDRFSTRINGLIST; public string CDRFSTRINGLIST { get { return _CDRFSTRINGLIST; } set { SetValue(ref _CDRFSTRINGLIST, value, nameof(CDRFSTRINGLIST)); } }
        /// <summary>
        /// A plain bool, so it reads false until set.
        /// </summary>
        private bool _IsRejection; public bool IsRejection { get { return _IsRejection; } set { SetValue(ref _IsRejection, value, nameof(IsRejection)); } }
    }
}
