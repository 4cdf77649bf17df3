/*
 * One entry of the city drop-down of the FATCA screen: code and name.
 */
namespace BelmeRa.Model.Masters.FATCA
{
    public class CitySC : ModelBase<CitySC>
    {
        private string _CDCITY; public string CDCITY { get { return _CDCITY; } set { SetValue(ref _CDCITY, value, nameof(CDCITY)); } }
        private string _CVCITY; public string CVCITY { get { return _CVCITY; } set { SetValue(ref _CVCITY, value, nameof(CVCITY)); } }
    }
}
