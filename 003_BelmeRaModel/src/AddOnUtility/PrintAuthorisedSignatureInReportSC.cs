/*
 * One report and whether the authorised signature is printed on it. Every value goes through SetValue.
 */
namespace BelmeRa.Model.AddOnUtility
{
    public class PrintAuthorisedSignatureInReportSC : ModelBase<PrintAuthorisedSignatureInReportSC>
    {
        private int _NREPORTNUMBER; public int NREPORTNUMBER { get { return _NREPORTNUMBER; } set { SetValue(ref _NREPORTNUMBER, value, nameof(NREPORTNUMBER)); } }
        private string _CREPORTNAME; public string CREPORTNAME { get { return _CREPORTNAME; } set { SetValue(ref _CREPORTNAME, value, nameof(CREPORTNAME)); } }
        private string _CPRINTSIGNATURE; public string CPRINTSIGNATURE { get { return _CPRINTSIGNATURE; } set { SetValue(ref _CPRINTSIGNATURE, value, nameof(CPRINTSIGNATURE)); } }
    }
}
