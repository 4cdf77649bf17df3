/*
 * One report e-mailed to a client: its code and name, whether it is sent and from when.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Has five properties. DSTARTDATE is a non-nullable DateTime, so an unset instance reports
    /// default(DateTime) rather than having no date, and NDAYNUM and NREPORTCODE read 0 until
    /// assigned.
    /// </summary>
    public class SendEmailSC : ModelBase<SendEmailSC>
    {
        private string _CREPORTNAME; public string CREPORTNAME { get { return _CREPORTNAME; } set { SetValue(ref _CREPORTNAME, value, nameof(CREPORTNAME)); } }
        /// <summary>
        /// CSENDMAIL is stored as text, not bool, so any string the caller supplies is kept as it
        /// is.
        /// </summary>
        private string _CSENDMAIL; public string CSENDMAIL { get { return _CSENDMAIL; } set { SetValue(ref _CSENDMAIL, value, nameof(CSENDMAIL)); } }
        private DateTime _DSTARTDATE; public DateTime DSTARTDATE { get { return _DSTARTDATE; } set { SetValue(ref _DSTARTDATE, value, nameof(DSTARTDATE)); } }
        private int _NDAYNUM; public int NDAYNUM { get { return _NDAYNUM; } set { SetValue(ref _NDAYNUM, value, nameof(NDAYNUM)); } }
        private int _NREPORTCODE; public int NREPORTCODE { get { return _NREPORTCODE; } set { SetValue(ref _NREPORTCODE, value, nameof(NREPORTCODE)); } }
    }
}
