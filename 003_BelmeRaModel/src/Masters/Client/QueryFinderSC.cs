/*
 * One account found by the query finder, and the options, dates and filters it was
 * searched with.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Two kinds of property share this one type: the IC-prefixed properties are the option, the
    /// negation and the from and to dates, and the rest describe an account row. All of them use
    /// the same SetValue pattern from ModelBase&lt;QueryFinderSC&gt;. A single instance can
    /// therefore carry both search settings and row columns. Properties a caller does not fill stay
    /// at their defaults, which is null for strings and 0 for ints.
    /// </summary>
    public class QueryFinderSC : ModelBase<QueryFinderSC>
    {
        /// <summary>
        /// This is a string, not a bool, so any text, including null, is accepted.
        /// </summary>
        private string _CALLEDFROMBRANCH; public string CALLEDFROMBRANCH { get { return _CALLEDFROMBRANCH; } set { SetValue(ref _CALLEDFROMBRANCH, value, nameof(CALLEDFROMBRANCH)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// The BO id and client name are plain strings that start null.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The customer category and the two status strings are independent of the int sub-status
        /// code further down, and nothing keeps them consistent.
        /// </summary>
        private string _CCUSTCAT; public string CCUSTCAT { get { return _CCUSTCAT; } set { SetValue(ref _CCUSTCAT, value, nameof(CCUSTCAT)); } }
        private string _CCUSTPROSTATUS; public string CCUSTPROSTATUS { get { return _CCUSTPROSTATUS; } set { SetValue(ref _CCUSTPROSTATUS, value, nameof(CCUSTPROSTATUS)); } }
        private string _CCUSTSTATUS; public string CCUSTSTATUS { get { return _CCUSTSTATUS; } set { SetValue(ref _CCUSTSTATUS, value, nameof(CCUSTSTATUS)); } }
        private string _CDPSTATUSDESC; public string CDPSTATUSDESC { get { return _CDPSTATUSDESC; } set { SetValue(ref _CDPSTATUSDESC, value, nameof(CDPSTATUSDESC)); } }
        /// <summary>
        /// The family code, family name and the lower-case family flag further down are separate
        /// strings, so they can be set in any combination.
        /// </summary>
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        /// <summary>
        /// The financial year is held as a string, so its format is whatever the caller supplies.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// The query value is a free string with no type of its own, so its meaning depends on how
        /// it is read elsewhere.
        /// </summary>
        private string _CQUERYVALUE; public string CQUERYVALUE { get { return _CQUERYVALUE; } set { SetValue(ref _CQUERYVALUE, value, nameof(CQUERYVALUE)); } }
        /// <summary>
        /// The closing date is nullable, so it can be left null. The opening date below is not
        /// nullable and reads DateTime.MinValue when unset.
        /// </summary>
        private DateTime? _DACCCLOSINGDATE; public DateTime? DACCCLOSINGDATE { get { return _DACCCLOSINGDATE; } set { SetValue(ref _DACCCLOSINGDATE, value, nameof(DACCCLOSINGDATE)); } }
        private DateTime _DACCOPENINGDATE; public DateTime DACCOPENINGDATE { get { return _DACCOPENINGDATE; } set { SetValue(ref _DACCOPENINGDATE, value, nameof(DACCOPENINGDATE)); } }
        /// <summary>
        /// The from and to dates are non-nullable, so an unset bound reads DateTime.MinValue, and
        /// nothing here checks that from is not after to. For example, setting only ICFROMDATE
        /// leaves ICTODATE at DateTime.MinValue, which is earlier than any from date that is set.
        /// </summary>
        private DateTime _ICFROMDATE; public DateTime ICFROMDATE { get { return _ICFROMDATE; } set { SetValue(ref _ICFROMDATE, value, nameof(ICFROMDATE)); } }
        /// <summary>
        /// The negation and the option are strings, so this type does not restrict their allowed
        /// values.
        /// </summary>
        private string _ICNEGATION; public string ICNEGATION { get { return _ICNEGATION; } set { SetValue(ref _ICNEGATION, value, nameof(ICNEGATION)); } }
        private string _ICOPTION; public string ICOPTION { get { return _ICOPTION; } set { SetValue(ref _ICOPTION, value, nameof(ICOPTION)); } }
        private DateTime _ICTODATE; public DateTime ICTODATE { get { return _ICTODATE; } set { SetValue(ref _ICTODATE, value, nameof(ICTODATE)); } }
        /// <summary>
        /// The sub-status code and the firm number are ints that read 0 when not set, so 0 cannot
        /// be told apart from unset by value alone.
        /// </summary>
        private int _NCUSSUBSTATUSCODE; public int NCUSSUBSTATUSCODE { get { return _NCUSSUBSTATUSCODE; } set { SetValue(ref _NCUSSUBSTATUSCODE, value, nameof(NCUSSUBSTATUSCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// UDSClients and the lower-case properties after it keep their own casing, and nameof
        /// passes each name exactly as spelled.
        /// </summary>
        private string _UDSClients; public string UDSClients { get { return _UDSClients; } set { SetValue(ref _UDSClients, value, nameof(UDSClients)); } }
        private string _cemailof; public string cemailof { get { return _cemailof; } set { SetValue(ref _cemailof, value, nameof(cemailof)); } }
        private string _cfamilyflag; public string cfamilyflag { get { return _cfamilyflag; } set { SetValue(ref _cfamilyflag, value, nameof(cfamilyflag)); } }
        private string _cmobileof; public string cmobileof { get { return _cmobileof; } set { SetValue(ref _cmobileof, value, nameof(cmobileof)); } }
    }
}
