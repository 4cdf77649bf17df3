/*
 * One transaction printed on a client's transaction statement.
 */
using System;


namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Unlike vwRptGlobBillTranAllSC, this row carries balance and per-side quantities (NBAL,
    /// NBALQTY, NCRQTY, NDRQTY) instead of fee and rate fields, and it holds dTransactiondate as a
    /// DateTime.
    /// </summary>
    public class vwRptTranAllSC : ModelBase<vwRptTranAllSC>
    {
        private string _cCdslDescription; public string cCdslDescription { get { return _cCdslDescription; } set { SetValue(ref _cCdslDescription, value, nameof(cCdslDescription)); } }
        private string _cClientBoId; public string cClientBoId { get { return _cClientBoId; } set { SetValue(ref _cClientBoId, value, nameof(cClientBoId)); } }
        /// <summary>
        /// Property names mix case (CCOUNTERSETTLEMENTID and NBAL beside cIsincode and nQuantity),
        /// and nameof passes each name to SetValue exactly as spelt.
        /// </summary>
        private string _CCOUNTERSETTLEMENTID; public string CCOUNTERSETTLEMENTID { get { return _CCOUNTERSETTLEMENTID; } set { SetValue(ref _CCOUNTERSETTLEMENTID, value, nameof(CCOUNTERSETTLEMENTID)); } }
        private string _cDrCr; public string cDrCr { get { return _cDrCr; } set { SetValue(ref _cDrCr, value, nameof(cDrCr)); } }
        /// <summary>
        /// cdTransactiondate is a string while dTransactiondate below is a DateTime; the two are
        /// set separately and nothing here keeps them equal.
        /// </summary>
        private string _cdTransactiondate; public string cdTransactiondate { get { return _cdTransactiondate; } set { SetValue(ref _cdTransactiondate, value, nameof(cdTransactiondate)); } }
        private string _cfreeorder; public string cfreeorder { get { return _cfreeorder; } set { SetValue(ref _cfreeorder, value, nameof(cfreeorder)); } }
        private string _cIsincode; public string cIsincode { get { return _cIsincode; } set { SetValue(ref _cIsincode, value, nameof(cIsincode)); } }
        private string _cIsinShortname; public string cIsinShortname { get { return _cIsinShortname; } set { SetValue(ref _cIsinShortname, value, nameof(cIsinShortname)); } }
        private string _cIsinshortnamecode; public string cIsinshortnamecode { get { return _cIsinshortnamecode; } set { SetValue(ref _cIsinshortnamecode, value, nameof(cIsinshortnamecode)); } }
        private string _cTransactiontype; public string cTransactiontype { get { return _cTransactiontype; } set { SetValue(ref _cTransactiontype, value, nameof(cTransactiontype)); } }
        private string _cTransactionTypedata; public string cTransactionTypedata { get { return _cTransactionTypedata; } set { SetValue(ref _cTransactionTypedata, value, nameof(cTransactionTypedata)); } }
        private DateTime _dTransactiondate; public DateTime dTransactiondate { get { return _dTransactiondate; } set { SetValue(ref _dTransactiondate, value, nameof(dTransactiondate)); } }
        /// <summary>
        /// Spelt mainflag here but Mainflag in the other transaction rows, so code that matches
        /// names case-sensitively treats them as different.
        /// </summary>
        private int _mainflag; public int mainflag { get { return _mainflag; } set { SetValue(ref _mainflag, value, nameof(mainflag)); } }
        /// <summary>
        /// NBAL is a plain double that reads 0 until set, while NBALQTY beside it is nullable and
        /// can be null.
        /// </summary>
        private double _NBAL; public double NBAL { get { return _NBAL; } set { SetValue(ref _NBAL, value, nameof(NBAL)); } }
        private double? _NBALQTY; public double? NBALQTY { get { return _NBALQTY; } set { SetValue(ref _NBALQTY, value, nameof(NBALQTY)); } }
        /// <summary>
        /// A string here, though vwRptGlobBillTranAllSC holds the same name as a long, so a number
        /// like 12345 arrives as the text "12345" and compares as text.
        /// </summary>
        private string _nCdslTransactionNo; public string nCdslTransactionNo { get { return _nCdslTransactionNo; } set { SetValue(ref _nCdslTransactionNo, value, nameof(nCdslTransactionNo)); } }
        /// <summary>
        /// NCRQTY and NDRQTY are nullable, so a difference such as NCRQTY - NDRQTY gives null when
        /// either side is null (50 - null), while 50 - 0 gives 50.
        /// </summary>
        private double? _NCRQTY; public double? NCRQTY { get { return _NCRQTY; } set { SetValue(ref _NCRQTY, value, nameof(NCRQTY)); } }
        private long _nDrnNumber; public long nDrnNumber { get { return _nDrnNumber; } set { SetValue(ref _nDrnNumber, value, nameof(nDrnNumber)); } }
        private double? _NDRQTY; public double? NDRQTY { get { return _NDRQTY; } set { SetValue(ref _NDRQTY, value, nameof(NDRQTY)); } }
        private int _nFirmnumber; public int nFirmnumber { get { return _nFirmnumber; } set { SetValue(ref _nFirmnumber, value, nameof(nFirmnumber)); } }
        private int _nFlag; public int nFlag { get { return _nFlag; } set { SetValue(ref _nFlag, value, nameof(nFlag)); } }
        private double _nQuantity; public double nQuantity { get { return _nQuantity; } set { SetValue(ref _nQuantity, value, nameof(nQuantity)); } }
    }
}
