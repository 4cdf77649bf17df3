/*
 * One quarter of the quarterly report (dates, AMC charges, BO accounts, transaction counts and
 * values) and the financial year it is asked for. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.InspectionReports
{
    /// <summary>
    /// Holds values only: no member computes or checks anything, so the quarter's dates, charges
    /// and counts are exactly what the caller assigns. Unassigned numbers stay 0 and unassigned
    /// dates stay DateTime.MinValue.
    /// </summary>
    public class STPIQuarterlyReportSC : ModelBase<STPIQuarterlyReportSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NQTR is a string here, as it is in STPIQuarterListSC, so a quarter picked from that list
        /// can be copied across without conversion.
        /// </summary>
        private string _NQTR; public string NQTR { get { return _NQTR; } set { SetValue(ref _NQTR, value, nameof(NQTR)); } }
        private string _CCQTRDESC; public string CCQTRDESC { get { return _CCQTRDESC; } set { SetValue(ref _CCQTRDESC, value, nameof(CCQTRDESC)); } }
        /// <summary>
        /// The quarter's bounds are DateTime values while the financial year's bounds below are
        /// strings, so comparing the two needs a parse step that nothing here performs.
        /// </summary>
        private DateTime _DQTRSTARTDATE; public DateTime DQTRSTARTDATE { get { return _DQTRSTARTDATE; } set { SetValue(ref _DQTRSTARTDATE, value, nameof(DQTRSTARTDATE)); } }
        private DateTime _DQTRENDDATE; public DateTime DQTRENDDATE { get { return _DQTRENDDATE; } set { SetValue(ref _DQTRENDDATE, value, nameof(DQTRENDDATE)); } }
        private double _NAMCCHARGES; public double NAMCCHARGES { get { return _NAMCCHARGES; } set { SetValue(ref _NAMCCHARGES, value, nameof(NAMCCHARGES)); } }
        private string _CBOACCOUNTS; public string CBOACCOUNTS { get { return _CBOACCOUNTS; } set { SetValue(ref _CBOACCOUNTS, value, nameof(CBOACCOUNTS)); } }
        private double _NONMKTOFFMKTVALUE; public double NONMKTOFFMKTVALUE { get { return _NONMKTOFFMKTVALUE; } set { SetValue(ref _NONMKTOFFMKTVALUE, value, nameof(NONMKTOFFMKTVALUE)); } }
        private int _NTOTALTRANS; public int NTOTALTRANS { get { return _NTOTALTRANS; } set { SetValue(ref _NTOTALTRANS, value, nameof(NTOTALTRANS)); } }
        private double _NTRANSVALUE; public double NTRANSVALUE { get { return _NTRANSVALUE; } set { SetValue(ref _NTRANSVALUE, value, nameof(NTRANSVALUE)); } }
        /// <summary>
        /// Kept as text with no format rule in this class; an empty or null value is stored as
        /// given.
        /// </summary>
        private string _CFINSTARTDATE; public string CFINSTARTDATE { get { return _CFINSTARTDATE; } set { SetValue(ref _CFINSTARTDATE, value, nameof(CFINSTARTDATE)); } }
        private string _CFINENDDATE; public string CFINENDDATE { get { return _CFINENDDATE; } set { SetValue(ref _CFINENDDATE, value, nameof(CFINENDDATE)); } }
    }
}
