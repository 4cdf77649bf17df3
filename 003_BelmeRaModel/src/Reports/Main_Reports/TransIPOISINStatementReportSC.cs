/*
 * One transaction of the ISIN transaction statement: client, ISIN, type, debit/credit quantities with the running balance, and the group and sort keys of the report.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Each property keeps its value in the private field beside it and writes only through the
    /// inherited SetValue, which gets that field by ref and the property's own name via nameof, so
    /// a rename keeps the two in step. Nothing here computes one field from another. NBALQTY is not
    /// derived from NDRQTY and NCRQTY, and CCLIENTNAMECODE is not built from CCLIENTNAME, so
    /// whoever fills a row sets each one.
    /// </summary>
    public class TransIPOISINStatementReportSC : ModelBase<TransIPOISINStatementReportSC>
    {
        /// <summary>
        /// An INDEX never assigned reads as 0, the int default, so an unset row and one given 0
        /// look the same by this value.
        /// </summary>
        private int _INDEX; public int INDEX { get { return _INDEX; } set { SetValue(ref _INDEX, value, nameof(INDEX)); } }
        /// <summary>
        /// Nullable, unlike NQUANTITY, so a missing balance stays null rather than 0. C# lifted
        /// arithmetic carries the null: NBALQTY + 50 is null while NBALQTY is null, so sums need ??
        /// 0 or GetValueOrDefault.
        /// </summary>
        private double? _NBALQTY; public double? NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        private string _CCDSLDESCRIPTION; public string CCDSLDESCRIPTION { get { return _CCDSLDESCRIPTION; } set { SetValue(ref _CCDSLDESCRIPTION, value, nameof(CCDSLDESCRIPTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        private string _CFREEORDER; public string CFREEORDER { get { return _CFREEORDER; } set { SetValue(ref _CFREEORDER, value, nameof(CFREEORDER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        /// <summary>
        /// A plain DateTime, so an unset date reads as DateTime.MinValue and sorts ahead of every
        /// real transaction.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// Held as double here, while TransactionTypewiseDetailsSC types the same name as int and
        /// ReportALLTranscationSC as long, so moving it between them needs a cast. A double keeps
        /// whole numbers exact only up to 2^53.
        /// </summary>
        private double _NCDSLTRANSACTIONNO; public double NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private double? _NCRQTY; public double? NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        /// <summary>
        /// Like NCRQTY, this is nullable here, whereas ReportALLTranscationSC keeps NDRQTY and
        /// NCRQTY as plain doubles that default to 0.
        /// </summary>
        private double? _NDRQTY; public double? NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        private int _NMAINFLAG; public int NMAINFLAG { get { return _NMAINFLAG; } set { SetValue(ref _NMAINFLAG, value, nameof(NMAINFLAG)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CTRANSACTIONTYPENAME; public string CTRANSACTIONTYPENAME { get { return _CTRANSACTIONTYPENAME; } set { SetValue(ref _CTRANSACTIONTYPENAME, value, nameof(CTRANSACTIONTYPENAME)); } }
        private string _CCLIENTNAMECODE; public string CCLIENTNAMECODE { get { return _CCLIENTNAMECODE; } set { SetValue(ref _CCLIENTNAMECODE, value, nameof(CCLIENTNAMECODE)); } }
        private string _CGrIndex; public string CGrIndex { get { return _CGrIndex; } set { SetValue(ref _CGrIndex, value, nameof(CGrIndex)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CFEESMAINCODE; public string CFEESMAINCODE { get { return _CFEESMAINCODE; } set { SetValue(ref _CFEESMAINCODE, value, nameof(CFEESMAINCODE)); } }
    }
}
