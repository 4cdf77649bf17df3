/*
 * One row of a report as BuyerDetailsLogBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds values only. No member checks a PAN or reads the exemption flag, so a row can carry
    /// both an exemption flag and a PAN at once.
    /// </summary>
    public class BuyerDetailsLogSC : ModelBase<BuyerDetailsLogSC>
    {
        /// <summary>
        /// NFIRMNUMBER is the only non-string field and is 0 until set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBUYERBOID; public string CBUYERBOID { get { return _CBUYERBOID; } set { SetValue(ref _CBUYERBOID, value, nameof(CBUYERBOID)); } }
        private string _CBUYERBOTYPE; public string CBUYERBOTYPE { get { return _CBUYERBOTYPE; } set { SetValue(ref _CBUYERBOTYPE, value, nameof(CBUYERBOTYPE)); } }
        private string _CBUYERPANEXMPTIONFLAG; public string CBUYERPANEXMPTIONFLAG { get { return _CBUYERPANEXMPTIONFLAG; } set { SetValue(ref _CBUYERPANEXMPTIONFLAG, value, nameof(CBUYERPANEXMPTIONFLAG)); } }
        private string _CBUYERPAN; public string CBUYERPAN { get { return _CBUYERPAN; } set { SetValue(ref _CBUYERPAN, value, nameof(CBUYERPAN)); } }
        /// <summary>
        /// CUPLOADSTATUS is free text; the class defines no set of allowed values, so any
        /// comparison depends on the exact strings the filler writes.
        /// </summary>
        private string _CUPLOADSTATUS; public string CUPLOADSTATUS { get { return _CUPLOADSTATUS; } set { SetValue(ref _CUPLOADSTATUS, value, nameof(CUPLOADSTATUS)); } }
    }
}
