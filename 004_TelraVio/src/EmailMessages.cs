/*
 * Holds mail-server, portal-database and HTTP endpoint settings as public mutable members with no
 * behaviour of its own, so any code holding an instance can read or overwrite every value.
 */
namespace TelraVio
{
    sealed class EmailMessages
    {
        /// <summary>
        /// These auto-properties have no initializers, so the strings start as null, the ints as 0
        /// and SSLENABLED as false until something assigns them.
        /// </summary>
        public string SMTPIPADDRESS { get; set; }
        public string SMTPFROMADDRESS { get; set; }
        public int SMTPPORTNUMBER { get; set; }
        public int SMTPSENDTIMEOUT { get; set; }
        public string SMTPUSERNAME { get; set; }
        public string SMTPPASSWORD { get; set; }
        /// <summary>
        /// USETLS is an int while SSLENABLED is a bool, and nothing here links the two.
        /// </summary>
        public int USETLS { get; set; }
        public bool SSLENABLED { get; set; }
        public string MAILCONTENTDIRECTORY { get; set; }
        public string MAILREPORTSDIRECTORY { get; set; }
        public string LOGDIR { get; set; }
        public string CR_LINKING_FLAT_DATE { get; set; }

        /// <summary>
        /// The portal connection fields carry explicit defaults: database type 2, port 0,
        /// connection name "PORTAL", and empty strings for the rest.
        /// </summary>
        public int LSL_SETTINGS_PORTAL_DATABASE_TYPE = 2;
        public string LSL_SETTINGS_PORTAL_USER = "";
        public string LSL_SETTINGS_PORTAL_PASSWORD = "";
        public string LSL_SETTINGS_PORTAL_CONNECTION_STRING = "";
        public string LSL_SETTINGS_PORTAL_SERVER_OR_SERIVE = "";
        public int LSL_SETTINGS_PORTAL_PORT = 0;
        public string LSL_SETTINGS_PORTAL_DATABASE = "";
        public string LSL_SETTINGS_PORTAL_CASTTOFORWORD_AGENT_JAR_PATH = "";
        public string LSL_SETTINGS_PORTAL_CYBERCASH_JAR_PATH = "";
        public string LSL_SETTINGS_PORTAL_CONNECTION_NAME = "PORTAL";

        /// <summary>
        /// This IE-prefixed group mirrors the SMTP properties, but port, timeout and TLS are
        /// strings that default to empty, so readers must parse them; IESSLENABLED defaults to
        /// true, unlike SSLENABLED.
        /// </summary>
        public string DPID = "";
        public string IESMTPIPADDRESS = "";
        public string IESMTPPORTNUMBER = "";
        public string IESMTPSENDTIMEOUT = "";
        public string IESMTPUSERNAME = "";
        public string IESMTPPASSWORD = "";
        public string IEUSETLS = "";
        public bool IESSLENABLED = true;
        public string IESMTPFROMADDRESS = "";

        /// <summary>
        /// The remaining fields form five groups (LOGIN, BOUNCE, ORDERLPC, ORDERIVRS,
        /// FORGETPASSWORD), each with an IP address, URL, port, method and content type, plus four
        /// CREDENTIAL_ strings; none has an initializer, so all stay null until assigned.
        /// </summary>
        public string LOGINIPADDRESS;
        public string LOGINURLADDRESS;
        public string LOGINURLPORT;
        public string LOGINURLMETHOD;
        public string LOGINCONTENTTYPE;
        public string CREDENTIAL_USER_ACCOUNT_UNLOCK;
        public string CREDENTIAL_USER_ACCOUNT_DISABLED;
        public string CREDENTIAL_USER_ACCOUNT_UNDISABLED;
        public string CREDENTIAL_USER_PASSSWORD_RESET;
        public string BOUNCEIPADDRESS;
        public string BOUNCEURLADDRESS;
        public string BOUNCEURLPORT;
        public string BOUNCEURLMETHOD;
        public string BOUNCECONTENTTYPE;
        public string ORDERLPCIPADDRESS;
        public string ORDERLPCURLADDRESS;
        public string ORDERLPCURLPORT;
        public string ORDERLPCURLMETHOD;
        public string ORDERLPCCONTENTTYPE;
        public string ORDERIVRSIPADDRESS;
        public string ORDERIVRSURLADDRESS;
        public string ORDERIVRSURLPORT;
        public string ORDERIVRSURLMETHOD;
        public string ORDERIVRSCONTENTTYPE;
        public string FORGETPASSWORDIPADDRESS;
        public string FORGETPASSWORDURLADDRESS;
        public string FORGETPASSWORDURLPORT;
        public string FORGETPASSWORDURLMETHOD;
        public string FORGETPASSWORDCONTENTTYPE;
    }
}
