/*
 * One entry of the dispatch mode list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class DispatchModeMasterSC : ModelBase<DispatchModeMasterSC>
    {
        private string _CDESPATCHDESC; public string CDESPATCHDESC { get { return _CDESPATCHDESC; } set { SetValue(ref _CDESPATCHDESC, value, nameof(CDESPATCHDESC)); } }
        private int _NDISPATCHCODE; public int NDISPATCHCODE { get { return _NDISPATCHCODE; } set { SetValue(ref _NDISPATCHCODE, value, nameof(NDISPATCHCODE)); } }
    }
}
