/*
 * One entry of the slip status list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class DISStatusMasterSC : ModelBase<DISStatusMasterSC>
    {
        private string _CDISSTATUS; public string CDISSTATUS { get { return _CDISSTATUS; } set { SetValue(ref _CDISSTATUS, value, nameof(CDISSTATUS)); } }
        private string _CDISSTATUSDESC; public string CDISSTATUSDESC { get { return _CDISSTATUSDESC; } set { SetValue(ref _CDISSTATUSDESC, value, nameof(CDISSTATUSDESC)); } }
    }
}
