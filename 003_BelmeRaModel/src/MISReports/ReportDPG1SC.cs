/*
 * One row of a report as ReportDPG1BLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for the DPG1 report. It derives from ModelBase&lt;ReportDPG1SC&gt; and sets every
    /// field through the inherited SetValue.
    /// </summary>
    public class ReportDPG1SC : ModelBase<ReportDPG1SC>
    {
        /// <summary>
        /// DTRANSACTIONDATE is non-nullable, so an unset date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// NSUBNUMBER and NSEQUENCENO are int and default to 0 when not set.
        /// </summary>
        private int _NSUBNUMBER; public int NSUBNUMBER { get { return _NSUBNUMBER; } set { SetValue(ref _NSUBNUMBER, value, nameof(NSUBNUMBER)); } }
        /// <summary>
        /// CSERIALNO is a string, so serial numbers sort and compare as text. For example, "10"
        /// comes before "9".
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The counter DP and BO ids are strings, stored beside the client's own CCLIENTBOID with
        /// no link between them in this class.
        /// </summary>
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private int _NSEQUENCENO; public int NSEQUENCENO { get { return _NSEQUENCENO; } set { SetValue(ref _NSEQUENCENO, value, nameof(NSEQUENCENO)); } }
        private string _CINSTRUCTIONREFERENCENO; public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, nameof(CINSTRUCTIONREFERENCENO)); } }
        /// <summary>
        /// NVALUE is an int, so only whole numbers fit. A fractional source value has to be
        /// converted before it can be assigned here.
        /// </summary>
        private int _NVALUE; public int NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
