/*
 * A report type that can be mailed. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class SendMailRptTypeSC : ModelBase<SendMailRptTypeSC>
    {
        private int _NREPORTCODE; public int NREPORTCODE { get { return _NREPORTCODE; } set { SetValue(ref _NREPORTCODE, value, nameof(NREPORTCODE)); } }
        private string _CREPORTNAME; public string CREPORTNAME { get { return _CREPORTNAME; } set { SetValue(ref _CREPORTNAME, value, nameof(CREPORTNAME)); } }
    }
}
