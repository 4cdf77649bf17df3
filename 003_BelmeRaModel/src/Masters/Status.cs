/*
 * One customer status of the category master's status list, with the product it belongs to.
 */

namespace BelmeRa.Model.Masters
{
    public class Status : ModelBase<Status>
    {
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
        private int _NCUSTOMERSTATUSCODE; public int NCUSTOMERSTATUSCODE { get { return _NCUSTOMERSTATUSCODE; } set { SetValue(ref _NCUSTOMERSTATUSCODE, value, nameof(NCUSTOMERSTATUSCODE)); } }
    }
}
