/*
 * One line of the demat slip reconciliation summary: slips issued and executed per branch, file
 * and entry method, with reconciliation details.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports.ClientDet
{
    /// <summary>
    /// This class is built on the same backing-field and SetValue pattern as the detail row. It
    /// shares CBRANCHCODE, NDPID and DDATEOFISSUE with that row by name.
    /// </summary>
    public class DematSlipReconciliationSummarySC : ModelBase<DematSlipReconciliationSummarySC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CENTRYDESC; public string CENTRYDESC { get { return _CENTRYDESC; } set { SetValue(ref _CENTRYDESC, value, nameof(CENTRYDESC)); } }
        private string _CFILEDESC; public string CFILEDESC { get { return _CFILEDESC; } set { SetValue(ref _CFILEDESC, value, nameof(CFILEDESC)); } }
        private string _CRECONCILEDBY; public string CRECONCILEDBY { get { return _CRECONCILEDBY; } set { SetValue(ref _CRECONCILEDBY, value, nameof(CRECONCILEDBY)); } }
        /// <summary>
        /// DDATEOFISSUE and DEXECUTIONDATE are not nullable and read DateTime.MinValue when unset.
        /// DRECONCILEDON below is nullable, so an empty reconciliation date is null there.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private DateTime? _DRECONCILEDON; public DateTime? DRECONCILEDON { get { return _DRECONCILEDON; } set { SetValue(ref _DRECONCILEDON, value, nameof(DRECONCILEDON)); } }
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        /// <summary>
        /// NMAINCONT is an int and always holds a number, while NSUBCONT is int? and may be null.
        /// Code adding the two must treat null as 0, so that 5 and null give 5 rather than null.
        /// </summary>
        private int _NMAINCONT; public int NMAINCONT { get { return _NMAINCONT; } set { SetValue(ref _NMAINCONT, value, nameof(NMAINCONT)); } }
        /// <summary>
        /// NPENDQTY is an int and is 0 when left unset.
        /// </summary>
        private int _NPENDQTY; public int NPENDQTY { get { return _NPENDQTY; } set { SetValue(ref _NPENDQTY, value, nameof(NPENDQTY)); } }
        private int? _NSUBCONT; public int? NSUBCONT { get { return _NSUBCONT; } set { SetValue(ref _NSUBCONT, value, nameof(NSUBCONT)); } }
    }
}
