/*
 * One sub-broker (remisier): code, name, address and branch.
 */

namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Remissier record whose string properties carry an Ic prefix while NDPID and NFIRMNUMBER do
    /// not; nameof passes these names unchanged, so anything matching on property names has to use
    /// them as declared.
    /// </summary>
    public class RemissierMasterSC : ModelBase<RemissierMasterSC>
    {
        /// <summary>
        /// Branch code as a plain string; no check links it to any branch list here.
        /// </summary>
        private string _Icbranchcode; public string Icbranchcode { get { return _Icbranchcode; } set { SetValue(ref _Icbranchcode, value, nameof(Icbranchcode)); } }
        private string _Icremissieraddress1; public string Icremissieraddress1 { get { return _Icremissieraddress1; } set { SetValue(ref _Icremissieraddress1, value, nameof(Icremissieraddress1)); } }
        private string _Icremissieraddress2; public string Icremissieraddress2 { get { return _Icremissieraddress2; } set { SetValue(ref _Icremissieraddress2, value, nameof(Icremissieraddress2)); } }
        private string _Icremissieraddress3; public string Icremissieraddress3 { get { return _Icremissieraddress3; } set { SetValue(ref _Icremissieraddress3, value, nameof(Icremissieraddress3)); } }
        /// <summary>
        /// Code and name are free strings; nothing here checks that the code is unique.
        /// </summary>
        private string _Icremissiercode; public string Icremissiercode { get { return _Icremissiercode; } set { SetValue(ref _Icremissiercode, value, nameof(Icremissiercode)); } }
        private string _Icremissiername; public string Icremissiername { get { return _Icremissiername; } set { SetValue(ref _Icremissiername, value, nameof(Icremissiername)); } }
        /// <summary>
        /// NDPID is a long and NFIRMNUMBER an int; both read 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
