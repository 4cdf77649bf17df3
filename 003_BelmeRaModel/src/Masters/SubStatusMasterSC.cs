/*
 * One entry of the customer sub-status (with its status and product) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class SubStatusMasterSC : ModelBase<SubStatusMasterSC>
    {
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
        private int _NCUSTOMERSUBSTATUSCODE; public int NCUSTOMERSUBSTATUSCODE { get { return _NCUSTOMERSUBSTATUSCODE; } set { SetValue(ref _NCUSTOMERSUBSTATUSCODE, value, nameof(NCUSTOMERSUBSTATUSCODE)); } }
    }
}
