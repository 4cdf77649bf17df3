/*
 * One corporate or HUF BO whose signatures are to be scanned: internal reference, BO id, name and
 * opening date.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    public class ScanBOSC : ModelBase<ScanBOSC>
    {
        private string _CDPINTERNALREFERENCENO; public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, nameof(CDPINTERNALREFERENCENO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
    }
}
