/*
 * Describes one row of an e-mail transaction status report. It has the same nine fields, display
 * names and column order as the family status row, so a grid built for one lays out the other
 * identically. It is a separate type, so instances of the two classes are not interchangeable even
 * though their members match. Each setter passes its backing field and its name, as a string, to
 * the inherited SetValue.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.MISReports
{
    public class ReportEmailTranStatusSC : ModelBase<ReportEmailTranStatusSC>
    {
        private int _NFIRMNUMBER;
        private DateTime _DMAILERDATE;
        private DateTime _DTRANSACTIONDATE;
        private string _CSENDER;
        private string _CFAMILYCODE;
        private string _CFAMILYNAME;
        private string _CREPORTNAME;
        private string _CFILENAME;
        private string _CENTRYID;

        /// <summary>
        /// This is hidden from generated columns but is still part of the row, and it defaults to
        /// zero if never set.
        /// </summary>
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER
        {
            get { return _NFIRMNUMBER; }
            set
            {
                SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER");
            }
        }
        /// <summary>
        /// Both date properties are non-nullable DateTime, so a missing date appears as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Display(Name = "Mailer Date", Order = 1)]
        public DateTime DMAILERDATE
        {
            get { return _DMAILERDATE; }
            set
            {
                SetValue(ref _DMAILERDATE, value, "DMAILERDATE");
            }
        }
        [Display(Name = "Transaction Date", Order = 2)]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }
        [Display(Name = "Sender", Order = 3)]
        public string CSENDER
        {
            get { return _CSENDER; }
            set
            {
                SetValue(ref _CSENDER, value, "CSENDER");
            }
        }
        /// <summary>
        /// The family columns take orders 4 and 5, between sender and report name.
        /// </summary>
        [Display(Name = "FAMILY Code", Order = 4)]
        public string CFAMILYCODE
        {
            get { return _CFAMILYCODE; }
            set
            {
                SetValue(ref _CFAMILYCODE, value, "CFAMILYCODE");
            }
        }
        [Display(Name = "FAMILY Name", Order = 5)]
        public string CFAMILYNAME
        {
            get { return _CFAMILYNAME; }
            set
            {
                SetValue(ref _CFAMILYNAME, value, "CFAMILYNAME");
            }
        }
        [Display(Name = "Report Name", Order = 6)]
        public string CREPORTNAME
        {
            get { return _CREPORTNAME; }
            set
            {
                SetValue(ref _CREPORTNAME, value, "CREPORTNAME");
            }
        }
        [Display(Name = "File Name", Order = 7)]
        public string CFILENAME
        {
            get { return _CFILENAME; }
            set
            {
                SetValue(ref _CFILENAME, value, "CFILENAME");
            }
        }
        /// <summary>
        /// Entry ID closes the visible sequence at order 8, so a new column placed after it should
        /// take order 9.
        /// </summary>
        [Display(Name = "Entry ID", Order = 8)]
        public string CENTRYID
        {
            get { return _CENTRYID; }
            set
            {
                SetValue(ref _CENTRYID, value, "CENTRYID");
            }
        }
    }
}
