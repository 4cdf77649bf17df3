/*
 * One entry of the language list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class LanguageLookupSC : ModelBase<LanguageLookupSC>
    {
        private string _CLANGUAGEDESCRIPTION; public string CLANGUAGEDESCRIPTION { get { return _CLANGUAGEDESCRIPTION; } set { SetValue(ref _CLANGUAGEDESCRIPTION, value, nameof(CLANGUAGEDESCRIPTION)); } }
        private int _NLANGUAGECODE; public int NLANGUAGECODE { get { return _NLANGUAGECODE; } set { SetValue(ref _NLANGUAGECODE, value, nameof(NLANGUAGECODE)); } }
    }
}
