/*
 * How the LD system is reached: FTP host, login and password, its connection string and port.
 */
namespace BelmeRa.Model.Helpers
{
    /// <summary>
    /// Holds the FTP login, the connection string and the port as plain properties with no checks;
    /// the port is an int that reads 0 until set, and nothing here keeps it within the TCP range of
    /// 0 to 65535.
    /// </summary>
    public class LdFtpSettingSC : ModelBase<LdFtpSettingSC>
    {
        private string _CHOSTNAME; public string CHOSTNAME { get { return _CHOSTNAME; } set { SetValue(ref _CHOSTNAME, value, nameof(CHOSTNAME)); } }
        private string _CLOGINUSER; public string CLOGINUSER { get { return _CLOGINUSER; } set { SetValue(ref _CLOGINUSER, value, nameof(CLOGINUSER)); } }
        private string _CLOGINPASSWORD; public string CLOGINPASSWORD { get { return _CLOGINPASSWORD; } set { SetValue(ref _CLOGINPASSWORD, value, nameof(CLOGINPASSWORD)); } }
        /// <summary>
        /// Unlike the other names here, cLdConnectstr starts with a lower-case c, and that exact
        /// spelling reaches SetValue through nameof.
        /// </summary>
        private string _cLdConnectstr; public string cLdConnectstr { get { return _cLdConnectstr; } set { SetValue(ref _cLdConnectstr, value, nameof(cLdConnectstr)); } }
        private int _NPORTNUMBER; public int NPORTNUMBER { get { return _NPORTNUMBER; } set { SetValue(ref _NPORTNUMBER, value, nameof(NPORTNUMBER)); } }
    }
}
