/*
 * One courier document row of the courier document details report, as CourierDocDetailsReportBLL
 * fills it; the filter (firm, from and to date, courier code in CFROMCODE) comes in the same type.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Unlike the row types beside it, this type derives from ReportBaseSC, so one instance carries
    /// both the inherited filter values and the twenty row members below. A list of rows therefore
    /// carries the filter members on every row too.
    /// </summary>
    public class CourierDocDetailsReportSC : BelmeRa.Model.Reports.ReportBaseSC
    {
        /// <summary>
        /// NLOTNO and NSUBTRANSACTION are plain ints and read zero when never set.
        /// </summary>
        private int _NLOTNO; public int NLOTNO { get { return _NLOTNO; } set { SetValue(ref _NLOTNO, value, nameof(NLOTNO)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// All four DateTime members are non-nullable, so a document with no value for one of them
        /// shows DateTime.MinValue rather than null. Showing a blank cell needs a test for that
        /// value.
        /// </summary>
        private DateTime _DENTRYDATE; public DateTime DENTRYDATE { get { return _DENTRYDATE; } set { SetValue(ref _DENTRYDATE, value, nameof(DENTRYDATE)); } }
        private string _CCOURIERCODE; public string CCOURIERCODE { get { return _CCOURIERCODE; } set { SetValue(ref _CCOURIERCODE, value, nameof(CCOURIERCODE)); } }
        private string _CCOURIERNAME; public string CCOURIERNAME { get { return _CCOURIERNAME; } set { SetValue(ref _CCOURIERNAME, value, nameof(CCOURIERNAME)); } }
        /// <summary>
        /// CTYPE and CTYPEID are both text, while NDOCUMENTCODE below is an int, so a code with
        /// leading zeros keeps them only in the string members.
        /// </summary>
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        private string _CTYPEID; public string CTYPEID { get { return _CTYPEID; } set { SetValue(ref _CTYPEID, value, nameof(CTYPEID)); } }
        private int _NDOCUMENTCODE; public int NDOCUMENTCODE { get { return _NDOCUMENTCODE; } set { SetValue(ref _NDOCUMENTCODE, value, nameof(NDOCUMENTCODE)); } }
        private string _CDOCUMENTDESC; public string CDOCUMENTDESC { get { return _CDOCUMENTDESC; } set { SetValue(ref _CDOCUMENTDESC, value, nameof(CDOCUMENTDESC)); } }
        private string _CSEARCHKEY; public string CSEARCHKEY { get { return _CSEARCHKEY; } set { SetValue(ref _CSEARCHKEY, value, nameof(CSEARCHKEY)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        private string _CPODCODE; public string CPODCODE { get { return _CPODCODE; } set { SetValue(ref _CPODCODE, value, nameof(CPODCODE)); } }
        private DateTime _DPODDATE; public DateTime DPODDATE { get { return _DPODDATE; } set { SetValue(ref _DPODDATE, value, nameof(DPODDATE)); } }
        /// <summary>
        /// NPODSTATUS is an int held alongside the text members CPODSTATUSDESC and
        /// CPODSTATUSREMARK; nothing in this type keeps the number and the text in step.
        /// </summary>
        private int _NPODSTATUS; public int NPODSTATUS { get { return _NPODSTATUS; } set { SetValue(ref _NPODSTATUS, value, nameof(NPODSTATUS)); } }
        private string _CPODSTATUSDESC; public string CPODSTATUSDESC { get { return _CPODSTATUSDESC; } set { SetValue(ref _CPODSTATUSDESC, value, nameof(CPODSTATUSDESC)); } }
        private string _CPODSTATUSREMARK; public string CPODSTATUSREMARK { get { return _CPODSTATUSREMARK; } set { SetValue(ref _CPODSTATUSREMARK, value, nameof(CPODSTATUSREMARK)); } }
        private DateTime _DPODSTATUSDATE; public DateTime DPODSTATUSDATE { get { return _DPODSTATUSDATE; } set { SetValue(ref _DPODSTATUSDATE, value, nameof(DPODSTATUSDATE)); } }
        private string _COPERATOR; public string COPERATOR { get { return _COPERATOR; } set { SetValue(ref _COPERATOR, value, nameof(COPERATOR)); } }
        private DateTime _DMODIFYDATE; public DateTime DMODIFYDATE { get { return _DMODIFYDATE; } set { SetValue(ref _DMODIFYDATE, value, nameof(DMODIFYDATE)); } }
        /// <summary>
        /// CINOUTFLAG is a string, so any flag value compares as text.
        /// </summary>
        private string _CINOUTFLAG; public string CINOUTFLAG { get { return _CINOUTFLAG; } set { SetValue(ref _CINOUTFLAG, value, nameof(CINOUTFLAG)); } }
    }
}
