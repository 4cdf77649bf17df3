/*
 * A code and its description, as general category lists hold them.
 */
namespace BelmeRa.Model
{
    public class GeneralCategorySC : ModelBase<GeneralCategorySC>
    {
        private string _CCATDESC; public string CCATDESC { get { return _CCATDESC; } set { SetValue(ref _CCATDESC, value, nameof(CCATDESC)); } }
        private string _CCATCODE; public string CCATCODE { get { return _CCATCODE; } set { SetValue(ref _CCATCODE, value, nameof(CCATCODE)); } }
    }
}
