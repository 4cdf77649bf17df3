/*
 * One transaction line of a client's global bill: the transaction (date, number, type, debit or
 * credit, quantity, counter settlement), the security, the fee charged for it (code, description,
 * rates, total) and the debit, credit and running quantities printed against it.
 */
using System;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Each property stores through the inherited SetValue, passing its field by ref and its name
    /// via nameof, and nothing in the class links one field to another. Paired values are therefore
    /// independent: setting DTRANSACTIONDATE leaves CDTRANSACTIONDATE unchanged, NTRANSACTIONTYPE
    /// and CTRANSACTIONTYPE are set apart, and TOTAL and TOTALQty are not summed here. Whoever
    /// fills a row has to keep each pair consistent.
    /// </summary>
    public class ReportALLTranscationSC : ModelBase<ReportALLTranscationSC>
    {
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private int _NBILLNUMBER; public int NBILLNUMBER { get { return _NBILLNUMBER; } set { SetValue(ref _NBILLNUMBER, value, nameof(NBILLNUMBER)); } }
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// The date held again as text. A string date sorts by its characters, so its order matches
        /// DTRANSACTIONDATE only for a year-first, zero-padded form.
        /// </summary>
        private string _CDTRANSACTIONDATE; public string CDTRANSACTIONDATE { get { return _CDTRANSACTIONDATE; } set { SetValue(ref _CDTRANSACTIONDATE, value, nameof(CDTRANSACTIONDATE)); } }
        /// <summary>
        /// A long here, int in TransactionTypewiseDetailsSC and double in the IPO ISIN statement.
        /// Assigning this value to the other class's int field needs an explicit cast and overflows
        /// above 2,147,483,647.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private int _NTRANSACTIONTYPE; public int NTRANSACTIONTYPE { get { return _NTRANSACTIONTYPE; } set { SetValue(ref _NTRANSACTIONTYPE, value, nameof(NTRANSACTIONTYPE)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CTRANSACTIONTYPEDATA; public string CTRANSACTIONTYPEDATA { get { return _CTRANSACTIONTYPEDATA; } set { SetValue(ref _CTRANSACTIONTYPEDATA, value, nameof(CTRANSACTIONTYPEDATA)); } }
        private string _CTRANSACTIONBILLED; public string CTRANSACTIONBILLED { get { return _CTRANSACTIONBILLED; } set { SetValue(ref _CTRANSACTIONBILLED, value, nameof(CTRANSACTIONBILLED)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// CISINSHORTNAMECODE is a separate string from CISINSHORTNAME and CISINCODE, and nothing
        /// here builds it from them.
        /// </summary>
        private string _CISINSHORTNAMECODE; public string CISINSHORTNAMECODE { get { return _CISINSHORTNAMECODE; } set { SetValue(ref _CISINSHORTNAMECODE, value, nameof(CISINSHORTNAMECODE)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private int _NDRNNUMBER; public int NDRNNUMBER { get { return _NDRNNUMBER; } set { SetValue(ref _NDRNNUMBER, value, nameof(NDRNNUMBER)); } }
        private int _NFEESCODE; public int NFEESCODE { get { return _NFEESCODE; } set { SetValue(ref _NFEESCODE, value, nameof(NFEESCODE)); } }
        private string _CFEESDESCRIPTION; public string CFEESDESCRIPTION { get { return _CFEESDESCRIPTION; } set { SetValue(ref _CFEESDESCRIPTION, value, nameof(CFEESDESCRIPTION)); } }
        /// <summary>
        /// Three separate rates are kept side by side, and TOTAL is a field of its own. No code
        /// here picks among the rates or multiplies a rate by NQUANTITY, so TOTAL is whatever was
        /// assigned.
        /// </summary>
        private double _NRATEAPPLIED; public double NRATEAPPLIED { get { return _NRATEAPPLIED; } set { SetValue(ref _NRATEAPPLIED, value, nameof(NRATEAPPLIED)); } }
        private double _NMANUALRATE; public double NMANUALRATE { get { return _NMANUALRATE; } set { SetValue(ref _NMANUALRATE, value, nameof(NMANUALRATE)); } }
        private double _NCDSLRATEAPPLICABLE; public double NCDSLRATEAPPLICABLE { get { return _NCDSLRATEAPPLICABLE; } set { SetValue(ref _NCDSLRATEAPPLICABLE, value, nameof(NCDSLRATEAPPLICABLE)); } }
        private double _TOTAL; public double TOTAL { get { return _TOTAL; } set { SetValue(ref _TOTAL, value, nameof(TOTAL)); } }
        /// <summary>
        /// Plain doubles, so an unset debit or credit reads as 0, unlike the nullable NDRQTY and
        /// NCRQTY of TransIPOISINStatementReportSC, where null and 0 differ.
        /// </summary>
        private double _NDRQTY; public double NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private double _NCRQTY; public double NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        /// <summary>
        /// TOTALQty is assigned, not computed from NDRQTY and NCRQTY. As a double it carries binary
        /// rounding, so 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        private double _TOTALQty; public double TOTALQty { get { return _TOTALQty; } set { SetValue(ref _TOTALQty, value, nameof(TOTALQty)); } }
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        /// <summary>
        /// Named MAINFLAG here, where TransIPOISINStatementReportSC uses NMAINFLAG; both are int.
        /// </summary>
        private int _MAINFLAG; public int MAINFLAG { get { return _MAINFLAG; } set { SetValue(ref _MAINFLAG, value, nameof(MAINFLAG)); } }
        /// <summary>
        /// Lower-case here but upper-case CFREEORDER on TransIPOISINStatementReportSC, and nameof
        /// hands SetValue the lower-case spelling.
        /// </summary>
        private string _cfreeorder; public string cfreeorder { get { return _cfreeorder; } set { SetValue(ref _cfreeorder, value, nameof(cfreeorder)); } }
    }
}
