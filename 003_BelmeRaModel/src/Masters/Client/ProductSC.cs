/*
 * One customer product of the client master.
 */

namespace BelmeRa.Model.Masters.Client
{
    public class ProductSC : ModelBase<ProductSC>
    {
        /// <summary>
        /// The customer product number appears twice, as the string CCUSTOMERPRODUCTNO and as the
        /// int NCUSTOMERPRODUCTNO. Each is set on its own, so nothing keeps the two in step, and
        /// the int reads 0 until set.
        /// </summary>
        private string _CCUSTOMERPRODUCTNO; public string CCUSTOMERPRODUCTNO { get { return _CCUSTOMERPRODUCTNO; } set { SetValue(ref _CCUSTOMERPRODUCTNO, value, nameof(CCUSTOMERPRODUCTNO)); } }
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
        private int _NCUSTOMERPRODUCTNO; public int NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
    }
}
