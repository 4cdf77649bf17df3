/*
 * The DR status form lookup: firm, option, print transaction number and period.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// StatusFormSC passes itself as the type argument of ModelBase, as every model class here
    /// does. Each setter hands its backing field by ref to SetValue together with the property name
    /// taken from nameof, so a rename keeps that name in step.
    /// </summary>
    public class StatusFormSC : ModelBase<StatusFormSC>
    {
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CPRINTTRANNO; public string CPRINTTRANNO { get { return _CPRINTTRANNO; } set { SetValue(ref _CPRINTTRANNO, value, nameof(CPRINTTRANNO)); } }
        /// <summary>
        /// DFROMDATE and DTODATE are plain DateTime, so a form that never sets them carries
        /// DateTime.MinValue rather than an empty date.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// NFIRMNUMBER is an int that reads 0 until a firm is assigned.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
