/*
 * One row of a report as ReportImportBatchBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for one import batch: a long id, the import date, a file type, the batch number, an
    /// instruction count and three text descriptors.
    /// </summary>
    public class ReportImportBatchSC : ModelBase<ReportImportBatchSC>
    {
        /// <summary>
        /// NDPID is a long, while NIMPBATCHNO and NNOOFINSTRUCTIONS are ints. All three read 0 when
        /// never set, which looks the same as a real zero.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private DateTime _DIMPORTDATE; public DateTime DIMPORTDATE { get { return _DIMPORTDATE; } set { SetValue(ref _DIMPORTDATE, value, nameof(DIMPORTDATE)); } }
        /// <summary>
        /// CFILETYPE is text, whereas ReportImportBatchParamSC filters on the int nFiletype.
        /// </summary>
        private string _CFILETYPE; public string CFILETYPE { get { return _CFILETYPE; } set { SetValue(ref _CFILETYPE, value, nameof(CFILETYPE)); } }
        private int _NIMPBATCHNO; public int NIMPBATCHNO { get { return _NIMPBATCHNO; } set { SetValue(ref _NIMPBATCHNO, value, nameof(NIMPBATCHNO)); } }
        private int _NNOOFINSTRUCTIONS; public int NNOOFINSTRUCTIONS { get { return _NNOOFINSTRUCTIONS; } set { SetValue(ref _NNOOFINSTRUCTIONS, value, nameof(NNOOFINSTRUCTIONS)); } }
        private string _CBATCHTYPE; public string CBATCHTYPE { get { return _CBATCHTYPE; } set { SetValue(ref _CBATCHTYPE, value, nameof(CBATCHTYPE)); } }
        private string _CBATCHSTATUS; public string CBATCHSTATUS { get { return _CBATCHSTATUS; } set { SetValue(ref _CBATCHSTATUS, value, nameof(CBATCHSTATUS)); } }
        private string _CIMPORTFORMAT; public string CIMPORTFORMAT { get { return _CIMPORTFORMAT; } set { SetValue(ref _CIMPORTFORMAT, value, nameof(CIMPORTFORMAT)); } }
    }
}
