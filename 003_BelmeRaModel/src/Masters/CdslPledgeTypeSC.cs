/*
 * One entry of the depository pledge type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class CdslPledgeTypeSC : ModelBase<CdslPledgeTypeSC>
    {
        private string _CCDSLPLEDGECODE; public string CCDSLPLEDGECODE { get { return _CCDSLPLEDGECODE; } set { SetValue(ref _CCDSLPLEDGECODE, value, nameof(CCDSLPLEDGECODE)); } }
        private string _CCDSLPLEDGETYPE; public string CCDSLPLEDGETYPE { get { return _CCDSLPLEDGETYPE; } set { SetValue(ref _CCDSLPLEDGETYPE, value, nameof(CCDSLPLEDGETYPE)); } }
    }
}
