/*
 * What an e-mail run is sent with: option, notes, report format, the date ranges and exchange of
 * the reports attached, and the branch/family send results. Every value goes through SetValue.
 */
using System;
using System.Collections.Generic;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// One settings object for a mail run. It groups the run's notes, option, firm and format with
    /// several from/to date pairs, a bill amount, two exchange ids, and the list of branch/family
    /// results. No property is computed from another, and no date range is checked here.
    /// </summary>
    public class SendMailSC : ModelBase<SendMailSC>
    {
        /// <summary>
        /// The notes and the option are free strings.
        /// </summary>
        private string _CNOTES1; public string CNOTES1 { get { return _CNOTES1; } set { SetValue(ref _CNOTES1, value, nameof(CNOTES1)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        /// <summary>
        /// The property shares its name with its element type SendBRFMEmailSC. Only assigning a
        /// whole new list goes through SetValue; adding to or removing from the current list does
        /// not. The list is null until assigned.
        /// </summary>
        private List<SendBRFMEmailSC> _SendBRFMEmailSC; public List<SendBRFMEmailSC> SendBRFMEmailSC { get { return _SendBRFMEmailSC; } set { SetValue(ref _SendBRFMEmailSC, value, nameof(SendBRFMEmailSC)); } }
        /// <summary>
        /// The firm number as an int.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// The report format is a free string; no set of formats is enforced here.
        /// </summary>
        private string _ReportFormat; public string ReportFormat { get { return _ReportFormat; } set { SetValue(ref _ReportFormat, value, nameof(ReportFormat)); } }
        /// <summary>
        /// The transaction from and to dates. Nothing checks that from is not after to, and an
        /// unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONFROMDATE; public DateTime DTRANSACTIONFROMDATE { get { return _DTRANSACTIONFROMDATE; } set { SetValue(ref _DTRANSACTIONFROMDATE, value, nameof(DTRANSACTIONFROMDATE)); } }
        private DateTime _DTRANSACTIONTODATE; public DateTime DTRANSACTIONTODATE { get { return _DTRANSACTIONTODATE; } set { SetValue(ref _DTRANSACTIONTODATE, value, nameof(DTRANSACTIONTODATE)); } }
        /// <summary>
        /// The rate as-on date and the holding date are single dates, not ranges.
        /// </summary>
        private DateTime _DRATEASONDATE; public DateTime DRATEASONDATE { get { return _DRATEASONDATE; } set { SetValue(ref _DRATEASONDATE, value, nameof(DRATEASONDATE)); } }
        private DateTime _DHOLDINGDATEDATE; public DateTime DHOLDINGDATEDATE { get { return _DHOLDINGDATEDATE; } set { SetValue(ref _DHOLDINGDATEDATE, value, nameof(DHOLDINGDATEDATE)); } }
        /// <summary>
        /// ICEXCHANGEID is a string, while INEXCHANGEID at the end is an int. Both are kept and set
        /// independently.
        /// </summary>
        private string _ICEXCHANGEID; public string ICEXCHANGEID { get { return _ICEXCHANGEID; } set { SetValue(ref _ICEXCHANGEID, value, nameof(ICEXCHANGEID)); } }
        /// <summary>
        /// The financial from and to dates, with no ordering check.
        /// </summary>
        private DateTime _DFINANCIALFROMDATE; public DateTime DFINANCIALFROMDATE { get { return _DFINANCIALFROMDATE; } set { SetValue(ref _DFINANCIALFROMDATE, value, nameof(DFINANCIALFROMDATE)); } }
        private DateTime _DFINANCIALTODATE; public DateTime DFINANCIALTODATE { get { return _DFINANCIALTODATE; } set { SetValue(ref _DFINANCIALTODATE, value, nameof(DFINANCIALTODATE)); } }
        /// <summary>
        /// The bill from and to dates, with no ordering check.
        /// </summary>
        private DateTime _DBILLFROMDATE; public DateTime DBILLFROMDATE { get { return _DBILLFROMDATE; } set { SetValue(ref _DBILLFROMDATE, value, nameof(DBILLFROMDATE)); } }
        private DateTime _DBILLTODATE; public DateTime DBILLTODATE { get { return _DBILLTODATE; } set { SetValue(ref _DBILLTODATE, value, nameof(DBILLTODATE)); } }
        /// <summary>
        /// The bill amount is a double, with no sign or range check.
        /// </summary>
        private double _NBILLAMT; public double NBILLAMT { get { return _NBILLAMT; } set { SetValue(ref _NBILLAMT, value, nameof(NBILLAMT)); } }
        /// <summary>
        /// The physical from and to dates, unchecked like the other ranges.
        /// </summary>
        private DateTime _DPHYSICALFROMDATE; public DateTime DPHYSICALFROMDATE { get { return _DPHYSICALFROMDATE; } set { SetValue(ref _DPHYSICALFROMDATE, value, nameof(DPHYSICALFROMDATE)); } }
        private DateTime _DPHYSICALTODATE; public DateTime DPHYSICALTODATE { get { return _DPHYSICALTODATE; } set { SetValue(ref _DPHYSICALTODATE, value, nameof(DPHYSICALTODATE)); } }
        /// <summary>
        /// The account-opening from and to dates, also unchecked.
        /// </summary>
        private DateTime _DACCOPENFROMDATE; public DateTime DACCOPENFROMDATE { get { return _DACCOPENFROMDATE; } set { SetValue(ref _DACCOPENFROMDATE, value, nameof(DACCOPENFROMDATE)); } }
        private DateTime _DACCOPENTODATE; public DateTime DACCOPENTODATE { get { return _DACCOPENTODATE; } set { SetValue(ref _DACCOPENTODATE, value, nameof(DACCOPENTODATE)); } }
        /// <summary>
        /// The int exchange id, independent of the string ICEXCHANGEID.
        /// </summary>
        private int _INEXCHANGEID; public int INEXCHANGEID { get { return _INEXCHANGEID; } set { SetValue(ref _INEXCHANGEID, value, nameof(INEXCHANGEID)); } }
    }
}
