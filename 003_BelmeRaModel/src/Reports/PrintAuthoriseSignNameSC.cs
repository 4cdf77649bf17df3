/*
 * The authorised signatory named on a printed letter and whether the signature is printed.
 */

namespace BelmeRa.Model.Reports
{
    public class PrintAuthoriseSignNameSC : ModelBase<PrintAuthoriseSignNameSC>
    {
        private string _CAUTHORISEDSIGNATORY; public string CAUTHORISEDSIGNATORY { get { return _CAUTHORISEDSIGNATORY; } set { SetValue(ref _CAUTHORISEDSIGNATORY, value, nameof(CAUTHORISEDSIGNATORY)); } }
        private string _CPRINTSIGNATURE; public string CPRINTSIGNATURE { get { return _CPRINTSIGNATURE; } set { SetValue(ref _CPRINTSIGNATURE, value, nameof(CPRINTSIGNATURE)); } }
    }
}
