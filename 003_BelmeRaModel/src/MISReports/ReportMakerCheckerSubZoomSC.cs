/*
 * One row of a report as ReportMakerCheckerBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Row type for a transaction line: a description, the CDRCR text, credit, debit and balance
    /// quantities, a date, instrument code and short name, CLBOID, a total quantity and three int
    /// codes.
    /// </summary>
    public class ReportMakerCheckerSubZoomSC : ModelBase<ReportMakerCheckerSubZoomSC>
    {
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        /// <summary>
        /// NCRQTY, NDRQTY and NBALQTY are double?, so a side with no quantity can stay null, while
        /// NQUANTITY is a plain double that reads 0 when unset. Arithmetic on the nullable ones
        /// yields null if either operand is null, for example 100 - null.
        /// </summary>
        private double? _NCRQTY; public double? NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        private double? _NDRQTY; public double? NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLBOID; public string CLBOID { get { return _CLBOID; } set { SetValue(ref _CLBOID, value, nameof(CLBOID)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NCDSLTRADENO, NCDSLTRANSACTIONNO and NFEESCODE are ints, so each holds values only up to
        /// int.MaxValue, 2147483647.
        /// </summary>
        private int _NCDSLTRADENO; public int NCDSLTRADENO { get { return _NCDSLTRADENO; } set { SetValue(ref _NCDSLTRADENO, value, nameof(NCDSLTRADENO)); } }
        private int _NCDSLTRANSACTIONNO; public int NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private double? _NBALQTY; public double? NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
    }
}
