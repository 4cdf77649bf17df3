/*
 * One zone of the zone master: code, name and address.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// With no validation attributes on these properties, GetPropertyError returns early for each
    /// one, so the indexer reports no error even for an empty zone code.
    /// </summary>
    public class ZoneMasterSC : ModelBase<ZoneMasterSC>
    {
        /// <summary>
        /// The three address lines are separate strings that the model neither joins nor trims, so
        /// to SetValue a difference in whitespace counts as a change.
        /// </summary>
        private string _CADDRESS1; public string CADDRESS1 { get { return _CADDRESS1; } set { SetValue(ref _CADDRESS1, value, nameof(CADDRESS1)); } }
        private string _CADDRESS2; public string CADDRESS2 { get { return _CADDRESS2; } set { SetValue(ref _CADDRESS2, value, nameof(CADDRESS2)); } }
        private string _CADDRESS3; public string CADDRESS3 { get { return _CADDRESS3; } set { SetValue(ref _CADDRESS3, value, nameof(CADDRESS3)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        /// <summary>
        /// Because CPIN is text, leading zeros survive, and no length or digit check applies here.
        /// </summary>
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CZONECODE; public string CZONECODE { get { return _CZONECODE; } set { SetValue(ref _CZONECODE, value, nameof(CZONECODE)); } }
        private string _CZONENAME; public string CZONENAME { get { return _CZONENAME; } set { SetValue(ref _CZONENAME, value, nameof(CZONENAME)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
