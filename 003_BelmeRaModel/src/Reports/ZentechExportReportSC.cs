/*
 * The Zentech export (annexures I and II): as a filter, the firm, the date range and which annexure
 * (VWindowType); as a row, the client with its holders, status, address, contact, bank, PAN and DIS
 * book (type, number, issue date, cheque range).
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Holds, on a single object, both the filter for the annexure export and one exported client
    /// row. A caller sets NFIRMNUMBER, DFROMDATE, DTODATE and VWindowType before running the
    /// export, then reads the remaining properties for each row. Every setter passes the backing
    /// field by ref, the new value and the property's own name from nameof to SetValue of
    /// ModelBase&lt;ZentechExportReportSC&gt;. No getter or setter computes, converts or checks
    /// anything, so each property holds exactly what was last assigned.
    /// </summary>
    public class ZentechExportReportSC : ModelBase<ZentechExportReportSC>
    {
        /// <summary>
        /// An int firm key; left unset it reads 0, and nothing here treats 0 differently from a
        /// real firm number.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// DateTime is not nullable here, so an unset start bound reads as DateTime.MinValue rather
        /// than as absent. Nothing here checks that it falls on or before DTODATE.
        /// </summary>
        private DateTime _DFROMDATE; public DateTime DFROMDATE { get { return _DFROMDATE; } set { SetValue(ref _DFROMDATE, value, nameof(DFROMDATE)); } }
        /// <summary>
        /// DateTime carries a time of day as well as a date, so a row timestamp later on the same
        /// day as a DTODATE set to midnight compares as after it.
        /// </summary>
        private DateTime _DTODATE; public DateTime DTODATE { get { return _DTODATE; } set { SetValue(ref _DTODATE, value, nameof(DTODATE)); } }
        /// <summary>
        /// The setter stores whatever DPMType value it receives, with no check.
        /// </summary>
        private DPMType _VWindowType; public DPMType VWindowType { get { return _VWindowType; } set { SetValue(ref _VWindowType, value, nameof(VWindowType)); } }
        /// <summary>
        /// The row part begins here. String fields default to null, so any column the filler never
        /// sets stays null rather than empty.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The second and third holder names are separate strings. Nothing here turns null into
        /// empty text, so a caller may get either one for a missing holder.
        /// </summary>
        private string _CSHNAME; public string CSHNAME { get { return _CSHNAME; } set { SetValue(ref _CSHNAME, value, nameof(CSHNAME)); } }
        private string _CTHNAME; public string CTHNAME { get { return _CTHNAME; } set { SetValue(ref _CTHNAME, value, nameof(CTHNAME)); } }
        /// <summary>
        /// Held as free text rather than a bool, so whatever string the query returns is stored
        /// unchanged.
        /// </summary>
        private string _CRESTRICTDISISSUE; public string CRESTRICTDISISSUE { get { return _CRESTRICTDISISSUE; } set { SetValue(ref _CRESTRICTDISISSUE, value, nameof(CRESTRICTDISISSUE)); } }
        /// <summary>
        /// Not nullable, so an account with no opening date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DACCOUNTOPENINGDATE; public DateTime DACCOUNTOPENINGDATE { get { return _DACCOUNTOPENINGDATE; } set { SetValue(ref _DACCOUNTOPENINGDATE, value, nameof(DACCOUNTOPENINGDATE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        /// <summary>
        /// The address is split across three lines plus separate city, state and pin fields. The
        /// pin is text, so any leading zeros or spaces survive as given.
        /// </summary>
        private string _CCLIENTADDRESS1; public string CCLIENTADDRESS1 { get { return _CCLIENTADDRESS1; } set { SetValue(ref _CCLIENTADDRESS1, value, nameof(CCLIENTADDRESS1)); } }
        private string _CCLIENTADDRESS2; public string CCLIENTADDRESS2 { get { return _CCLIENTADDRESS2; } set { SetValue(ref _CCLIENTADDRESS2, value, nameof(CCLIENTADDRESS2)); } }
        private string _CCLIENTADDRESS3; public string CCLIENTADDRESS3 { get { return _CCLIENTADDRESS3; } set { SetValue(ref _CCLIENTADDRESS3, value, nameof(CCLIENTADDRESS3)); } }
        private string _CCLIENTCITY; public string CCLIENTCITY { get { return _CCLIENTCITY; } set { SetValue(ref _CCLIENTCITY, value, nameof(CCLIENTCITY)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CCLIENTPINCODE; public string CCLIENTPINCODE { get { return _CCLIENTPINCODE; } set { SetValue(ref _CCLIENTPINCODE, value, nameof(CCLIENTPINCODE)); } }
        /// <summary>
        /// The DIS book block runs from here through NTOTALCHEQUES: type, book number, issue date,
        /// cheque range and count.
        /// </summary>
        private string _CDISBOOKTYPE; public string CDISBOOKTYPE { get { return _CDISBOOKTYPE; } set { SetValue(ref _CDISBOOKTYPE, value, nameof(CDISBOOKTYPE)); } }
        /// <summary>
        /// An int holds at most 2,147,483,647, whereas the zoom classes in this namespace hold book
        /// numbers as long.
        /// </summary>
        private int _NBOOKNUMBER; public int NBOOKNUMBER { get { return _NBOOKNUMBER; } set { SetValue(ref _NBOOKNUMBER, value, nameof(NBOOKNUMBER)); } }
        private DateTime _DISSUEDON; public DateTime DISSUEDON { get { return _DISSUEDON; } set { SetValue(ref _DISSUEDON, value, nameof(DISSUEDON)); } }
        /// <summary>
        /// The cheque range is int here but long in the zoom classes. For example, a cheque number
        /// of 3,000,000,000 fits those fields but not this one.
        /// </summary>
        private int _NSTARTCHEQUENO; public int NSTARTCHEQUENO { get { return _NSTARTCHEQUENO; } set { SetValue(ref _NSTARTCHEQUENO, value, nameof(NSTARTCHEQUENO)); } }
        private int _NENDCHEQUENO; public int NENDCHEQUENO { get { return _NENDCHEQUENO; } set { SetValue(ref _NENDCHEQUENO, value, nameof(NENDCHEQUENO)); } }
        /// <summary>
        /// The count is set directly and is not derived from NSTARTCHEQUENO and NENDCHEQNO. For
        /// example, a range of 101 to 125 pairs with a count of 25 only if the filler sets 25.
        /// </summary>
        private int _NTOTALCHEQUES; public int NTOTALCHEQUES { get { return _NTOTALCHEQUES; } set { SetValue(ref _NTOTALCHEQUES, value, nameof(NTOTALCHEQUES)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        /// <summary>
        /// The DP bank name and the dividend bank account, code and branch are independent strings,
        /// and setting one leaves the others untouched.
        /// </summary>
        private string _CDPBANKNAME; public string CDPBANKNAME { get { return _CDPBANKNAME; } set { SetValue(ref _CDPBANKNAME, value, nameof(CDPBANKNAME)); } }
        private string _CDIVIDENDBANKACNO; public string CDIVIDENDBANKACNO { get { return _CDIVIDENDBANKACNO; } set { SetValue(ref _CDIVIDENDBANKACNO, value, nameof(CDIVIDENDBANKACNO)); } }
        private string _CDIVIDENDBANKCODE; public string CDIVIDENDBANKCODE { get { return _CDIVIDENDBANKCODE; } set { SetValue(ref _CDIVIDENDBANKCODE, value, nameof(CDIVIDENDBANKCODE)); } }
        private string _CDIVIDENDBANKBRANCH; public string CDIVIDENDBANKBRANCH { get { return _CDIVIDENDBANKBRANCH; } set { SetValue(ref _CDIVIDENDBANKBRANCH, value, nameof(CDIVIDENDBANKBRANCH)); } }
        private string _CGROUPNAME; public string CGROUPNAME { get { return _CGROUPNAME; } set { SetValue(ref _CGROUPNAME, value, nameof(CGROUPNAME)); } }
        /// <summary>
        /// Telephone and email are stored as plain text, with no format check.
        /// </summary>
        private string _CCLIENTTELEPHONENO; public string CCLIENTTELEPHONENO { get { return _CCLIENTTELEPHONENO; } set { SetValue(ref _CCLIENTTELEPHONENO, value, nameof(CCLIENTTELEPHONENO)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
    }
}
