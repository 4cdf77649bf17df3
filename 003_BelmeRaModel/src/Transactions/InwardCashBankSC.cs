/*
 * A cash/bank account offered for inward processing: bank, series month, type, date and last number,
 * branch, account, group and ledger balance.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one cash/bank account in backing fields whose setters pass the field by reference and
    /// the nameof name to the inherited SetValue.
    /// </summary>
    public class InwardCashBankSC : ModelBase<InwardCashBankSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBANKCODE; public string CBANKCODE { get { return _CBANKCODE; } set { SetValue(ref _CBANKCODE, value, nameof(CBANKCODE)); } }
        private string _CBANKNAME; public string CBANKNAME { get { return _CBANKNAME; } set { SetValue(ref _CBANKNAME, value, nameof(CBANKNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        /// <summary>
        /// Series month and series type are strings, so no set of allowed values is enforced here.
        /// </summary>
        private string _CSERIESMONTH; public string CSERIESMONTH { get { return _CSERIESMONTH; } set { SetValue(ref _CSERIESMONTH, value, nameof(CSERIESMONTH)); } }
        private string _CSERIESTYPE; public string CSERIESTYPE { get { return _CSERIESTYPE; } set { SetValue(ref _CSERIESTYPE, value, nameof(CSERIESTYPE)); } }
        /// <summary>
        /// An unset series date reads DateTime.MinValue and an unset last series number reads 0.
        /// Neither is computed or advanced by this class.
        /// </summary>
        private DateTime _DSERIESDATE; public DateTime DSERIESDATE { get { return _DSERIESDATE; } set { SetValue(ref _DSERIESDATE, value, nameof(DSERIESDATE)); } }
        private long _NLASTSERIESNO; public long NLASTSERIESNO { get { return _NLASTSERIESNO; } set { SetValue(ref _NLASTSERIESNO, value, nameof(NLASTSERIESNO)); } }
        /// <summary>
        /// The ledger balance is a double that defaults to 0, so a missing balance and a zero
        /// balance look the same to readers.
        /// </summary>
        private double _NLEDGERBALANCE; public double NLEDGERBALANCE { get { return _NLEDGERBALANCE; } set { SetValue(ref _NLEDGERBALANCE, value, nameof(NLEDGERBALANCE)); } }
    }
}
