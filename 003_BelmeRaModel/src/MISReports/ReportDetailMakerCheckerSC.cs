/*
 * One row of a report as ReportMakerCheckerBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Detail row for the maker-checker report. It derives from
    /// ModelBase&lt;ReportDetailMakerCheckerSC&gt; and sets every field through the inherited
    /// SetValue.
    /// </summary>
    public class ReportDetailMakerCheckerSC : ModelBase<ReportDetailMakerCheckerSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// DDATEOFISSUE is non-nullable, so an unset issue date reads DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// NQUANTITY is double?, so a missing quantity stays null instead of reading 0.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NCLOSINGRATE and NAMT are int?, so they hold only whole numbers or null. A value such as
        /// 12.5 has to be converted before it can be assigned.
        /// </summary>
        private int? _NCLOSINGRATE; public int? NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        /// <summary>
        /// CRECHECKER and CREVERIFY are strings held beside CMAKER and CCHECKER, with no link
        /// between them in this class.
        /// </summary>
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CREVERIFY; public string CREVERIFY { get { return _CREVERIFY; } set { SetValue(ref _CREVERIFY, value, nameof(CREVERIFY)); } }
        /// <summary>
        /// CSERIALNO is a string, so it compares as text. For example, "10" sorts before "9".
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private int? _NAMT; public int? NAMT { get { return _NAMT; } set { SetValue(ref _NAMT, value, nameof(NAMT)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
    }
}
