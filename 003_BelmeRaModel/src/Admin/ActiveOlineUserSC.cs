/*
 * A session open on the database: user, operating-system user, terminal, module, logon time and
 * status.
 */
namespace BelmeRa.Model.Admin
{
    /// <summary>
    /// All six values, the logon time included, are strings, so the class neither parses the time
    /// nor restricts the status to any set of values.
    /// </summary>
    public class ActiveOlineUserSC : ModelBase<ActiveOlineUserSC>
    {
        private string _USERNAME; public string USERNAME { get { return _USERNAME; } set { SetValue(ref _USERNAME, value, nameof(USERNAME)); } }
        private string _OSUSER; public string OSUSER { get { return _OSUSER; } set { SetValue(ref _OSUSER, value, nameof(OSUSER)); } }
        private string _TERMINAL; public string TERMINAL { get { return _TERMINAL; } set { SetValue(ref _TERMINAL, value, nameof(TERMINAL)); } }
        private string _MODULE; public string MODULE { get { return _MODULE; } set { SetValue(ref _MODULE, value, nameof(MODULE)); } }
        /// <summary>
        /// Held as text rather than DateTime, so sorting rows by this value sorts by characters,
        /// not by time order.
        /// </summary>
        private string _LOGON_TIME; public string LOGON_TIME { get { return _LOGON_TIME; } set { SetValue(ref _LOGON_TIME, value, nameof(LOGON_TIME)); } }
        private string _STATUS; public string STATUS { get { return _STATUS; } set { SetValue(ref _STATUS, value, nameof(STATUS)); } }
    }
}
