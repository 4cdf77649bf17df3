/*
 * A journal voucher series offered for inward processing: code, description, month, type, date,
 * last number and branch.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one journal voucher series in SetValue-backed properties. Its series month, type, date
    /// and last number match InwardCashBankSC in name and type, but each class derives from its own
    /// ModelBase instantiation and nothing here converts between them.
    /// </summary>
    public class InwardJVSeriesSC : ModelBase<InwardJVSeriesSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CSERIESCODE; public string CSERIESCODE { get { return _CSERIESCODE; } set { SetValue(ref _CSERIESCODE, value, nameof(CSERIESCODE)); } }
        private string _CSERIESCODEDESC; public string CSERIESCODEDESC { get { return _CSERIESCODEDESC; } set { SetValue(ref _CSERIESCODEDESC, value, nameof(CSERIESCODEDESC)); } }
        private string _CSERIESMONTH; public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        private string _CSERIESTYPE; public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        private DateTime _DSERIESDATE; public DateTime DSERIESDATE { get { return _DSERIESDATE; } set { SetValue(ref _DSERIESDATE, value, nameof(DSERIESDATE)); } }
        /// <summary>
        /// The last series number is a long that defaults to 0, and the next number of a series is
        /// not derived here.
        /// </summary>
        private long _NLASTSERIESNO; public long NLASTSERIESNO { get { return _NLASTSERIESNO; } set { SetValue(ref _NLASTSERIESNO, value, nameof(NLASTSERIESNO)); } }
    }
}
