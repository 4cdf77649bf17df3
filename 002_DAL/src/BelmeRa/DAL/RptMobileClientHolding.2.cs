using DevExpress.XtraReports.UI;
using BelmeRa.DAL.Reports;
using BelmeRa.Model.Reports;
using DevExpress.XtraReports.Parameters;
using DAL;

namespace BelmeRa.DAL
{
    public partial class RptMobileClientHolding : XtraReport
    {
    }
}
