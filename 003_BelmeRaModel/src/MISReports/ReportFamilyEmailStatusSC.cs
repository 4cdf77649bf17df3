/*
 * Describes one row of the per-family e-mail delivery report. The family code and name take the
 * place that the branch columns hold in the branch row. The visible columns run from mailer date
 * (1) to entry id (8), and the firm number is carried but hidden. Each setter passes its backing
 * field and its own name, as a string, to the inherited SetValue, so any rename must update that
 * literal.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.MISReports
{
    public class ReportFamilyEmailStatusSC : ModelBase<ReportFamilyEmailStatusSC>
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
        /// This is hidden from generated columns. As an int, it reads as zero when never set.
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
        /// Family code and family name sit at orders 4 and 5, between sender and report name, so
        /// the two appear side by side.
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
        /// <summary>
        /// File name and entry id are strings, so a row that lacks them holds null, not an empty
        /// string, until a value is set.
        /// </summary>
        [Display(Name = "File Name", Order = 7)]
        public string CFILENAME
        {
            get { return _CFILENAME; }
            set
            {
                SetValue(ref _CFILENAME, value, "CFILENAME");
            }
        }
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
