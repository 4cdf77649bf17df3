/*
 * One BO closure instruction shown for verification, with the option and file name the screen
 * sends back when it verifies or re-verifies.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each setter passes its backing field and nameof to the base class's SetValue, and no field
    /// is linked to another. A row's status, options and re-verify value change only when the
    /// caller sets them.
    /// </summary>
    public class BoClosureInstructionVerifySC : ModelBase<BoClosureInstructionVerifySC>
    {
        /// <summary>
        /// CCHECKER and CMAKER are separate strings, and nothing here stops both from holding the
        /// same value.
        /// </summary>
        private string _CCHECKER; public string CCHECKER { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value, nameof(CCHECKER)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCOUNTERBOID; public string CCOUNTERBOID { get { return _CCOUNTERBOID; } set { SetValue(ref _CCOUNTERBOID, value, nameof(CCOUNTERBOID)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// CMAINOPTION and COPTION are two option strings held side by side, with no allowed values
        /// defined here.
        /// </summary>
        private string _CMAINOPTION; public string CMAINOPTION { get { return _CMAINOPTION; } set { SetValue(ref _CMAINOPTION, value, nameof(CMAINOPTION)); } }
        private string _CMAKER; public string CMAKER { get { return _CMAKER; } set { SetValue(ref _CMAKER, value, nameof(CMAKER)); } }
        private string _CMARKETTYPEDESC; public string CMARKETTYPEDESC { get { return _CMARKETTYPEDESC; } set { SetValue(ref _CMARKETTYPEDESC, value, nameof(CMARKETTYPEDESC)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        /// <summary>
        /// CREVERIFY is a string, not a bool, and is null until set.
        /// </summary>
        private string _CREVERIFY; public string CREVERIFY { get { return _CREVERIFY; } set { SetValue(ref _CREVERIFY, value, nameof(CREVERIFY)); } }
        /// <summary>
        /// CSERIALNO is text, so serials such as "10" and "9" order as text unless they are parsed.
        /// </summary>
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CSTATUSFLAG; public string CSTATUSFLAG { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value, nameof(CSTATUSFLAG)); } }
        /// <summary>
        /// DDATEOFISSUE and DEXECUTIONDATE are non-nullable, so an instruction with no execution
        /// date set reads as DateTime.MinValue, not null.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private DateTime _DEXECUTIONDATE; public DateTime DEXECUTIONDATE { get { return _DEXECUTIONDATE; } set { SetValue(ref _DEXECUTIONDATE, value, nameof(DEXECUTIONDATE)); } }
        /// <summary>
        /// NCLOSINGRATE, NQUANTITY and NVALUE are independent doubles, and NVALUE is not computed
        /// from the other two. For 100 units at 25.5, NVALUE is 2550 only if the caller sets it so.
        /// </summary>
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private int _NENTRYMETHOD; public int NENTRYMETHOD { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value, nameof(NENTRYMETHOD)); } }
        /// <summary>
        /// NFIRMNUMBER is int both here and in BoClosureInstructionVerifySCParam, so it copies
        /// across without a cast. CFILENAME and COPTION likewise share their names and string type
        /// with that request class.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NIMPBATCHNO; public int NIMPBATCHNO { get { return _NIMPBATCHNO; } set { SetValue(ref _NIMPBATCHNO, value, nameof(NIMPBATCHNO)); } }
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private int _NSUBTRANSACTION; public int NSUBTRANSACTION { get { return _NSUBTRANSACTION; } set { SetValue(ref _NSUBTRANSACTION, value, nameof(NSUBTRANSACTION)); } }
        /// <summary>
        /// NTRANSACTION and NSUBTRANSACTION are non-nullable ints that read 0 when unset.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
