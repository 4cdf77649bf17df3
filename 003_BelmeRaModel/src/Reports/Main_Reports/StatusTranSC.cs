/*
 * One instruction of the status of transactions reports: slip, dates, transaction and sub-transaction, client, ISIN, quantities, settlement, counter account, users, status and error texts.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// This one row type fills all four lists of StatusofTransactionsSC and of
    /// StatusofTransactionDetailEODSC, so a member added here appears in every list of both
    /// holders.
    /// </summary>
    public class StatusTranSC : ModelBase<StatusTranSC>
    {
        /// <summary>
        /// NSERIALNO is a long here, while the POA types keep CSERIALNO as text. Matching rows
        /// across them needs a conversion, and a text serial loses its leading zeros when parsed to
        /// long ("007" becomes 7).
        /// </summary>
        private long _NSERIALNO; public long NSERIALNO { get { return _NSERIALNO; } set { SetValue(ref _NSERIALNO, value, nameof(NSERIALNO)); } }
        /// <summary>
        /// Both dates are non-nullable, so unset ones read as DateTime.MinValue.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are ints that read 0 until set.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// NQUANTITY and NQUANTITYPASSED are nullable, so no quantity (null) differs from 0. C#
        /// arithmetic on them gives null when either side is null; for example, 100 minus null is
        /// null, not 100.
        /// </summary>
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double? _NQUANTITYPASSED; public double? NQUANTITYPASSED { get { return _NQUANTITYPASSED; } set { SetValue(ref _NQUANTITYPASSED, value, nameof(NQUANTITYPASSED)); } }
        /// <summary>
        /// NENTRYMETHOD (int) and CENTRYMETHOD (text) are stored separately; nothing here keeps
        /// them in step.
        /// </summary>
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// Reads 0 when unset, like the other int fields of this row.
        /// </summary>
        private int _NBATCHNO; public int NBATCHNO { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value, nameof(NBATCHNO)); } }
        private string _CEARLYPAYINBOID; public string CEARLYPAYINBOID { get { return _CEARLYPAYINBOID; } set { SetValue(ref _CEARLYPAYINBOID, value, nameof(CEARLYPAYINBOID)); } }
        private string _CINSTRUCTIONREFERENCENO; public string CINSTRUCTIONREFERENCENO { get { return _CINSTRUCTIONREFERENCENO; } set { SetValue(ref _CINSTRUCTIONREFERENCENO, value, nameof(CINSTRUCTIONREFERENCENO)); } }
        /// <summary>
        /// CMAKER, CCHECKER and CRECHECKER are three independent user texts; any of them can be
        /// null while the others are set.
        /// </summary>
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        /// <summary>
        /// CCOUNTERCDSLBOID, CCOUNTERBOID and CCOUNTERDPID are separate counter fields, each filled
        /// or left null on its own.
        /// </summary>
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The holder types also carry NFILETYPE; the row's value and the holder's value are
        /// separate fields and can differ.
        /// </summary>
        private int _NFILETYPE; public int NFILETYPE { get { return _NFILETYPE; } set { SetValue(ref _NFILETYPE, value, nameof(NFILETYPE)); } }
        /// <summary>
        /// CRECOSERIALNO is text and separate from the long NSERIALNO; nothing here links them.
        /// </summary>
        private string _CRECOSERIALNO; public string CRECOSERIALNO { get { return _CRECOSERIALNO; } set { SetValue(ref _CRECOSERIALNO, value, nameof(CRECOSERIALNO)); } }
        private string _CSEQUENCENO; public string CSEQUENCENO { get { return _CSEQUENCENO; } set { SetValue(ref _CSEQUENCENO, value, nameof(CSEQUENCENO)); } }
        private string _CTYPESF; public string CTYPESF { get { return _CTYPESF; } set { SetValue(ref _CTYPESF, value, nameof(CTYPESF)); } }
        private string _CENTRYMETHOD; public string CENTRYMETHOD { get { return _CENTRYMETHOD; } set { SetValue(ref _CENTRYMETHOD, value, nameof(CENTRYMETHOD)); } }
        private string _CRECOSLIPSTATUS; public string CRECOSLIPSTATUS { get { return _CRECOSLIPSTATUS; } set { SetValue(ref _CRECOSLIPSTATUS, value, nameof(CRECOSLIPSTATUS)); } }
        private string _CINSTRUCTIONTYPE; public string CINSTRUCTIONTYPE { get { return _CINSTRUCTIONTYPE; } set { SetValue(ref _CINSTRUCTIONTYPE, value, nameof(CINSTRUCTIONTYPE)); } }
        /// <summary>
        /// CSTATUSSUCESS and CSTATUSFLAG are free text; their values are not defined here.
        /// </summary>
        private string _CSTATUSSUCESS; public string CSTATUSSUCESS { get { return _CSTATUSSUCESS; } set { SetValue(ref _CSTATUSSUCESS, value, nameof(CSTATUSSUCESS)); } }
        /// <summary>
        /// The four numbered error texts and CERRORDESC below them are five separate fields, and
        /// none is built from the others here, so showing every error means reading each one.
        /// </summary>
        private string _CERRORDESC1; public string CERRORDESC1 { get { return _CERRORDESC1; } set { SetValue(ref _CERRORDESC1, value, nameof(CERRORDESC1)); } }
        private string _CERRORDESC2; public string CERRORDESC2 { get { return _CERRORDESC2; } set { SetValue(ref _CERRORDESC2, value, nameof(CERRORDESC2)); } }
        private string _CERRORDESC3; public string CERRORDESC3 { get { return _CERRORDESC3; } set { SetValue(ref _CERRORDESC3, value, nameof(CERRORDESC3)); } }
        private string _CERRORDESC4; public string CERRORDESC4 { get { return _CERRORDESC4; } set { SetValue(ref _CERRORDESC4, value, nameof(CERRORDESC4)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        private string _CERRORDESC; public string CERRORDESC { get { return _CERRORDESC; } set { SetValue(ref _CERRORDESC, value, nameof(CERRORDESC)); } }
    }
}
