/*
 * One holding of the account being frozen: ISIN, name and balances.
 */
namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// The class adds no logic of its own. Each setter hands ModelBase's SetValue the backing field
    /// by reference, the new value and the property name taken from nameof, so the name string
    /// follows any rename of the property.
    /// </summary>
    public class FreezeClientBoHoldingDetailsSC : ModelBase<FreezeClientBoHoldingDetailsSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        /// <summary>
        /// NVALUE is stored on its own. Nothing in this class computes it from NHOLDINGQTY and
        /// NCLOSINGRATE, so whatever fills the object has to set it.
        /// </summary>
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        private string _CISINSTATUSDESC; public string CISINSTATUSDESC { get { return _CISINSTATUSDESC; } set { SetValue(ref _CISINSTATUSDESC, value, nameof(CISINSTATUSDESC)); } }
        private string _CISINSUSPENSIONDESCRIPTION; public string CISINSUSPENSIONDESCRIPTION { get { return _CISINSUSPENSIONDESCRIPTION; } set { SetValue(ref _CISINSUSPENSIONDESCRIPTION, value, nameof(CISINSUSPENSIONDESCRIPTION)); } }
        /// <summary>
        /// CISINSTATUS is kept apart from CISINSTATUSDESC, and the suspension flag is kept apart
        /// from its description in the same way. Setting one of a pair never updates the other.
        /// </summary>
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private string _CISINSUSPENSIONFLAG; public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, nameof(CISINSUSPENSIONFLAG)); } }
    }
}
