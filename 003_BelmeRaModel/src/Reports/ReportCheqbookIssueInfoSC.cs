/*
 * One instruction slip book on the slip book issue report: book, slips, client and issue details.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// The slip range is held both as strings (CSTARTCHQ, CENDCHQ) and as doubles (NStartChq,
    /// NEndChq). Each setter writes only its own field, so the two forms match only if both are
    /// set.
    /// </summary>
    public class ReportCheqbookIssueInfoSC : ModelBase<ReportCheqbookIssueInfoSC>
    {
        private string _CBranch; public string CBranch { get { return _CBranch; } set { SetValue(ref _CBranch, value, nameof(CBranch)); } }
        private string _cchecker; public string cchecker { get { return _cchecker; } set { SetValue(ref _cchecker, value, nameof(cchecker)); } }
        private string _CClientBOID; public string CClientBOID { get { return _CClientBOID; } set { SetValue(ref _CClientBOID, value, nameof(CClientBOID)); } }
        private string _CClientName; public string CClientName { get { return _CClientName; } set { SetValue(ref _CClientName, value, nameof(CClientName)); } }
        private string _CENDCHQ; public string CENDCHQ { get { return _CENDCHQ; } set { SetValue(ref _CENDCHQ, value, nameof(CENDCHQ)); } }
        /// <summary>
        /// The issue date is a string, not a DateTime, so sorting rows on it compares text: a value
        /// beginning "10" sorts before one beginning "9".
        /// </summary>
        private string _CIssueDate; public string CIssueDate { get { return _CIssueDate; } set { SetValue(ref _CIssueDate, value, nameof(CIssueDate)); } }
        private string _cmaker; public string cmaker { get { return _cmaker; } set { SetValue(ref _cmaker, value, nameof(cmaker)); } }
        private string _cshholdername; public string cshholdername { get { return _cshholdername; } set { SetValue(ref _cshholdername, value, nameof(cshholdername)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTCHQ; public string CSTARTCHQ { get { return _CSTARTCHQ; } set { SetValue(ref _CSTARTCHQ, value, nameof(CSTARTCHQ)); } }
        private string _cthholdername; public string cthholdername { get { return _cthholdername; } set { SetValue(ref _cthholdername, value, nameof(cthholdername)); } }
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// NBalance and the other N-prefixed tallies below are doubles, apart from NBookNo and
        /// NTRANSACTIONID, which are longs, and NTotbk, which is an int. A double holds every whole
        /// number up to 9,007,199,254,740,992 exactly, so whole values read back unchanged.
        /// </summary>
        private double _NBalance; public double NBalance { get { return _NBalance; } set { SetValue(ref _NBalance, value, nameof(NBalance)); } }
        /// <summary>
        /// A long, while ReportChqInwardDetSC holds book numbers as int. Copying from here to there
        /// needs an explicit cast, and values above 2,147,483,647 do not fit.
        /// </summary>
        private long _NBookNo; public long NBookNo { get { return _NBookNo; } set { SetValue(ref _NBookNo, value, nameof(NBookNo)); } }
        /// <summary>
        /// NDistroy is spelled as declared; nameof hands SetValue that exact spelling.
        /// </summary>
        private double _NDistroy; public double NDistroy { get { return _NDistroy; } set { SetValue(ref _NDistroy, value, nameof(NDistroy)); } }
        private double _NEarly; public double NEarly { get { return _NEarly; } set { SetValue(ref _NEarly, value, nameof(NEarly)); } }
        private double _NEndChq; public double NEndChq { get { return _NEndChq; } set { SetValue(ref _NEndChq, value, nameof(NEndChq)); } }
        private double _NInterDp; public double NInterDp { get { return _NInterDp; } set { SetValue(ref _NInterDp, value, nameof(NInterDp)); } }
        private double _NLeaflets; public double NLeaflets { get { return _NLeaflets; } set { SetValue(ref _NLeaflets, value, nameof(NLeaflets)); } }
        private double _NOffMkt; public double NOffMkt { get { return _NOffMkt; } set { SetValue(ref _NOffMkt, value, nameof(NOffMkt)); } }
        private double _NOnMkt; public double NOnMkt { get { return _NOnMkt; } set { SetValue(ref _NOnMkt, value, nameof(NOnMkt)); } }
        private double _NStartChq; public double NStartChq { get { return _NStartChq; } set { SetValue(ref _NStartChq, value, nameof(NStartChq)); } }
        private double _NStop; public double NStop { get { return _NStop; } set { SetValue(ref _NStop, value, nameof(NStop)); } }
        /// <summary>
        /// The only int among the tallies. Assigning it to one of the double tallies widens
        /// implicitly, while the reverse needs a cast that drops any fraction; for example, 12.7
        /// becomes 12.
        /// </summary>
        private int _NTotbk; public int NTotbk { get { return _NTotbk; } set { SetValue(ref _NTotbk, value, nameof(NTotbk)); } }
        private long _NTRANSACTIONID; public long NTRANSACTIONID { get { return _NTRANSACTIONID; } set { SetValue(ref _NTRANSACTIONID, value, nameof(NTRANSACTIONID)); } }
        private double _NUsed; public double NUsed { get { return _NUsed; } set { SetValue(ref _NUsed, value, nameof(NUsed)); } }
    }
}
