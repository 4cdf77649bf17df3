/*
 * One entry of the pledge sub-type (with its pledge type) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class pledgeSubtypeMasterSC : ModelBase<pledgeSubtypeMasterSC>
    {
        private string _CPLEDGECODE; public string CPLEDGECODE { get { return _CPLEDGECODE; } set { SetValue(ref _CPLEDGECODE, value, nameof(CPLEDGECODE)); } }
        private string _CPLEDGESUBCODE; public string CPLEDGESUBCODE { get { return _CPLEDGESUBCODE; } set { SetValue(ref _CPLEDGESUBCODE, value, nameof(CPLEDGESUBCODE)); } }
        private string _CPLEDGESUBTYPE; public string CPLEDGESUBTYPE { get { return _CPLEDGESUBTYPE; } set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); } }
        private string _CPLEDGETYPE; public string CPLEDGETYPE { get { return _CPLEDGETYPE; } set { SetValue(ref _CPLEDGETYPE, value, nameof(CPLEDGETYPE)); } }
    }
}
