/*
 * One transaction of the DP57 transaction history comparison, with its status and remarks.
 */
using System;

namespace BelmeRa.Model.Import
{
    /// <summary>
    /// One DP57 transaction laid out for comparison. It holds values only and compares nothing
    /// itself, and the comparison result goes in the inherited CRECORDSTATUS and CREMARKS.
    /// </summary>
    public class TempDp57CompareTransactionsSC : ImportBaseSC
    {
        /// <summary>
        /// A long, so transaction numbers beyond int.MaxValue fit; an unset number reads as 0.
        /// </summary>
        private long _NCDSLTRANSACTIONNO; public long NCDSLTRANSACTIONNO { get { return _NCDSLTRANSACTIONNO; } set { SetValue(ref _NCDSLTRANSACTIONNO, value, nameof(NCDSLTRANSACTIONNO)); } }
        /// <summary>
        /// The BO code and name are set separately, so nothing here keeps the name in step with the
        /// code.
        /// </summary>
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// A double quantity, so fractions are kept.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// A non-nullable DateTime, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DTRANSACTIONDATE; public DateTime DTRANSACTIONDATE { get { return _DTRANSACTIONDATE; } set { SetValue(ref _DTRANSACTIONDATE, value, nameof(DTRANSACTIONDATE)); } }
        /// <summary>
        /// Type, status code and transaction code are three separate strings. None is derived from
        /// another and none is checked here.
        /// </summary>
        private string _CTRANSACTIONTYPE; public string CTRANSACTIONTYPE { get { return _CTRANSACTIONTYPE; } set { SetValue(ref _CTRANSACTIONTYPE, value, nameof(CTRANSACTIONTYPE)); } }
        private string _CTRANSACTIONSTATUSCODE; public string CTRANSACTIONSTATUSCODE { get { return _CTRANSACTIONSTATUSCODE; } set { SetValue(ref _CTRANSACTIONSTATUSCODE, value, nameof(CTRANSACTIONSTATUSCODE)); } }
        private string _CTRANSACTIONCODE; public string CTRANSACTIONCODE { get { return _CTRANSACTIONCODE; } set { SetValue(ref _CTRANSACTIONCODE, value, nameof(CTRANSACTIONCODE)); } }
    }
}
