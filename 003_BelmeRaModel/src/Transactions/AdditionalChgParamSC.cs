/*
 * One additional-charges entry and the filters of the additional-charges screen. It is a
 * ReportBaseSC, which holds the firm, financial year, period, file name and the client, family,
 * branch and group filters; this class adds the entry's fees code, amounts, description and the
 * CDSL trade numbers.
 */
using System;
using BelmeRa.Model.Reports;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each property below stores its value by passing its private backing field by ref and its
    /// nameof name to SetValue, which this class reaches through ReportBaseSC. One instance
    /// therefore carries both a single entry and the screen's filters, and the entry fields are set
    /// the same way as the inherited filter fields.
    /// </summary>
    public class AdditionalChgParamSC : ReportBaseSC
    {
        private string _CTRANSACTIONBILLED; public string CTRANSACTIONBILLED { get { return _CTRANSACTIONBILLED; } set { SetValue(ref _CTRANSACTIONBILLED, value, nameof(CTRANSACTIONBILLED)); } }
        /// <summary>
        /// NOLDAMOUNT is decimal while nAmount is double?, and C# has no implicit conversion
        /// between decimal and double. Comparing an old amount with a new one therefore needs an
        /// explicit cast, plus a HasValue check on nAmount first.
        /// </summary>
        private decimal _NOLDAMOUNT; public decimal NOLDAMOUNT { get { return _NOLDAMOUNT; } set { SetValue(ref _NOLDAMOUNT, value, nameof(NOLDAMOUNT)); } }
        private string _cClientboid; public string cClientboid { get { return _cClientboid; } set { SetValue(ref _cClientboid, value, nameof(cClientboid)); } }
        private string _cClientname; public string cClientname { get { return _cClientname; } set { SetValue(ref _cClientname, value, nameof(cClientname)); } }
        private string _cDescription; public string cDescription { get { return _cDescription; } set { SetValue(ref _cDescription, value, nameof(cDescription)); } }
        private string _cFeesDesc; public string cFeesDesc { get { return _cFeesDesc; } set { SetValue(ref _cFeesDesc, value, nameof(cFeesDesc)); } }
        private string _cUact; public string cUact { get { return _cUact; } set { SetValue(ref _cUact, value, nameof(cUact)); } }
        private string _ccdsldesc; public string ccdsldesc { get { return _ccdsldesc; } set { SetValue(ref _ccdsldesc, value, nameof(ccdsldesc)); } }
        private string _cchargesdesc; public string cchargesdesc { get { return _cchargesdesc; } set { SetValue(ref _cchargesdesc, value, nameof(cchargesdesc)); } }
        private string _cstatus; public string cstatus { get { return _cstatus; } set { SetValue(ref _cstatus, value, nameof(cstatus)); } }
        /// <summary>
        /// dTrandate is a non-nullable DateTime, so an entry whose date was never set reads as
        /// DateTime.MinValue (1 January 0001) rather than null.
        /// </summary>
        private DateTime _dTrandate; public DateTime dTrandate { get { return _dTrandate; } set { SetValue(ref _dTrandate, value, nameof(dTrandate)); } }
        /// <summary>
        /// nAmount and nCdslcharge are nullable, so null stays distinct from an entered 0.
        /// ncdslAmount further down is a plain double and reads 0 either way.
        /// </summary>
        private double? _nAmount; public double? nAmount { get { return _nAmount; } set { SetValue(ref _nAmount, value, nameof(nAmount)); } }
        private double? _nCdslcharge; public double? nCdslcharge { get { return _nCdslcharge; } set { SetValue(ref _nCdslcharge, value, nameof(nCdslcharge)); } }
        private int _nFeescode; public int nFeescode { get { return _nFeescode; } set { SetValue(ref _nFeescode, value, nameof(nFeescode)); } }
        private double _ncdslAmount; public double ncdslAmount { get { return _ncdslAmount; } set { SetValue(ref _ncdslAmount, value, nameof(ncdslAmount)); } }
        /// <summary>
        /// Both CDSL numbers are long, so values above int's limit of 2,147,483,647 fit; nFeescode
        /// above is only an int.
        /// </summary>
        private long _ncdsltradeno; public long ncdsltradeno { get { return _ncdsltradeno; } set { SetValue(ref _ncdsltradeno, value, nameof(ncdsltradeno)); } }
        private long _ncdsltransactionno; public long ncdsltransactionno { get { return _ncdsltransactionno; } set { SetValue(ref _ncdsltransactionno, value, nameof(ncdsltransactionno)); } }
    }
}
