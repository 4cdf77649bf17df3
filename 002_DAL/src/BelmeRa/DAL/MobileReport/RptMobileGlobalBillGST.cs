using BelmeRa.Model.Reports;

namespace BelmeRa.DAL.MobileReport 
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
    }
}
