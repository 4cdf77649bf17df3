/*
 * One transaction of the transaction-type-wise report: client, ISIN, transaction type, quantity and the client's codes.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Properties store through the inherited SetValue with the field by ref and the name via
    /// nameof, so the names passed include the lower-case ones exactly as spelled, such as
    /// nclosingrate and cdpname. Every number here is a non-nullable value type, so a missing value
    /// reads as 0 and cannot be told from a real zero. Strings stay null until set.
    /// </summary>
    public class TransactionTypewiseDetailsSC : ModelBase<TransactionTypewiseDetailsSC>
    {
        /// <summary>
        /// Unset, this reads as DateTime.MinValue, which sorts before every real date.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// Typed int here, but double and long under the same name in the IPO ISIN statement and
        /// the global bill rows. An int tops out at 2,147,483,647, so a larger number from those
        /// classes does not fit.
        /// </summary>
        private int _NCDSLTRANSACTIONNO; public int NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CDRCR; public string CDRCR { get { return _CDRCR; } set { SetValue(ref _CDRCR, value, nameof(CDRCR)); } }
        /// <summary>
        /// A double, so quantities are not limited to whole numbers, and an unset quantity reads as
        /// 0.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// CSETTLENO is text, so comparisons go by string order, where "10" comes before "9".
        /// </summary>
        private string _CSETTLENO; public string CSETTLENO { get { return _CSETTLENO; } set { SetValue(ref _CSETTLENO, value, nameof(CSETTLENO)); } }
        private string _CTRANSTATUS; public string CTRANSTATUS { get { return _CTRANSTATUS; } set { SetValue(ref _CTRANSTATUS, value, nameof(CTRANSTATUS)); } }
        private string _CCOUNTERDP; public string CCOUNTERDP { get { return _CCOUNTERDP; } set { SetValue(ref _CCOUNTERDP, value, nameof(CCOUNTERDP)); } }
        private string _CCOUNTERBENID; public string CCOUNTERBENID { get { return _CCOUNTERBENID; } set { SetValue(ref _CCOUNTERBENID, value, nameof(CCOUNTERBENID)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CCATYPEDESC; public string CCATYPEDESC { get { return _CCATYPEDESC; } set { SetValue(ref _CCATYPEDESC, value, nameof(CCATYPEDESC)); } }
        /// <summary>
        /// NDIVINTAMT and NDIVIDEND, like nclosingrate and namt, are doubles, so sums carry binary
        /// rounding: 0.1 + 0.2 gives 0.30000000000000004. Round totals before printing or comparing
        /// them.
        /// </summary>
        private double _NDIVINTAMT; public double NDIVINTAMT { get { return _NDIVINTAMT; } set { SetValue(ref _NDIVINTAMT, value, nameof(NDIVINTAMT)); } }
        private double _NDIVIDEND; public double NDIVIDEND { get { return _NDIVIDEND; } set { SetValue(ref _NDIVIDEND, value, nameof(NDIVIDEND)); } }
        private string _CCUSTOMERSTATUS; public string CCUSTOMERSTATUS { get { return _CCUSTOMERSTATUS; } set { SetValue(ref _CCUSTOMERSTATUS, value, nameof(CCUSTOMERSTATUS)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private double _nclosingrate; public double nclosingrate { get { return _nclosingrate; } set { SetValue(ref _nclosingrate, value, nameof(nclosingrate)); } }
        /// <summary>
        /// namt is a field of its own. Nothing in this class works it out from nclosingrate and
        /// NQUANTITY, so it holds only what is assigned.
        /// </summary>
        private double _namt; public double namt { get { return _namt; } set { SetValue(ref _namt, value, nameof(namt)); } }
        private string _ctrantypedescription; public string ctrantypedescription { get { return _ctrantypedescription; } set { SetValue(ref _ctrantypedescription, value, nameof(ctrantypedescription)); } }
        private string _cdpname; public string cdpname { get { return _cdpname; } set { SetValue(ref _cdpname, value, nameof(cdpname)); } }
    }
}
