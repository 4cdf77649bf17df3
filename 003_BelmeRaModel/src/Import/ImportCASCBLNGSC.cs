/*
 * One CAS billing line of an imported file: BO, date, CAS mode, type, attempt, status and month.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One CAS billing line whose setters go through the inherited SetValue under their nameof
    /// names; the import outcome lives in the inherited CRECORDSTATUS and CREMARKS.
    /// </summary>
    public class ImportCASCBLNGSC : ImportBaseSC
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// A non-nullable DateTime, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CCASMODE; public string CCASMODE { get { return _CCASMODE; } set { SetValue(ref _CCASMODE, value, nameof(CCASMODE)); } }
        private string _CTRANTYPE; public string CTRANTYPE { get { return _CTRANTYPE; } set { SetValue(ref _CTRANTYPE, value, nameof(CTRANTYPE)); } }
        /// <summary>
        /// A double, so an attempt count of 2 is stored as 2.0, and fractional values are not
        /// rejected.
        /// </summary>
        private double _NATTEMPT; public double NATTEMPT { get { return _NATTEMPT; } set { SetValue(ref _NATTEMPT, value, nameof(NATTEMPT)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        /// <summary>
        /// Month and year are held in one string, with no parsing or date check in this class.
        /// </summary>
        private string _CMONTHYEAR; public string CMONTHYEAR { get { return _CMONTHYEAR; } set { SetValue(ref _CMONTHYEAR, value, nameof(CMONTHYEAR)); } }
    }
}
