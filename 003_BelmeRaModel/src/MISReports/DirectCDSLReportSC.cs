/*
 * One row of a report as DirectCDSLBLL fills it from the DAL's table.
 */
using System;

namespace BelmeRa.Model.MISReports
{
    /// <summary>
    /// Holds one transaction line of the direct CDSL report. It carries identifiers (client BO id,
    /// counter BO id and DP, ISIN code and short name, serial, settlement and reference numbers),
    /// flag and sub-flag codes with their descriptions, a debit/credit string, the transaction
    /// date, and numeric rate, quantity, value, fee code and firm number. It also holds a pair of
    /// sort keys. Each setter hands its field by reference, with the property name, to the base
    /// SetValue. Nothing here computes one value from another.
    /// </summary>
    public class DirectCDSLReportSC : ModelBase<DirectCDSLReportSC>
    {
        /// <summary>
        /// INDEX is an int that defaults to 0. Nothing in this class assigns or checks it.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTERBENID; public string CCOUNTERBENID { get { return _CCOUNTERBENID; } set { SetValue(ref _CCOUNTERBENID, value, nameof(CCOUNTERBENID)); } }
        private string _CCOUNTERDP; public string CCOUNTERDP { get { return _CCOUNTERDP; } set { SetValue(ref _CCOUNTERDP, value, nameof(CCOUNTERDP)); } }
        /// <summary>
        /// Each code and its description (CFLAG/CFLAGDESC, and CSUBFLAG with CSUBFLAGNAME below)
        /// are stored independently. Nothing here keeps a description in step with its code.
        /// </summary>
        private string _CFLAG; public string CFLAG { get { return _CFLAG; } set { SetValue(ref _CFLAG, value, nameof(CFLAG)); } }
        private string _CFLAGDESC; public string CFLAGDESC { get { return _CFLAGDESC; } set { SetValue(ref _CFLAGDESC, value, nameof(CFLAGDESC)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSETTLENO; public string CSETTLENO { get { return _CSETTLENO; } set { SetValue(ref _CSETTLENO, value, nameof(CSETTLENO)); } }
        private string _CSUBFLAG; public string CSUBFLAG { get { return _CSUBFLAG; } set { SetValue(ref _CSUBFLAG, value, nameof(CSUBFLAG)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        /// <summary>
        /// DTRANSACTIONDATE is a non-nullable DateTime, so an unset row reads DateTime.MinValue
        /// rather than having no date.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        private double _NCDSLRATEAPPLICABLE; public double NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        /// <summary>
        /// As a double, NCDSLTRANSACTIONNO holds whole numbers exactly only up to 2^53, which is
        /// 9,007,199,254,740,992.
        /// </summary>
        private double _NCDSLTRANSACTIONNO; public double NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NFEESCODE and NFIRMNUMBER are ints that default to 0 when not filled.
        /// </summary>
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
        private string _CTRANSFERTO; public string CTRANSFERTO { get { return _CTRANSFERTO; } set { SetValue(ref _CTRANSFERTO, value, nameof(CTRANSFERTO)); } }
        private string _CREFNUMBER; public string CREFNUMBER { get { return _CREFNUMBER; } set { SetValue(ref _CREFNUMBER, value, nameof(CREFNUMBER)); } }
        /// <summary>
        /// CSORTORDR and NSORTORDR are separate sort keys of different types. Sorting on the string
        /// compares text, so "10" comes before "9". Sorting on the double gives numeric order, so 9
        /// comes before 10.
        /// </summary>
        private string _CSORTORDR; public string CSORTORDR { get { return _CSORTORDR; } set { SetValue(ref _CSORTORDR, value, nameof(CSORTORDR)); } }
        private double _NSORTORDR; public double NSORTORDR { get { return _NSORTORDR; } set { SetValue(ref _NSORTORDR, value, nameof(NSORTORDR)); } }
        private string _CSUBFLAGNAME; public string CSUBFLAGNAME { get { return _CSUBFLAGNAME; } set { SetValue(ref _CSUBFLAGNAME, value, nameof(CSUBFLAGNAME)); } }
    }
}
