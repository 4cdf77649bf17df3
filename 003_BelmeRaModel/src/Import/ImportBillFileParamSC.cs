/*
 * What a bill file import runs with: DP, file code, firm and date range. Every value goes through
 * SetValue.
 */
using System;

namespace BelmeRa.Model.Import
{
    public class ImportBillFileParamSC : ModelBase<ImportBillFileParamSC>
    {
        private long _nDpid; public long nDpid { get { return _nDpid; } set { SetValue(ref _nDpid, value, nameof(nDpid)); } }
        private string _cFileCode; public string cFileCode { get { return _cFileCode; } set { SetValue(ref _cFileCode, value, nameof(cFileCode)); } }
        private long _nFirmNumber; public long nFirmNumber { get { return _nFirmNumber; } set { SetValue(ref _nFirmNumber, value, nameof(nFirmNumber)); } }
        private DateTime _dFromDate; public DateTime dFromDate { get { return _dFromDate; } set { SetValue(ref _dFromDate, value, nameof(dFromDate)); } }
        private DateTime _dToDate; public DateTime dToDate { get { return _dToDate; } set { SetValue(ref _dToDate, value, nameof(dToDate)); } }
    }
}
