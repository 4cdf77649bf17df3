/*
 * One account of the profit and loss statement (credit or debit side): code, name and balance.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ProfitAndLossAccountsSC : ModelBase<ProfitAndLossAccountsSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private double _NBALANCE; public double NBALANCE { get { return _NBALANCE; } set { SetValue(ref _NBALANCE, value, nameof(NBALANCE)); } }
    }
}
