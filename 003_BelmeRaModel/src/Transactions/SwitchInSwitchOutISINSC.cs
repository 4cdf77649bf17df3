/*
 * One switch-in/switch-out ISIN request: client, holders, reference number, dates, ledger balance,
 * remark, action and file name.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every property reads its backing field directly and writes it only through SetValue, with
    /// the property's own name passed by nameof. A copy made field by field therefore has to go
    /// through the setters to take the same path.
    /// </summary>
    public class SwitchInSwitchOutISINSC : ModelBase<SwitchInSwitchOutISINSC>
    {
        /// <summary>
        /// The string properties from CCLIENTBOID to CUSERACT stay null until set, so a request
        /// built with only some holders filled keeps null, not an empty string, for the rest.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        private string _CSECONDHOLDER; public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, nameof(CSECONDHOLDER)); } }
        private string _CSWITCHINREFNO; public string CSWITCHINREFNO { get { return _CSWITCHINREFNO; } set { SetValue(ref _CSWITCHINREFNO, value, nameof(CSWITCHINREFNO)); } }
        private string _CTHIRDHOLDER; public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value, nameof(CTHIRDHOLDER)); } }
        private string _CUSERACT; public string CUSERACT { get { return _CUSERACT; } set { SetValue(ref _CUSERACT, value, nameof(CUSERACT)); } }
        /// <summary>
        /// DSWITCHINDATE and DSWITCHINRECDATE are non-nullable, so an unset date reads as
        /// DateTime.MinValue and cannot be told apart from a real value of that date.
        /// </summary>
        private DateTime _DSWITCHINDATE; public DateTime DSWITCHINDATE { get { return _DSWITCHINDATE; } set { SetValue(ref _DSWITCHINDATE, value, nameof(DSWITCHINDATE)); } }
        private DateTime _DSWITCHINRECDATE; public DateTime DSWITCHINRECDATE { get { return _DSWITCHINRECDATE; } set { SetValue(ref _DSWITCHINRECDATE, value, nameof(DSWITCHINRECDATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NLEDGERBAL is an int, so it holds whole numbers within the Int32 range only; a
        /// fractional balance must be converted before it is assigned here.
        /// </summary>
        private int _NLEDGERBAL; public int NLEDGERBAL { get { return _NLEDGERBAL; } set { SetValue(ref _NLEDGERBAL, value, nameof(NLEDGERBAL)); } }
    }
}
