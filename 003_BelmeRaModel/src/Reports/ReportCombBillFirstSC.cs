/*
 * One bill line of a client's combined bill statement: client, branch, fee description, amount and
 * the order the line prints in.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Same pattern as the other report rows: the getter returns the field and the setter goes
    /// through ModelBase's SetValue with the property's nameof string. Nothing in this class sorts,
    /// sums or checks the lines.
    /// </summary>
    public class ReportCombBillFirstSC : ModelBase<ReportCombBillFirstSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// NBILLAMT is a double that starts at 0, so an unset amount looks the same as a zero bill.
        /// </summary>
        private double _NBILLAMT; public double NBILLAMT { get { return _NBILLAMT; } set { SetValue(ref _NBILLAMT, value, nameof(NBILLAMT)); } }
        /// <summary>
        /// NORDER is only stored here. Any print order depends on the reader comparing this value,
        /// and duplicate values are not rejected.
        /// </summary>
        private int _NORDER; public int NORDER { get { return _NORDER; } set { SetValue(ref _NORDER, value, nameof(NORDER)); } }
    }
}
