using DevExpress.XtraReports.UI;
using TelraVio;
using BelmeRa.Model;
using DAL;
using BelmeRa.Model.Reports;
using DevExpress.XtraPrinting;

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : DevExpress.XtraReports.UI.XtraReport
    {
    }
}
