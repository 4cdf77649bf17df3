/*
 * A fee code and whether the branch may use it (branch security).
 */
namespace BelmeRa.Model.Admin
{
    public class FeesCodeSC : ModelBase<FeesCodeSC>
    {
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
        private string _CFEESYESNO; public string CFEESYESNO { get { return _CFEESYESNO; } set { SetValue(ref _CFEESYESNO, value, nameof(CFEESYESNO)); } }
    }
}
