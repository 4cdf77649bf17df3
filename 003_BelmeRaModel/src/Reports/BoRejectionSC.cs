/*
 * One rejected account (BO) setup on the rejection report.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// BoRejectionSC carries one rejection row. Each setter goes through the inherited SetValue
    /// with the property's nameof name, and no member checks or relates the values.
    /// </summary>
    public class BoRejectionSC : ModelBase<BoRejectionSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CREJECTEDBY; public string CREJECTEDBY { get { return _CREJECTEDBY; } set { SetValue(ref _CREJECTEDBY, value, nameof(CREJECTEDBY)); } }
        /// <summary>
        /// The rejection code and its description are separate strings. Nothing here looks one up
        /// from the other, so whoever fills the row must set both.
        /// </summary>
        private string _CREJECTIONCODE; public string CREJECTIONCODE { get { return _CREJECTIONCODE; } set { SetValue(ref _CREJECTIONCODE, value, nameof(CREJECTIONCODE)); } }
        private string _CREJECTIONDESC; public string CREJECTIONDESC { get { return _CREJECTIONDESC; } set { SetValue(ref _CREJECTIONDESC, value, nameof(CREJECTIONDESC)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// DREJECTDATE is a non-nullable DateTime, so a row whose date was never set holds
        /// DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DREJECTDATE; public DateTime DREJECTDATE { get { return _DREJECTDATE; } set { SetValue(ref _DREJECTDATE, value, nameof(DREJECTDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NTRANSACTION is an int kept beside the firm number. Nothing here derives it from the
        /// other fields.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
