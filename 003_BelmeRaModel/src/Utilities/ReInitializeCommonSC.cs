/*
 * One instruction of a batch to re-initialize. Every value goes through SetValue.
 */
using System;

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// One row mixes instruction identity (type, serial number, date), client, security, market,
    /// counterparty and quantity fields. Each setter only hands its value and nameof the property
    /// to SetValue, so no field is derived from another.
    /// </summary>
    public class ReInitializeCommonSC : ModelBase<ReInitializeCommonSC>
    {
        /// <summary>
        /// The instruction type is a free string.
        /// </summary>
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// The serial number is a long, while the quantity and the transaction numbers below are
        /// ints.
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// A non-nullable DateTime, so an unset execution date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// The ISIN code and short name are both strings and are set separately.
        /// </summary>
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CFILLER1; public string CFILLER1 { get { return _CFILLER1; } set { SetValue(ref _CFILLER1, value, nameof(CFILLER1)); } }
        /// <summary>
        /// The market type description and the settlement type are free strings.
        /// </summary>
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        /// <summary>
        /// The counter BO id and counter DP id are both strings here, whereas LdDematSC holds a DP
        /// id as a long.
        /// </summary>
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        /// <summary>
        /// The quantity is an int, so it holds at most 2,147,483,647; LdDematSC keeps its
        /// quantities as doubles.
        /// </summary>
        private int _NQUANTITY; public int NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// The transaction and sub-transaction numbers are ints, set independently.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// CMAKER is a plain string.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
    }
}
