/*
 * One entry of the customer product (with its category and status) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class ProductMasterSC : ModelBase<ProductMasterSC>
    {
        private string _CCUSTOMERCATEGORY; public string CCUSTOMERCATEGORY { get { return _CCUSTOMERCATEGORY; } set { SetValue(ref _CCUSTOMERCATEGORY, value, nameof(CCUSTOMERCATEGORY)); } }
        private string _CCUSTOMERCATEGORYCODE; public string CCUSTOMERCATEGORYCODE { get { return _CCUSTOMERCATEGORYCODE; } set { SetValue(ref _CCUSTOMERCATEGORYCODE, value, nameof(CCUSTOMERCATEGORYCODE)); } }
        private string _CCUSTOMERPRODUCTNO; public string CCUSTOMERPRODUCTNO { get { return _CCUSTOMERPRODUCTNO; } set { SetValue(ref _CCUSTOMERPRODUCTNO, value, nameof(CCUSTOMERPRODUCTNO)); } }
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
    }
}
