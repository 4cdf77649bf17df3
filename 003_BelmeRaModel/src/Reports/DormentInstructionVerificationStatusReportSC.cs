/*
 * One instruction on a dormant account with its verification status, for the dormant instruction verification status report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// DormentInstructionVerificationStatusReportSC holds one instruction row, and every property
    /// writes through the inherited SetValue with its nameof name. It stores who acted at each
    /// stage and each stage's result side by side. No member moves a row from one stage to the next
    /// or checks that the stages were done in order.
    /// </summary>
    public class DormentInstructionVerificationStatusReportSC : ModelBase<DormentInstructionVerificationStatusReportSC>
    {
        /// <summary>
        /// CMAKER, CCHECKER, CRECHECKER and CDORMANTCHECKER are plain strings, and nothing here
        /// compares them with one another.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDORMANTCHECKER; public string CDORMANTCHECKER { get { return _CDORMANTCHECKER; } set { SetValue(ref _CDORMANTCHECKER, value, nameof(CDORMANTCHECKER)); } }
        /// <summary>
        /// CDORMANTVERIFY and CREVERIFY are strings, not bools, so their possible values are
        /// whatever the caller writes.
        /// </summary>
        private string _CDORMANTVERIFY; public string CDORMANTVERIFY { get { return _CDORMANTVERIFY; } set { SetValue(ref _CDORMANTVERIFY, value, nameof(CDORMANTVERIFY)); } }
        private string _CINSTRUCTIONREFERENCENO; public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, nameof(CINSTRUCTIONREFERENCENO)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CPOA; public string CPOA { get { return _CPOA; } set { SetValue(ref _CPOA, value, nameof(CPOA)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CREVERIFY; public string CREVERIFY { get { return _CREVERIFY; } set { SetValue(ref _CREVERIFY, value, nameof(CREVERIFY)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        /// <summary>
        /// CSTATUS and CSTATUSFLAG are set independently, and nothing here derives the flag from
        /// the status.
        /// </summary>
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// The issue and execution dates are non-nullable, so an unset one reads DateTime.MinValue.
        /// No order between the two dates is enforced.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// NQUANTITY is a double and is stored as given. NSERIALNO is a long held separately from
        /// the text CINSTRUCTIONREFERENCENO, and the class does not relate the two.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
    }
}
