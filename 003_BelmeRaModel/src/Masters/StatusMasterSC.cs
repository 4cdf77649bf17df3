/*
 * One entry of the customer status (with its entity code and fees category) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class StatusMasterSC : ModelBase<StatusMasterSC>
    {
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CENTITYCODE; public string CENTITYCODE { get { return _CENTITYCODE; } set { SetValue(ref _CENTITYCODE, value, nameof(CENTITYCODE)); } }
        private string _CFEESCATEGORY; public string CFEESCATEGORY { get { return _CFEESCATEGORY; } set { SetValue(ref _CFEESCATEGORY, value, nameof(CFEESCATEGORY)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
    }
}
