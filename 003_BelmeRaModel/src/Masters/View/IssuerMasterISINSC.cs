/*
 * One ISIN of an issuer.
 */
namespace BelmeRa.Model.Masters.View
{
    /// <summary>
    /// Holds one ISIN listed under an issuer: code, short name, market lot, suspension flag, status
    /// and paid-up value, each stored through ModelBase's SetValue. NMARKETLOT is an int and
    /// NISINPAIDUPVAL a long, so both hold whole numbers only, while ClosingRatesISINDtlsSC keeps
    /// the same kinds of values as doubles.
    /// </summary>
    public class IssuerMasterISINSC : ModelBase<IssuerMasterISINSC>
    {
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private int _NMARKETLOT; public int NMARKETLOT { get { return _NMARKETLOT; } set { SetValue(ref _NMARKETLOT, value, nameof(NMARKETLOT)); } }
        private string _CISINSUSPENSIONFLAG; public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, nameof(CISINSUSPENSIONFLAG)); } }
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private long _NISINPAIDUPVAL; public long NISINPAIDUPVAL { get { return _NISINPAIDUPVAL; } set { SetValue(ref _NISINPAIDUPVAL, value, nameof(NISINPAIDUPVAL)); } }
    }
}
