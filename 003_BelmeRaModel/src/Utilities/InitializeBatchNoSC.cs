/*
 * The batch number re-initialisation filter: option, batch number, issue and execution dates,
 * firm. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// The dates are nullable while the other fields are plain, and each write goes through
    /// SetValue with its nameof name.
    /// </summary>
    public class InitializeBatchNoSC : ModelBase<InitializeBatchNoSC>
    {
        private string _ICOPTION; public string ICOPTION { get { return _ICOPTION; } set { SetValue(ref _ICOPTION, value, nameof(ICOPTION)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// INBATCHNO is held as a string, so leading zeros are kept.
        /// </summary>
        private string _INBATCHNO; public string INBATCHNO { get { return _INBATCHNO; } set { SetValue(ref _INBATCHNO, value, nameof(INBATCHNO)); } }
        /// <summary>
        /// IDDATEOFISSUE and IDEXECUTIONDATE are nullable, so null stands for a date not given.
        /// This differs from the DateTime filters elsewhere here, which fall back to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _IDDATEOFISSUE; public DateTime? IDDATEOFISSUE { get { return _IDDATEOFISSUE; } set { SetValue(ref _IDDATEOFISSUE, value, nameof(IDDATEOFISSUE)); } }
        private DateTime? _IDEXECUTIONDATE; public DateTime? IDEXECUTIONDATE { get { return _IDEXECUTIONDATE; } set { SetValue(ref _IDEXECUTIONDATE, value, nameof(IDEXECUTIONDATE)); } }
    }
}
