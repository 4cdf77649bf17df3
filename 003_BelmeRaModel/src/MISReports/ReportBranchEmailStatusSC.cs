/*
 * Describes one row of the per-branch e-mail delivery report: mailer and transaction dates,
 * sender, branch, and the report file and entry it refers to. Unlike the client row, it carries no
 * BO id or client name, and the branch code is a visible column (order 4) rather than hidden. Each
 * setter hands its backing field and its own name, as a string, to the inherited SetValue, so the
 * literal must follow any rename.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.MISReports
{
    public class ReportBranchEmailStatusSC : ModelBase<ReportBranchEmailStatusSC>
    {
        private int _NFIRMNUMBER;
        private DateTime _DMAILERDATE;
        private DateTime _DTRANSACTIONDATE;
        private string _CSENDER;
        private string _CBRANCHCODE;
        private string _CBRANCHNAME;
        private string _CREPORTNAME;
        private string _CFILENAME;
        private string _CENTRYID;


        /// <summary>
        /// This is the only hidden property. It lets rows still be told apart by firm without
        /// showing a column for it.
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
        /// Orders run from 1 to 8 with no gaps, so inserting a column means renumbering every
        /// column after it to keep the sequence.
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
        /// <summary>
        /// An unset transaction date reads as DateTime.MinValue, because the type is not nullable.
        /// </summary>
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
        [Display(Name = "Branch Code", Order = 4)]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set
            {
                SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE");
            }
        }
        [Display(Name = "Branch Name", Order = 5)]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set
            {
                SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME");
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
