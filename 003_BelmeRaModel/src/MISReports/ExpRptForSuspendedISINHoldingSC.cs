/*
 * One row of a report as ExceptionReportBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one client's holding in a single ISIN for the suspended-ISIN exception report: BO id,
    /// client name, ISIN code and short name, and a whole-number hold quantity. Each is set through
    /// the base SetValue.
    /// </summary>
    public class ExpRptForSuspendedISINHoldingSC : ModelBase<ExpRptForSuspendedISINHoldingSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CISINCode keeps its mixed case, unlike CISINCODE in the other rows, and name-based
        /// bindings must match it.
        /// </summary>
        private string _CISINCode; public string CISINCode { get { return _CISINCode; } set { SetValue(ref _CISINCode, value, nameof(CISINCode)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NHOLDQTY is an int. It caps at 2,147,483,647 and holds no fractions, unlike the double
        /// quantities elsewhere.
        /// </summary>
        private int _NHOLDQTY; public int NHOLDQTY { get { return _NHOLDQTY; } set { SetValue(ref _NHOLDQTY, value, nameof(NHOLDQTY)); } }
    }
}
