/*
 * One row of a report as ReportTransactionBreakupBLL fills it from the DAL's table.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Every setter writes through the base class's SetValue with the field by reference and the
    /// nameof name. NINVOICENUMBER is a long and NORDER an int, and both read 0 until set.
    /// </summary>
    public class ReportTransactionBreakupDetJoindreSC : ModelBase<ReportTransactionBreakupDetJoindreSC>
    {
        private string _CCODE; public string CCODE { get { return _CCODE; } set { SetValue(ref _CCODE, value, nameof(CCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// NAMT is a plain double, so an unset amount reads 0 and can never be null.
        /// </summary>
        private double _NAMT; public double NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        private long _NINVOICENUMBER; public long NINVOICENUMBER { get { return _NINVOICENUMBER; } set { SetValue(ref _NINVOICENUMBER, value, nameof(NINVOICENUMBER)); } }
        private int _NORDER; public int NORDER { get { return _NORDER; } set { SetValue(ref _NORDER, value, nameof(NORDER)); } }
    }
}
