/*
 * One customer category (product number and status) offered by the category-wise holding report.
 */
namespace BelmeRa.Model.Reports
{
    public class CategoryWiseHoldingSC : ModelBase<CategoryWiseHoldingSC>
    {
        private long _NCUSTOMERPRODUCTNO; public long NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
    }
}
