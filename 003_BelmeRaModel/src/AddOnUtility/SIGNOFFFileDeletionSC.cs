/*
 * One sign-off file that can be deleted: its date, name and period. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.AddOnUtility
{
    public class SIGNOFFFileDeletionSC : ModelBase<SIGNOFFFileDeletionSC>
    {
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CPERIOD; public string CPERIOD { get { return _CPERIOD; } set { SetValue(ref _CPERIOD, value, nameof(CPERIOD)); } }
    }
}
