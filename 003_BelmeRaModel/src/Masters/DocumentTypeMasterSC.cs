/*
 * One entry of the document type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class DocumentTypeMasterSC : ModelBase<DocumentTypeMasterSC>
    {
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private int _NDOCUMENTCODE; public int NDOCUMENTCODE { get { return _NDOCUMENTCODE; } set { SetValue(ref _NDOCUMENTCODE, value, nameof(NDOCUMENTCODE)); } }
    }
}
