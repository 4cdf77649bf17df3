/*
 * A frozen client that can be unfrozen: client and holders, branch, family, status, freeze
 * reference, date and id, PAN and LD client code.
 */
using System;

namespace BelmeRa.Model.HelpList
{
    /// <summary>
    /// A flat row in which client, holders, branch, family and firm sit as separate fields with no
    /// nested objects, and each setter routes through SetValue with the nameof name of its
    /// property.
    /// </summary>
    public class UnFreezeClientDetailsListSC : ModelBase<UnFreezeClientDetailsListSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CDPSTATUSDESCRIPTION; public string CDPSTATUSDESCRIPTION { get { return _CDPSTATUSDESCRIPTION; } set { SetValue(ref _CDPSTATUSDESCRIPTION, value, nameof(CDPSTATUSDESCRIPTION)); } }
        private string _CINTERNALREFERENCENO; public string CINTERNALREFERENCENO { get { return _CINTERNALREFERENCENO; } set { SetValue(ref _CINTERNALREFERENCENO, value, nameof(CINTERNALREFERENCENO)); } }
        /// <summary>
        /// Non-nullable, so a row without a freeze date shows DateTime.MinValue, 1 January of year
        /// 1, rather than null.
        /// </summary>
        private DateTime _DFREEZEINITDATE; public DateTime DFREEZEINITDATE { get { return _DFREEZEINITDATE; } set { SetValue(ref _DFREEZEINITDATE, value, nameof(DFREEZEINITDATE)); } }
        /// <summary>
        /// A long, so freeze ids beyond the int limit of 2,147,483,647 fit; it reads 0 until set.
        /// </summary>
        private long _NFREEZEID; public long NFREEZEID { get { return _NFREEZEID; } set { SetValue(ref _NFREEZEID, value, nameof(NFREEZEID)); } }
        /// <summary>
        /// Second and third holder names are strings that stay null until set, so code that reads
        /// them must allow for null.
        /// </summary>
        private string _CSECONDHOLDER; public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, nameof(CSECONDHOLDER)); } }
        private string _CTHIRDHOLDER; public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, nameof(CTHIRDHOLDER)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The PAN and the LD client code are strings kept alongside the BO id in CCLIENTBOID; the
        /// class does not check any of them.
        /// </summary>
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
    }
}
