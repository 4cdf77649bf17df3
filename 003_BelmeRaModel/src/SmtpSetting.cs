/*
 * The mail server settings of the application: host, sender address, login, port, SSL, the address
 * mail goes to and the domain. Every value goes through SetValue.
 */
namespace BelmeRa.Model
{
    /// <summary>
    /// Holds one set of mail server values, and nothing in the class checks them, so an unset port
    /// or a null host name reaches whatever reads it unchanged.
    /// </summary>
    public class SmtpSetting : ModelBase<SmtpSetting>
    {
        private string _CHOSTNAME; public string CHOSTNAME { get { return _CHOSTNAME; } set { SetValue(ref _CHOSTNAME, value, nameof(CHOSTNAME)); } }
        private string _CHOSTEMAILID; public string CHOSTEMAILID { get { return _CHOSTEMAILID; } set { SetValue(ref _CHOSTEMAILID, value, nameof(CHOSTEMAILID)); } }
        private string _CHOSTUSERNAME; public string CHOSTUSERNAME { get { return _CHOSTUSERNAME; } set { SetValue(ref _CHOSTUSERNAME, value, nameof(CHOSTUSERNAME)); } }
        private string _CHOSTPASSWORD; public string CHOSTPASSWORD { get { return _CHOSTPASSWORD; } set { SetValue(ref _CHOSTPASSWORD, value, nameof(CHOSTPASSWORD)); } }
        /// <summary>
        /// An int that reads 0 until set; nothing here checks that it falls within 1 to 65535.
        /// </summary>
        private int _NPORTNO; public int NPORTNO { get { return _NPORTNO; } set { SetValue(ref _NPORTNO, value, nameof(NPORTNO)); } }
        /// <summary>
        /// A bool, so SSL is off (false) unless set.
        /// </summary>
        private bool _ENABLESSL; public bool ENABLESSL { get { return _ENABLESSL; } set { SetValue(ref _ENABLESSL, value, nameof(ENABLESSL)); } }
        /// <summary>
        /// The recipient address and the domain are plain strings with no format check in this
        /// class.
        /// </summary>
        private string _CTOEMAILADDRESS; public string CTOEMAILADDRESS { get { return _CTOEMAILADDRESS; } set { SetValue(ref _CTOEMAILADDRESS, value, nameof(CTOEMAILADDRESS)); } }
        private string _CDOMAINNAME; public string CDOMAINNAME { get { return _CDOMAINNAME; } set { SetValue(ref _CDOMAINNAME, value, nameof(CDOMAINNAME)); } }
    }
}
