/*
 * One entry of the pledge type list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class pledgetypeMasterSC : ModelBase<pledgetypeMasterSC>
    {
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
    }
}
