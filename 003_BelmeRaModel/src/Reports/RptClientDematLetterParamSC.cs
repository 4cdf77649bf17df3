/*
 * Filters of the client demat letters: DRN range or list, and whether rejections (by the DP or by CDSL) are listed.
 */
namespace BelmeRa.Model.Reports
{
    public class RptClientDematLetterParamSC : ReportBaseSC
    {
        private string _cDrnNoFrom; public string cDrnNoFrom { get { return _cDrnNoFrom; } set { SetValue(ref _cDrnNoFrom, value, nameof(cDrnNoFrom)); } }
        private string _cDrnNoTo; public string cDrnNoTo { get { return _cDrnNoTo; } set { SetValue(ref _cDrnNoTo, value, nameof(cDrnNoTo)); } }
        private string _CDRFSTRINGLIST; public string CDRFSTRINGLIST { get { return _CDRFSTRINGLIST; } set { SetValue(ref _CDRFSTRINGLIST, value, nameof(CDRFSTRINGLIST)); } }
        private bool _IsRejection; public bool IsRejection { get { return _IsRejection; } set { SetValue(ref _IsRejection, value, nameof(IsRejection)); } }
        private bool _IsRejectByCDSL; public bool IsRejectByCDSL { get { return _IsRejectByCDSL; } set { SetValue(ref _IsRejectByCDSL, value, nameof(IsRejectByCDSL)); } }
    }
}
