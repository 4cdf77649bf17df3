/*
 * One account found on the account closure transfer screen: firm, account, branch and family,
 * status and opening and closing dates.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Every property stores through the base SetValue using a nameof-built name. Account id, name,
    /// status, branch, family and reference are all free strings with no format check in this
    /// class.
    /// </summary>
    public class ACTranfClientDetailsSC : ModelBase<ACTranfClientDetailsSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CINTERNALREFERENCENO; public string CINTERNALREFERENCENO { get { return _CINTERNALREFERENCENO; } set { SetValue(ref _CINTERNALREFERENCENO, value, nameof(CINTERNALREFERENCENO)); } }
        /// <summary>
        /// Both account dates are non-nullable DateTime values. An account with no closing date set
        /// reads DateTime.MinValue, not null, so code that shows the closing date has to treat that
        /// value as "not closed".
        /// </summary>
        private DateTime _DACCOUNTCLOSINGDATE; public DateTime DACCOUNTCLOSINGDATE { get { return _DACCOUNTCLOSINGDATE; } set { SetValue(ref _DACCOUNTCLOSINGDATE, value, nameof(DACCOUNTCLOSINGDATE)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The transaction number is an int and reads 0 until it is assigned.
        /// </summary>
        private int _NTRANNO; public int NTRANNO { get { return _NTRANNO; } set { SetValue(ref _NTRANNO, value, nameof(NTRANNO)); } }
    }
}
