/*
 * One fees code offered on the bulk fees code change screen.
 */

namespace BelmeRa.Model.Masters
{
    public class FeesCodeMastSC : ModelBase<FeesCodeMastSC>
    {
        private string _CNEWFEESDESCRIPTION; public string CNEWFEESDESCRIPTION { get { return _CNEWFEESDESCRIPTION; } set { SetValue(ref _CNEWFEESDESCRIPTION, value, nameof(CNEWFEESDESCRIPTION)); } }
        private double _NFEESCODE; public double NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
    }
}
