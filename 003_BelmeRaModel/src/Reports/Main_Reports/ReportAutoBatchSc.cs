/*
 * Filters of the auto batch report (the report base filters), and one exported batch of it: export
 * date, instruction type, batch number, records, export file and status, response file and status,
 * upload date and user.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Inherits ReportBaseSC, so one object carries both the report filters and the fields of one
    /// export batch; each setter goes through SetValue with its own property name.
    /// </summary>
    public class ReportAutoBatchSc : ReportBaseSC
    {
        /// <summary>
        /// DEXPORTDATE and DUPLOADDATE are non-nullable DateTime, so an unset one reads as
        /// DateTime.MinValue rather than null and cannot be found with a null check.
        /// </summary>
        private DateTime _DEXPORTDATE; public DateTime DEXPORTDATE { get { return _DEXPORTDATE; } set { SetValue(ref _DEXPORTDATE, value, nameof(DEXPORTDATE)); } }
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// NBATCHNO and NEXPRECORDS start at 0, so a zero batch number or record count looks the
        /// same as one that was never filled.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private int _NEXPRECORDS; public int NEXPRECORDS { get { return _NEXPRECORDS; } set { SetValue(ref _NEXPRECORDS, value, nameof(NEXPRECORDS)); } }
        private string _CEXPORTFILE; public string CEXPORTFILE { get { return _CEXPORTFILE; } set { SetValue(ref _CEXPORTFILE, value, nameof(CEXPORTFILE)); } }
        /// <summary>
        /// Export and response each have their own file and status text, set independently;
        /// CEXPORTDESC adds a description beside the export status and has no response counterpart
        /// here.
        /// </summary>
        private string _CEXPORTSTATUS; public string CEXPORTSTATUS { get { return _CEXPORTSTATUS; } set { SetValue(ref _CEXPORTSTATUS, value, nameof(CEXPORTSTATUS)); } }
        private string _CEXPORTDESC; public string CEXPORTDESC { get { return _CEXPORTDESC; } set { SetValue(ref _CEXPORTDESC, value, nameof(CEXPORTDESC)); } }
        private string _CRESPFILE; public string CRESPFILE { get { return _CRESPFILE; } set { SetValue(ref _CRESPFILE, value, nameof(CRESPFILE)); } }
        private string _CRESPSTATUS; public string CRESPSTATUS { get { return _CRESPSTATUS; } set { SetValue(ref _CRESPSTATUS, value, nameof(CRESPSTATUS)); } }
        private DateTime _DUPLOADDATE; public DateTime DUPLOADDATE { get { return _DUPLOADDATE; } set { SetValue(ref _DUPLOADDATE, value, nameof(DUPLOADDATE)); } }
        private string _CUSER; public string CUSER { get { return _CUSER; } set { SetValue(ref _CUSER, value, nameof(CUSER)); } }
    }
}
