/*
 * One entry of the client document type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class ClientDocumentTypeMasterSC : ModelBase<ClientDocumentTypeMasterSC>
    {
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private int _NDOCNUMBER; public int NDOCNUMBER { get { return _NDOCNUMBER; } set { SetValue(ref _NDOCNUMBER, value, nameof(NDOCNUMBER)); } }
    }
}
