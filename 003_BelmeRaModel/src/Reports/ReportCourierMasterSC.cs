/*
 * One courier on the courier master report.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Five string properties, each null until set. Every setter goes through ModelBase's SetValue
    /// with its own nameof name, and every getter returns its field.
    /// </summary>
    public class ReportCourierMasterSC : ModelBase<ReportCourierMasterSC>
    {
        private string _CCOURIERADDRESS1; public string CCOURIERADDRESS1 { get { return _CCOURIERADDRESS1; } set { SetValue(ref _CCOURIERADDRESS1, value, nameof(CCOURIERADDRESS1)); } }
        /// <summary>
        /// CCOURIERCITYPIN is a single string. Splitting it into city and pin for print is left to
        /// whoever formats it.
        /// </summary>
        private string _CCOURIERCITYPIN; public string CCOURIERCITYPIN { get { return _CCOURIERCITYPIN; } set { SetValue(ref _CCOURIERCITYPIN, value, nameof(CCOURIERCITYPIN)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        private string _CCOURIERPHONEFAX; public string CCOURIERPHONEFAX { get { return _CCOURIERPHONEFAX; } set { SetValue(ref _CCOURIERPHONEFAX, value, nameof(CCOURIERPHONEFAX)); } }
    }
}
