/*
 * One entry of the marital-status drop-down of the FATCA screen: code and description.
 */
namespace BelmeRa.Model.Masters.FATCA
{
    public class MaritalStatusSC : ModelBase<MaritalStatusSC>
    {
        private string _CMARITALSTATUSCODE; public string CMARITALSTATUSCODE { get { return _CMARITALSTATUSCODE; } set { SetValue(ref _CMARITALSTATUSCODE, value, nameof(CMARITALSTATUSCODE)); } }
        private string _CMARITALSTATUSDESC; public string CMARITALSTATUSDESC { get { return _CMARITALSTATUSDESC; } set { SetValue(ref _CMARITALSTATUSDESC, value, nameof(CMARITALSTATUSDESC)); } }
    }
}
