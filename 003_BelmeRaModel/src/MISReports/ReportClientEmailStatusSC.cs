/*
 * Describes one row of a per-client e-mail delivery report: which sender mailed which report file
 * to which BO id, with the mailer and transaction dates and the client's branch. Every setter
 * passes its backing field and its own name, as a string, to the inherited SetValue. The compiler
 * does not check that string, so renaming a property means updating the literal as well. The
 * Display attributes set the visible column sequence from Bo Id (1) to Branch Name (10). That
 * sequence differs from the order in which the fields are declared.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.MISReports
{
    public class ReportClientEmailStatusSC : ModelBase<ReportClientEmailStatusSC>
    {
        private int _NFIRMNUMBER;
        private DateTime _DMAILERDATE;
        private DateTime _DTRANSACTIONDATE;
        private string _CSENDER;
        private string _CCLIENTBOID;
        private int _NREPORTCODE;
        private string _CREPORTNAME;
        private string _CFILENAME;
        private string _CENTRYID;
        private string _CCLIENTNAME;
        private string _CBRANCHNAME;
        private string _CBRANCHCODE;

        [Display(Name = "Bo Id", Order = 1)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }
        [Display(Name = "Client Name", Order = 2)]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set
            {
                SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME");
            }
        }
        /// <summary>
        /// AutoGenerateField = false keeps this out of generated columns, but it is still filled
        /// and readable, so code can filter or group by firm without showing it.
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
        /// DateTime is a value type, so a row that is never given a mailer date holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        [Display(Name = "Mailer Date", Order = 3)]
        public DateTime DMAILERDATE
        {
            get { return _DMAILERDATE; }
            set
            {
                SetValue(ref _DMAILERDATE, value, "DMAILERDATE");
            }
        }
        [Display(Name = "Transaction Date", Order = 4)]
        public DateTime DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }
        [Display(Name = "Sender", Order = 5)]
        public string CSENDER
        {
            get { return _CSENDER; }
            set
            {
                SetValue(ref _CSENDER, value, "CSENDER");
            }
        }
        /// <summary>
        /// The report code is shown as a number just before the report name (order 7). An unset
        /// code reads as zero, not blank.
        /// </summary>
        [Display(Name = "Report Code", Order = 6)]
        public int NREPORTCODE
        {
            get { return _NREPORTCODE; }
            set
            {
                SetValue(ref _NREPORTCODE, value, "NREPORTCODE");
            }
        }
        [Display(Name = "Report Name", Order = 7)]
        public string CREPORTNAME
        {
            get { return _CREPORTNAME; }
            set
            {
                SetValue(ref _CREPORTNAME, value, "CREPORTNAME");
            }
        }
        [Display(Name = "File Name", Order = 8)]
        public string CFILENAME
        {
            get { return _CFILENAME; }
            set
            {
                SetValue(ref _CFILENAME, value, "CFILENAME");
            }
        }
        [Display(Name = "Entry ID", Order = 9)]
        public string CENTRYID
        {
            get { return _CENTRYID; }
            set
            {
                SetValue(ref _CENTRYID, value, "CENTRYID");
            }
        }
        [Display(Name = "Branch Name", Order = 10)]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set
            {
                SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME");
            }
        }
        /// <summary>
        /// This is hidden like the firm number. Users see the branch name at order 10, while the
        /// code stays on the row for any logic that needs the key.
        /// </summary>
        [Display(Name = "Branch Code", AutoGenerateField = false)]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set
            {
                SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE");
            }
        }

    }
}
