/*
 * Parameters of an SMS or mail send: the report body the mail text is built from.
 */
namespace BelmeRa.Model.Utilities
{
    public class SendsmsParamSC : ModelBase<SendsmsParamSC>
    {
        private string _CREPORTBODY; public string CREPORTBODY { get { return _CREPORTBODY; } set { SetValue(ref _CREPORTBODY, value, nameof(CREPORTBODY)); } }
    }
}
