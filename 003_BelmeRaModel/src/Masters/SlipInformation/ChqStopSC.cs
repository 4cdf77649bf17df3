/*
 * One stopped or destroyed instruction slip (or slip range) of an account or POA: slip numbers,
 * operator, remarks and dates.
 */
using System;

namespace BelmeRa.Model.Masters.SlipInformation
{
    /// <summary>
    /// Stopped-slip record with sixteen properties, each setter passing the field, the value and
    /// the property name to ModelBase's SetValue.
    /// </summary>
    public class ChqStopSC : ModelBase<ChqStopSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// An int while the range bounds are long, so a slip number above int.MaxValue
        /// (2,147,483,647) fits a bound but not this field.
        /// </summary>
        private int _NCHEQUENO; public int NCHEQUENO { get { return _NCHEQUENO; } set { SetValue(ref _NCHEQUENO, value, nameof(NCHEQUENO)); } }
        /// <summary>
        /// Range bounds appear as longs and again as strings in CSTARTCHEQUENO, CENDCHEQUENO,
        /// CSTARTNO and CENDNO; setting one form does not update the others, and nothing checks
        /// start against end. A caller that sets 1001 to 1010 only as longs still sees the string
        /// forms as null.
        /// </summary>
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private long _NENDCHEQUENO; public long NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        private string _CSTARTCHEQUENO; public string CSTARTCHEQUENO { get { return _CSTARTCHEQUENO; } set { SetValue(ref _CSTARTCHEQUENO, value, nameof(CSTARTCHEQUENO)); } }
        private string _CENDCHEQUENO; public string CENDCHEQUENO { get { return _CENDCHEQUENO; } set { SetValue(ref _CENDCHEQUENO, value, nameof(CENDCHEQUENO)); } }
        private string _CSTARTNO; public string CSTARTNO { get { return _CSTARTNO; } set { SetValue(ref _CSTARTNO, value, nameof(CSTARTNO)); } }
        private string _CENDNO; public string CENDNO { get { return _CENDNO; } set { SetValue(ref _CENDNO, value, nameof(CENDNO)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        /// <summary>
        /// Destruction marker held as a string, so any text including null is accepted.
        /// </summary>
        private string _CSLIPDESTRUCTION; public string CSLIPDESTRUCTION { get { return _CSLIPDESTRUCTION; } set { SetValue(ref _CSLIPDESTRUCTION, value, nameof(CSLIPDESTRUCTION)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// Non-nullable DateTime, as is DDATEOFRECEIPT, so an unset date reads DateTime.MinValue
        /// rather than null and can only be told apart from a real date by testing for that value.
        /// </summary>
        private DateTime _DSTOPPEDDATE; public DateTime DSTOPPEDDATE { get { return _DSTOPPEDDATE; } set { SetValue(ref _DSTOPPEDDATE, value, nameof(DSTOPPEDDATE)); } }
        private DateTime _DDATEOFRECEIPT; public DateTime DDATEOFRECEIPT { get { return _DDATEOFRECEIPT; } set { SetValue(ref _DDATEOFRECEIPT, value, nameof(DDATEOFRECEIPT)); } }
    }
}
