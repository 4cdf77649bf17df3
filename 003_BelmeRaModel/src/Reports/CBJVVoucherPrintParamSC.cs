/*
 * Filters of the cash/bank and journal voucher print: voucher option and code, voucher number range and the report option.
 */
namespace BelmeRa.Model.Reports
{
    public class CBJVVoucherPrintParamSC : ReportBaseSC
    {
        private string _CVOPTION; public string CVOPTION { get { return _CVOPTION; } set { SetValue(ref _CVOPTION, value, nameof(CVOPTION)); } }
        private string _CVCODE; public string CVCODE { get { return _CVCODE; } set { SetValue(ref _CVCODE, value, nameof(CVCODE)); } }
        private string _CVOUCHERFROM; public string CVOUCHERFROM { get { return _CVOUCHERFROM; } set { SetValue(ref _CVOUCHERFROM, value, nameof(CVOUCHERFROM)); } }
        private string _CVOUCHERTO; public string CVOUCHERTO { get { return _CVOUCHERTO; } set { SetValue(ref _CVOUCHERTO, value, nameof(CVOUCHERTO)); } }
        private string _CREPORTOPTION; public string CREPORTOPTION { get { return _CREPORTOPTION; } set { SetValue(ref _CREPORTOPTION, value, nameof(CREPORTOPTION)); } }
    }
}
