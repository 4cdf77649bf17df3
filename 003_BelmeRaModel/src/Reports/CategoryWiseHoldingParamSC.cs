/*
 * Filters of the category-wise holding report: holding and closing dates, whether values are shown, and the customer product number.
 */
using System;

namespace BelmeRa.Model.Reports
{
    public class CategoryWiseHoldingParamSC : ReportBaseSC
    {
        private DateTime _DHOLDINGDATE; public DateTime DHOLDINGDATE { get { return _DHOLDINGDATE; } set { SetValue(ref _DHOLDINGDATE, value, nameof(DHOLDINGDATE)); } }
        private bool _SHOWVALUE; public bool SHOWVALUE { get { return _SHOWVALUE; } set { SetValue(ref _SHOWVALUE, value, nameof(SHOWVALUE)); } }
        private DateTime _DCLOSINGDATE; public DateTime DCLOSINGDATE { get { return _DCLOSINGDATE; } set { SetValue(ref _DCLOSINGDATE, value, nameof(DCLOSINGDATE)); } }
        private string _NCUSTOMERPRODUCTNO; public string NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
    }
}
