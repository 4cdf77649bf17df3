/*
 * Holds one imported account-opening row: DP internal reference, client BO ID and name, opening
 * date, second holder, maker, batch number, checker and mobile number. Unlike the similar
 * TempBoSC, values go through the inherited SetValue with the property name as a string, and the
 * opening date is a DateTime rather than text.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class TempAcctOpeningSC : ImportBaseSC
    {

        private string _CDPINTERNALREFERENCENO;
        [Display(Name = "DP Int. Ref.No")]
        public string CDPINTERNALREFERENCENO { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value, "CDPINTERNALREFERENCENO"); } }
        private string _CCLIENTBOID;
        [Display(Name = "Client BoID")]
        public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); } }
        private string _CCLIENTNAME;
        [Display(Name = "Client Name")]
        public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); } }
        /// <summary>
        /// DateTime is a value type, so an unset opening date reads as DateTime.MinValue rather
        /// than null and is displayed as that value.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE;
        [Display(Name = "Acct. Opening Date")]
        public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, "DACCOUNTOPENINGDATE"); } }
        private string _CSECONDHOLDER;
        [Display(Name = "Second Holder")]
        public string CSECONDHOLDER { get { return _CSECONDHOLDER; } set { SetValue(ref _CSECONDHOLDER, value, "CSECONDHOLDER"); } }
        private string _CCMAKER;
        [Display(Name = "CMaker")]
        public string CCMAKER { get { return _CCMAKER; } set { SetValue(ref _CCMAKER, value, "CCMAKER"); } }
        /// <summary>
        /// Batch number is an int, so an unset batch reads as 0.
        /// </summary>
        private int _NBATCHNO;
        [Display(Name = "Batch No")]
        public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, "NBATCHNO"); } }
        private string _CCHECKER;
        [Display(Name = "Checker")]
        public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, "CCHECKER"); } }
        /// <summary>
        /// Kept as a string so leading zeros and a leading plus sign survive.
        /// </summary>
        private string _CMOBILENUMBER;
        [Display(Name = "Mobile Number")]
        public string CMOBILENUMBER { get { return _CMOBILENUMBER; } set { SetValue(ref _CMOBILENUMBER, value, "CMOBILENUMBER"); } }

    }
}
