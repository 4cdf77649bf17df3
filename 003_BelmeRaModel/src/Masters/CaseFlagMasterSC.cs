/*
 * One entry of the consolidated account statement flag list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class CaseFlagMasterSC : ModelBase<CaseFlagMasterSC>
    {
        private string _CCASDESC; public string CCASDESC { get { return _CCASDESC; } set { SetValue(ref _CCASDESC, value, nameof(CCASDESC)); } }
        private string _CCASFLAG; public string CCASFLAG { get { return _CCASFLAG; } set { SetValue(ref _CCASFLAG, value, nameof(CCASFLAG)); } }
    }
}
