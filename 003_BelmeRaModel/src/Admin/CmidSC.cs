/*
 * A clearing member of an exchange with its early pay-in BO id, client and exchange names.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// The clearing member id, early pay-in BO id and exchange code are held as codes. The client
    /// and exchange names are separate strings that the class neither looks up nor keeps in step
    /// with those codes.
    /// </summary>
    public class CmidSC : ModelBase<CmidSC>
    {
        private string _ccmid; public string ccmid { get { return _ccmid; } set { SetValue(ref _ccmid, value, nameof(ccmid)); } }
        private string _cearlypayinboid; public string cearlypayinboid { get { return _cearlypayinboid; } set { SetValue(ref _cearlypayinboid, value, nameof(cearlypayinboid)); } }
        /// <summary>
        /// The lowercase name is passed as such to SetValue through nameof.
        /// </summary>
        private string _cexchangecode; public string cexchangecode { get { return _cexchangecode; } set { SetValue(ref _cexchangecode, value, nameof(cexchangecode)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CEXCHANGENAME; public string CEXCHANGENAME { get { return _CEXCHANGENAME; } set { SetValue(ref _CEXCHANGENAME, value, nameof(CEXCHANGENAME)); } }
    }
}
