/*
 * One client's PAN compared with the back office (LD) PAN. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// These names drop the leading C used by other client models (CLIENTBOID, not CCLIENTBOID),
    /// and nameof passes them to SetValue exactly as spelled.
    /// </summary>
    public class PANCrossVerificationSC : ModelBase<PANCrossVerificationSC>
    {
        private string _CLIENTBOID; public string CLIENTBOID { get { return _CLIENTBOID; } set { SetValue(ref _CLIENTBOID, value, nameof(CLIENTBOID)); } }
        private string _CLIENTNAME; public string CLIENTNAME { get { return _CLIENTNAME; } set { SetValue(ref _CLIENTNAME, value, nameof(CLIENTNAME)); } }
        /// <summary>
        /// The depository-side PAN. LDPANNUMBER holds the back-office one; both are strings, and
        /// this class does not compare them.
        /// </summary>
        private string _PANNUMBER; public string PANNUMBER { get { return _PANNUMBER; } set { SetValue(ref _PANNUMBER, value, nameof(PANNUMBER)); } }
        private string _LDCLIENTCODE; public string LDCLIENTCODE { get { return _LDCLIENTCODE; } set { SetValue(ref _LDCLIENTCODE, value, nameof(LDCLIENTCODE)); } }
        private string _LDPANNUMBER; public string LDPANNUMBER { get { return _LDPANNUMBER; } set { SetValue(ref _LDPANNUMBER, value, nameof(LDPANNUMBER)); } }
    }
}
