/*
 * One NSDL DP of an imported NSDL DP master file, with its import status and remarks.
 */
namespace BelmeRa.Model.Import
{
    public class TempNsdlDpSC : ImportBaseSC
    {
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CDPNAME; public string CDPNAME { get { return _CDPNAME; } set { SetValue(ref _CDPNAME, value, nameof(CDPNAME)); } }
    }
}
