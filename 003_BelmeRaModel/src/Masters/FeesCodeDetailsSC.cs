/*
 * One charge line of a fees code as the bulk fees code change screen shows it.
 */

namespace BelmeRa.Model.Masters
{
    public class FeesCodeDetailsSC : ModelBase<FeesCodeDetailsSC>
    {
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
    }
}
