/*
 * One courier document, POD status or document type entry as the courier document screen lists
 * it: descriptions, codes, dates and remarks.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Several kinds of entry share this type, and every member is either a string or a nullable
    /// DateTime. Any member a given kind does not supply therefore stays null. Setters forward
    /// field, value and nameof name to SetValue from ModelBase.
    /// </summary>
    public class CourierDocDetailsSC : ModelBase<CourierDocDetailsSC>
    {
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private string _CPODCODE; public string CPODCODE { get { return _CPODCODE; } set { SetValue(ref _CPODCODE, value, nameof(CPODCODE)); } }
        private string _CPODSTATUSDESC; public string CPODSTATUSDESC { get { return _CPODSTATUSDESC; } set { SetValue(ref _CPODSTATUSDESC, value, nameof(CPODSTATUSDESC)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        private string _CSEARCHKEY; public string CSEARCHKEY { get { return _CSEARCHKEY; } set { SetValue(ref _CSEARCHKEY, value, nameof(CSEARCHKEY)); } }
        private string _CSTATUSREMARK; public string CSTATUSREMARK { get { return _CSTATUSREMARK; } set { SetValue(ref _CSTATUSREMARK, value, nameof(CSTATUSREMARK)); } }
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        private string _CTYPEID; public string CTYPEID { get { return _CTYPEID; } set { SetValue(ref _CTYPEID, value, nameof(CTYPEID)); } }
        /// <summary>
        /// Both dates are nullable. A document with no POD or status date holds null, not
        /// DateTime.MinValue as the non-nullable DENTRYDATE of CourierDocDetailsParamSC would.
        /// </summary>
        private DateTime? _DPODDATE; public DateTime? DPODDATE { get { return _DPODDATE; } set { SetValue(ref _DPODDATE, value, nameof(DPODDATE)); } }
        private DateTime? _DSTATUSDATE; public DateTime? DSTATUSDATE { get { return _DSTATUSDATE; } set { SetValue(ref _DSTATUSDATE, value, nameof(DSTATUSDATE)); } }
    }
}
