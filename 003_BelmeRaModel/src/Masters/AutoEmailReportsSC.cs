/*
 * Describes one report row with a code, a name, a send-mail flag held as a string, a day number
 * and a start date. Each setter passes through SetValue with its property name.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class AutoEmailReportsSC : ModelBase<AutoEmailReportsSC>
    {
        private int _NREPORTCODE;
        public int NREPORTCODE
        {
            get { return _NREPORTCODE; }
            set { SetValue(ref _NREPORTCODE, value, "NREPORTCODE"); }
        }

        private string _CREPORTNAME;
        public string CREPORTNAME
        {
            get { return _CREPORTNAME; }
            set { SetValue(ref _CREPORTNAME, value, "CREPORTNAME"); }
        }

        private string _CSENDMAIL;
        public string CSENDMAIL
        {
            get { return _CSENDMAIL; }
            set { SetValue(ref _CSENDMAIL, value, "CSENDMAIL"); }
        }

        private int _NDAYNUM;
        public int NDAYNUM
        {
            get { return _NDAYNUM; }
            set { SetValue(ref _NDAYNUM, value, "NDAYNUM"); }
        }

        /// <summary>
        /// This date has no fallback: unset, it reads as DateTime.MinValue, unlike the book-issue
        /// dates that substitute the current time.
        /// </summary>
        private DateTime _DSTARTDATE;
        public DateTime DSTARTDATE
        {
            get { return _DSTARTDATE; }
            set { SetValue(ref _DSTARTDATE, value, "DSTARTDATE"); }
        }
    }
}
