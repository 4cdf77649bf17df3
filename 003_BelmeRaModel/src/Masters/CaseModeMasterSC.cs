/*
 * One entry of the consolidated account statement mode list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class CaseModeMasterSC : ModelBase<CaseModeMasterSC>
    {
        private string _CCASDESC; public string CCASDESC { get { return _CCASDESC; } set { SetValue(ref _CCASDESC, value, nameof(CCASDESC)); } }
        private string _CCASMODE; public string CCASMODE { get { return _CCASMODE; } set { SetValue(ref _CCASMODE, value, nameof(CCASMODE)); } }
    }
}
