/*
 * Whether the signature is printed on a report, and the authorised signatory named on it.
 */
namespace BelmeRa.Model.Reports
{
    public class ReportAuthoriseSignNameSC : ModelBase<ReportAuthoriseSignNameSC>
    {
        private string _CPRINTSIGNATURE; public string CPRINTSIGNATURE { get { return _CPRINTSIGNATURE; } set { SetValue(ref _CPRINTSIGNATURE, value, nameof(CPRINTSIGNATURE)); } }
        private string _CAUTHORISEDSIGNATORY; public string CAUTHORISEDSIGNATORY { get { return _CAUTHORISEDSIGNATORY; } set { SetValue(ref _CAUTHORISEDSIGNATORY, value, nameof(CAUTHORISEDSIGNATORY)); } }
    }
}
