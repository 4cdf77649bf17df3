/*
 * One stopped slip of a POA book on the stop register.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Row type for the POA stop register, inheriting ModelBase with itself as the type argument;
    /// unlike RptChqStopRegSC, it identifies the holder by CMASTERPOAID and CACCOUNTNAME rather
    /// than by a client BOID.
    /// </summary>
    public class RptChqStopPoaRegSC : ModelBase<RptChqStopPoaRegSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// The slip range is held twice, as text in CSTARTCHEQUENO and CENDCHEQNO and as long in
        /// NSTARTCHEQUENO and NENDCHEQUENO; nothing in this class keeps the two forms matching, so
        /// whoever fills one form has to fill the other.
        /// </summary>
        private string _CENDCHEQNO; public string CENDCHEQNO { get { return _CENDCHEQNO; } set { SetValue(ref _CENDCHEQNO, value, nameof(CENDCHEQNO)); } }
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CSLIPNO; public string CSLIPNO { get { return _CSLIPNO; } set { SetValue(ref _CSLIPNO, value, nameof(CSLIPNO)); } }
        private string _CSTARTCHEQUENO; public string CSTARTCHEQUENO { get { return _CSTARTCHEQUENO; } set { SetValue(ref _CSTARTCHEQUENO, value, nameof(CSTARTCHEQUENO)); } }
        /// <summary>
        /// DateTime is not nullable here, so a row whose stop date was never set reads as
        /// DateTime.MinValue rather than as empty.
        /// </summary>
        private DateTime _DSTOPPEDDATE; public DateTime DSTOPPEDDATE { get { return _DSTOPPEDDATE; } set { SetValue(ref _DSTOPPEDDATE, value, nameof(DSTOPPEDDATE)); } }
        private long _NENDCHEQUENO; public long NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private long _NSTARTCHEQUENO; public long NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
    }
}
