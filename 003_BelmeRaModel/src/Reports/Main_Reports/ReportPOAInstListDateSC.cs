/*
 * One issue date (dd/MM/yyyy) offered by the POA instruction list.
 */

namespace BelmeRa.Model.Reports.Main_Reports
{
    public class ReportPOAInstListDateSC : ModelBase<ReportPOAInstListDateSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CDATE; public string CDATE { get { return _CDATE; } set { SetValue(ref _CDATE, value, nameof(CDATE)); } }
    }
}
