/*
 * One sign-off billing line of an imported file: reference, date, BO, impressions, CAS mode, docket,
 * dispatch, status and period.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One sign-off billing line with three DateTime members: the transaction, dispatch and file
    /// dates. Each is non-nullable, so any left unset reads as DateTime.MinValue, and callers must
    /// compare against that value, since a test for null does not apply.
    /// </summary>
    public class ImportSIGNOFFBLNGSC : ImportBaseSC
    {
        private string _CREFNO; public string CREFNO { get { return _CREFNO; } set { SetValue(ref _CREFNO, value, nameof(CREFNO)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// Impressions are a double, so a whole count such as 3 is stored as 3.0.
        /// </summary>
        private double _NIMPRESSION; public double NIMPRESSION { get { return _NIMPRESSION; } set { SetValue(ref _NIMPRESSION, value, nameof(NIMPRESSION)); } }
        private string _CCASMODE; public string CCASMODE { get { return _CCASMODE; } set { SetValue(ref _CCASMODE, value, nameof(CCASMODE)); } }
        /// <summary>
        /// A double, so leading zeros of a docket number are not kept, and whole numbers stay exact
        /// only up to 2^53.
        /// </summary>
        private double _NDOCKETNO; public double NDOCKETNO { get { return _NDOCKETNO; } set { SetValue(ref _NDOCKETNO, value, nameof(NDOCKETNO)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private DateTime _DDISPATCHDATE; public DateTime DDISPATCHDATE { get { return _DDISPATCHDATE; } set { SetValue(ref _DDISPATCHDATE, value, nameof(DDISPATCHDATE)); } }
        /// <summary>
        /// The period is a string kept beside the DateTime fields, and nothing here keeps it in
        /// step with DTRANSACTIONDATE.
        /// </summary>
        private string _CPERIOD; public string CPERIOD { get { return _CPERIOD; } set { SetValue(ref _CPERIOD, value, nameof(CPERIOD)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private DateTime _DFILEDATE; public DateTime DFILEDATE { get { return _DFILEDATE; } set { SetValue(ref _DFILEDATE, value, nameof(DFILEDATE)); } }
    }
}
