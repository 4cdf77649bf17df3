/*
 * One buyer detail to export: the BO, the buyer BO, its type, PAN exemption flag and PAN, upload status and batch.
 */
namespace BelmeRa.Model
{
    /// <summary>
    /// Derives from ModelBase with itself as the type argument. Each setter hands its backing
    /// field, the new value and the property name from nameof to SetValue, so a renamed property
    /// passes its new name.
    /// </summary>
    public class ExportBuyersDetailsSC : ModelBase<ExportBuyersDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CBUYERBOID; public string CBUYERBOID { get { return _CBUYERBOID; } set { SetValue(ref _CBUYERBOID, value, nameof(CBUYERBOID)); } }
        private string _CBUYERBOTYPE; public string CBUYERBOTYPE { get { return _CBUYERBOTYPE; } set { SetValue(ref _CBUYERBOTYPE, value, nameof(CBUYERBOTYPE)); } }
        private string _CBUYERPANEXMPTIONFLAG; public string CBUYERPANEXMPTIONFLAG { get { return _CBUYERPANEXMPTIONFLAG; } set { SetValue(ref _CBUYERPANEXMPTIONFLAG, value, nameof(CBUYERPANEXMPTIONFLAG)); } }
        private string _CBUYERPAN; public string CBUYERPAN { get { return _CBUYERPAN; } set { SetValue(ref _CBUYERPAN, value, nameof(CBUYERPAN)); } }
        private string _CUPLOADSTATUS; public string CUPLOADSTATUS { get { return _CUPLOADSTATUS; } set { SetValue(ref _CUPLOADSTATUS, value, nameof(CUPLOADSTATUS)); } }
        /// <summary>
        /// An int, so it reads 0 until set and cannot hold a batch number above 2,147,483,647; the
        /// other fields here are strings and start as null.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
    }
}
