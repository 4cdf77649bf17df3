/*
 * One earlier import or export: date and time, file date, description and name, user, number of
 * records and status.
 */
using System;

namespace BelmeRa.Model.Export
{
    /// <summary>
    /// CommonFileRecentExportSC keeps the log date as a string, but CIMPEXPDATE here is a DateTime
    /// while CIMPEXPTIME stays a string. The same property name has two types, so copying between
    /// the classes needs a parse or format step.
    /// </summary>
    public class TempExportDetailsSC : ModelBase<TempExportDetailsSC>
    {
        private DateTime _CIMPEXPDATE; public DateTime CIMPEXPDATE { get { return _CIMPEXPDATE; } set { SetValue(ref _CIMPEXPDATE, value, nameof(CIMPEXPDATE)); } }
        private string _CIMPEXPTIME; public string CIMPEXPTIME { get { return _CIMPEXPTIME; } set { SetValue(ref _CIMPEXPTIME, value, nameof(CIMPEXPTIME)); } }
        /// <summary>
        /// Plain DateTime, so an unset file date or log date reads 0001-01-01 rather than null.
        /// </summary>
        private DateTime _DFILEDATE; public DateTime DFILEDATE { get { return _DFILEDATE; } set { SetValue(ref _DFILEDATE, value, nameof(DFILEDATE)); } }
        private string _CFILEDESCRIPTION; public string CFILEDESCRIPTION { get { return _CFILEDESCRIPTION; } set { SetValue(ref _CFILEDESCRIPTION, value, nameof(CFILEDESCRIPTION)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CUSERNAME; public string CUSERNAME { get { return _CUSERNAME; } set { SetValue(ref _CUSERNAME, value, nameof(CUSERNAME)); } }
        /// <summary>
        /// An int, 0 until set.
        /// </summary>
        private int _NNOOFRECORDS; public int NNOOFRECORDS { get { return _NNOOFRECORDS; } set { SetValue(ref _NNOOFRECORDS, value, nameof(NNOOFRECORDS)); } }
        private string _CIMPEXPSTATUS; public string CIMPEXPSTATUS { get { return _CIMPEXPSTATUS; } set { SetValue(ref _CIMPEXPSTATUS, value, nameof(CIMPEXPSTATUS)); } }
    }
}
