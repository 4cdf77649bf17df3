/*
 * One account read by the client import from a CSV file and the status the import gave it.
 */

namespace BelmeRa.Model.Import
{
    public class ClientDataImportcsvSC : ModelBase<ClientDataImportcsvSC>
    {
        private string _CCLIENTID; public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value, nameof(CCLIENTID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
