/*
 * What a bulk JV/cash-bank deletion runs with: import type, option, financial year, voucher
 * range and firm. Every value goes through SetValue.
 */

namespace BelmeRa.Model.AddOnUtility
{
    /// <summary>
    /// Derives from ModelBase with itself as the type argument. Each property keeps its value in a
    /// private field and hands every write to SetValue. The field is passed by ref so SetValue can
    /// store into it, and nameof keeps the name string in step with any rename of the property.
    /// </summary>
    public class BulkJVDeleteParam : ModelBase<BulkJVDeleteParam>
    {
        /// <summary>
        /// An enum field that is never set holds the enum's zero value, never null.
        /// </summary>
        private Enumeration.ImportType _IMPORTTYPE; public Enumeration.ImportType IMPORTTYPE { get { return _IMPORTTYPE; } set { SetValue(ref _IMPORTTYPE, value, nameof(IMPORTTYPE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CFINYEAR; public string CFINYEAR { get { return _CFINYEAR; } set { SetValue(ref _CFINYEAR, value, nameof(CFINYEAR)); } }
        /// <summary>
        /// The voucher bounds are strings, so comparing them as text orders them by character:
        /// "100" comes before "99".
        /// </summary>
        private string _CVCRFROM; public string CVCRFROM { get { return _CVCRFROM; } set { SetValue(ref _CVCRFROM, value, nameof(CVCRFROM)); } }
        private string _CVCRTO; public string CVCRTO { get { return _CVCRTO; } set { SetValue(ref _CVCRTO, value, nameof(CVCRTO)); } }
    }
}
