/*
 * Holds the header of one switch-in/switch-out request for the verify and unverify screen: the
 * firm, setup date, reference number, client and joint holders, and the maker, checker and verify
 * values.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    public class SwitchInSwitchOutISINVerifyUnverifySC : ModelBase<SwitchInSwitchOutISINVerifyUnverifySC>
    {
        #region Fileds
        private string _CSECONDHOLDER;
        private string _CTHIRDHOLDER;
        private int _NFIRMNUMBER;
        private DateTime _DSETUPDATE;
        private string _CCLIENTID;
        #endregion
        /// <summary>
        /// Firm number, setup date, client id and the second and third holders are written through
        /// the base-class SetValue; the other properties are plain auto-properties that bypass it.
        /// </summary>
        public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value); } }
        public DateTime DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value); } }
        public string CSWITCHINREFNO { get; set; }
        public string CCLIENTID { get { return _CCLIENTID; } set { SetValue(ref _CCLIENTID, value); } }
        public string CCLIENTNAME { get; set; }
        public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value); } }
        public string CTHIRDHOLDER { get { return _CTHIRDHOLDER; } set { SetValue(ref _CTHIRDHOLDER, value); } }
        public string CMAKER { get; set; }
        public string CCHECKER { get; set; }
        public string CVERIFY { get; set; }
    }
}
