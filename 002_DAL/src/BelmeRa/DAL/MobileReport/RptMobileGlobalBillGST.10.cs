#region

using DevExpress.XtraReports.UI;

#endregion

namespace BelmeRa.DAL.MobileReport
{
    public partial class RptMobileGlobalBillGST : XtraReport
    {
    }
}
