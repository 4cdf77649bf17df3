/*
 * One row of the instruction rejection help list and the option and type that select it.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// One class serves both as the filter, through ICOPTION and NFIRMNUMBER, and as each result
    /// row. Members that are unused in a given role keep their defaults: null strings, 0 and
    /// DateTime.MinValue.
    /// </summary>
    public class InstructionRejectHelpSC : ModelBase<InstructionRejectHelpSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CDRFNUMBER; public string CDRFNUMBER { get { return _CDRFNUMBER; } set { SetValue(ref _CDRFNUMBER, value, nameof(CDRFNUMBER)); } }
        private string _CINSTTYPE; public string CINSTTYPE { get { return _CINSTTYPE; } set { SetValue(ref _CINSTTYPE, value, nameof(CINSTTYPE)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        /// <summary>
        /// The reject date is a non-nullable DateTime, so a row without a date reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        /// <summary>
        /// ICOPTION is free text with no checks here, so any value the caller assigns is kept.
        /// </summary>
        private string _ICOPTION; public string ICOPTION { get { return _ICOPTION; } set { SetValue(ref _ICOPTION, value, nameof(ICOPTION)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
    }
}
