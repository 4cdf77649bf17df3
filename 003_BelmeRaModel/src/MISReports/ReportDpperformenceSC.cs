/*
 * One row of a report as ReportDpperformenceBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Summary row holding an instrument type text and three optional counts, each set through
    /// ModelBase.SetValue with nameof the property.
    /// </summary>
    public class ReportDpperformenceSC : ModelBase<ReportDpperformenceSC>
    {
        private string _CINSTTYPE; public string CINSTTYPE { get { return _CINSTTYPE; } set { SetValue(ref _CINSTTYPE, value, nameof(CINSTTYPE)); } }
        /// <summary>
        /// The three counts are int?, so null is kept apart from 0. Adding them with + gives null
        /// as soon as one term is null: for example, 5 + null is null, not 5.
        /// </summary>
        private int? _NTOTALTRANSACTION; public int? NTOTALTRANSACTION { get { return _NTOTALTRANSACTION; } set { SetValue(ref _NTOTALTRANSACTION, value, nameof(NTOTALTRANSACTION)); } }
        private int? _NTOTALSLIPS; public int? NTOTALSLIPS { get { return _NTOTALSLIPS; } set { SetValue(ref _NTOTALSLIPS, value, nameof(NTOTALSLIPS)); } }
        private int? _NOOFACCOUNTS; public int? NOOFACCOUNTS { get { return _NOOFACCOUNTS; } set { SetValue(ref _NOOFACCOUNTS, value, nameof(NOOFACCOUNTS)); } }
    }
}
