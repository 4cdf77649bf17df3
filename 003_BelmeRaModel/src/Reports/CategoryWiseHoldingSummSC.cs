/*
 * One customer category of the category-wise holding summary with its holding value.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CategoryWiseHoldingSummSC holds one category total. Each setter goes through the inherited
    /// SetValue with its nameof name.
    /// </summary>
    public class CategoryWiseHoldingSummSC : ModelBase<CategoryWiseHoldingSummSC>
    {
        private string _CCUSTOMERPRODUCTSTATUS; public string CCUSTOMERPRODUCTSTATUS { get { return _CCUSTOMERPRODUCTSTATUS; } set { SetValue(ref _CCUSTOMERPRODUCTSTATUS, value, nameof(CCUSTOMERPRODUCTSTATUS)); } }
        /// <summary>
        /// NHOLDINGVALUE is a double here, while the detail row keeps its value as text, so summary
        /// and detail values have different types.
        /// </summary>
        private double _NHOLDINGVALUE; public double NHOLDINGVALUE { get { return _NHOLDINGVALUE; } set { SetValue(ref _NHOLDINGVALUE, value, nameof(NHOLDINGVALUE)); } }
        /// <summary>
        /// NCUSTOMERPRODUCTNO is a long, unlike the string of the same name in
        /// CategoryWiseHoldingParamSC.
        /// </summary>
        private long _NCUSTOMERPRODUCTNO; public long NCUSTOMERPRODUCTNO { get { return _NCUSTOMERPRODUCTNO; } set { SetValue(ref _NCUSTOMERPRODUCTNO, value, nameof(NCUSTOMERPRODUCTNO)); } }
    }
}
