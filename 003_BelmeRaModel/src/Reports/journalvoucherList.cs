/*
 * One voucher offered for printing: its number (CVOUCHERFROM) and entry date as dd/MM/yyyy (CVOUCHERTO).
 */
namespace BelmeRa.Model.Reports
{
    public class journalvoucherList : ModelBase<journalvoucherList>
    {
        private string _CVOUCHERFROM; public string CVOUCHERFROM { get { return _CVOUCHERFROM; } set { SetValue(ref _CVOUCHERFROM, value, nameof(CVOUCHERFROM)); } }
        private string _CVOUCHERTO; public string CVOUCHERTO { get { return _CVOUCHERTO; } set { SetValue(ref _CVOUCHERTO, value, nameof(CVOUCHERTO)); } }
    }
}
