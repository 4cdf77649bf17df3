/*
 * One caption and value of a client account's details for BO export.
 */
namespace BelmeRa.Model.Export
{
    /// <summary>
    /// Caption and value are both strings, so a number or date in CCOLUMNVALUE arrives as text.
    /// CCLIENTBOID on every row ties it to one account, so one account's details take several rows.
    /// </summary>
    public class TempBODetailsValuesSC : ModelBase<TempBODetailsValuesSC>
    {
        private string _CCAPTION; public string CCAPTION { get { return _CCAPTION; } set { SetValue(ref _CCAPTION, value, nameof(CCAPTION)); } }
        private string _CCOLUMNVALUE; public string CCOLUMNVALUE { get { return _CCOLUMNVALUE; } set { SetValue(ref _CCOLUMNVALUE, value, nameof(CCOLUMNVALUE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
    }
}
