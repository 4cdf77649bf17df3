/*
 * One entry of the slip cancellation status list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class DISCancelMasterSC : ModelBase<DISCancelMasterSC>
    {
        private string _CDISSTATUSDESC; public string CDISSTATUSDESC { get { return _CDISSTATUSDESC; } set { SetValue(ref _CDISSTATUSDESC, value, nameof(CDISSTATUSDESC)); } }
        private int _NDISSTATUS; public int NDISSTATUS { get { return _NDISSTATUS; } set { SetValue(ref _NDISSTATUS, value, nameof(NDISSTATUS)); } }
    }
}
