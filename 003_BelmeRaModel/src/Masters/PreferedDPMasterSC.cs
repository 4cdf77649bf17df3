/*
 * One entry of the preferred depository list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class PreferedDPMasterSC : ModelBase<PreferedDPMasterSC>
    {
        private string _CPREFEREDDP; public string CPREFEREDDP { get { return _CPREFEREDDP; } set { SetValue(ref _CPREFEREDDP, value, nameof(CPREFEREDDP)); } }
        private string _CPREFEREDDPDESC; public string CPREFEREDDPDESC { get { return _CPREFEREDDPDESC; } set { SetValue(ref _CPREFEREDDPDESC, value, nameof(CPREFEREDDPDESC)); } }
    }
}
