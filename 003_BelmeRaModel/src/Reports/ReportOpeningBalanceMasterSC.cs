/*
 * One account's opening balance on the opening balance master report.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// One opening balance row: account and branch identity plus separate credit and debit amounts.
    /// Setters go through SetValue, and nothing nets the two amounts. For example, NDEBIT 500 with
    /// NCREDIT 200 stays as two figures until a reader subtracts them to get 300 on the debit side.
    /// </summary>
    public class ReportOpeningBalanceMasterSC : ModelBase<ReportOpeningBalanceMasterSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// Double, so sums over many rows can carry binary rounding; for example, 0.1 + 0.2 gives
        /// 0.30000000000000004.
        /// </summary>
        private double _NCREDIT; public double NCREDIT { get { return _NCREDIT; } set { SetValue(ref _NCREDIT, value, nameof(NCREDIT)); } }
        private double _NDEBIT; public double NDEBIT { get { return _NDEBIT; } set { SetValue(ref _NDEBIT, value, nameof(NDEBIT)); } }
    }
}
