/*
 * One holding of the category-wise holding detail report: client, ISIN, holding type, quantity,
 * closing rate and value.
 */
namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// CategoryWiseHoldingDtlsSC holds one holding row with no logic of its own. Every property
    /// writes through the inherited SetValue under its nameof name.
    /// </summary>
    public class CategoryWiseHoldingDtlsSC : ModelBase<CategoryWiseHoldingDtlsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// HOLDINGVALUE is a string and is not computed here from NCLOSINGRATE and NHOLDINGQTY. A
        /// quantity of 100 at a rate of 12.5 leaves it as whatever text the caller set, not 1250.
        /// </summary>
        private string _HOLDINGVALUE; public string HOLDINGVALUE { get { return _HOLDINGVALUE; } set { SetValue(ref _HOLDINGVALUE, value, nameof(HOLDINGVALUE)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// The quantity is a double, so fractional holdings can be stored as given.
        /// </summary>
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        private string _CHOLDINGTYPEDESCRIPTION; public string CHOLDINGTYPEDESCRIPTION { get { return _CHOLDINGTYPEDESCRIPTION; } set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); } }
        /// <summary>
        /// The ISIN code and short name are set independently, and neither is looked up from the
        /// other.
        /// </summary>
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
    }
}
