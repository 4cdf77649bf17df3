/*
 * One customer product of the category master's product list.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Product row holding the product number as an int, while ProductMasterSC holds it as a
    /// string, so moving a number between the two needs a parse or ToString.
    /// </summary>
    public class Product : ModelBase<Product>
    {
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
    }
}
