/*
 * One row of a report as AccountOpeningStatusBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Four values with no logic; like the other records it derives from ModelBase, so its setters
    /// go through SetValue.
    /// </summary>
    public class AccountOpeningStatusSC : ModelBase<AccountOpeningStatusSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        /// <summary>
        /// NTOTNO is an int, so an absent count reads as 0.
        /// </summary>
        private int _NTOTNO; public int NTOTNO { get { return _NTOTNO; } set { SetValue(ref _NTOTNO, value, nameof(NTOTNO)); } }
    }
}
