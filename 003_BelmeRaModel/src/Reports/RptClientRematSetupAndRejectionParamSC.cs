/*
 * Filters of the client remat setup and rejection letters: RRN range or list, and whether rejections are listed.
 */
namespace BelmeRa.Model.Reports
{
    public class RptClientRematSetupAndRejectionParamSC : ReportBaseSC
    {
        private string _CRRNTO; public string CRRNTO { get { return _CRRNTO; } set { SetValue(ref _CRRNTO, value, nameof(CRRNTO)); } }
        private string _CRRNFROM; public string CRRNFROM { get { return _CRRNFROM; } set { SetValue(ref _CRRNFROM, value, nameof(CRRNFROM)); } }
        private string _CDRFSTRINGLIST; public string CDRFSTRINGLIST { get { return _CDRFSTRINGLIST; } set { SetValue(ref _CDRFSTRINGLIST, value, nameof(CDRFSTRINGLIST)); } }
        private bool _IsRejection; public bool IsRejection { get { return _IsRejection; } set { SetValue(ref _IsRejection, value, nameof(IsRejection)); } }
    }
}
