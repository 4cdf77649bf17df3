/*
 * One entry of the statement frequency list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class StatementFrequencyMasterSC : ModelBase<StatementFrequencyMasterSC>
    {
        private string _CCDSLSTATEMENTFREQUENCT; public string CCDSLSTATEMENTFREQUENCT { get { return _CCDSLSTATEMENTFREQUENCT; } set { SetValue(ref _CCDSLSTATEMENTFREQUENCT, value, nameof(CCDSLSTATEMENTFREQUENCT)); } }
        private string _CSTATEMENTDESCRIPTION; public string CSTATEMENTDESCRIPTION { get { return _CSTATEMENTDESCRIPTION; } set { SetValue(ref _CSTATEMENTDESCRIPTION, value, nameof(CSTATEMENTDESCRIPTION)); } }
        private string _CSTATEMENTFREQUENCY; public string CSTATEMENTFREQUENCY { get { return _CSTATEMENTFREQUENCY; } set { SetValue(ref _CSTATEMENTFREQUENCY, value, nameof(CSTATEMENTFREQUENCY)); } }
    }
}
