/*
 * The Import Batch report filter: its own options on top of the common report filter.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.MISReports
{
    public class ReportImportBatchParamSC : ReportBaseSC
    {
        private int _nFiletype; public int nFiletype { get { return _nFiletype; } set { SetValue(ref _nFiletype, value, nameof(nFiletype)); } }
        private DateTime _DBatchDate; public DateTime DBatchDate { get { return _DBatchDate; } set { SetValue(ref _DBatchDate, value, nameof(DBatchDate)); } }
    }
}
