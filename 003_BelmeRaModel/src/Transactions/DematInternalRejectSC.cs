/*
 * One demat request picked for internal rejection, with the client's ledger and billing state and
 * the reason code and remarks that are saved.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// The row mixes request data, client ledger state and the reason to save, all as plain values
    /// routed through SetValue from ModelBase with their nameof names. Nothing in the class
    /// computes one member from another.
    /// </summary>
    public class DematInternalRejectSC : ModelBase<DematInternalRejectSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CCURRENTYEAR, CLASTBILLDATE and CTRANDATE are strings. No parsing or format check
        /// happens here.
        /// </summary>
        private string _CCURRENTYEAR; public string CCURRENTYEAR { get { return _CCURRENTYEAR; } set { SetValue(ref _CCURRENTYEAR, value, nameof(CCURRENTYEAR)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CLASTBILLDATE; public string CLASTBILLDATE { get { return _CLASTBILLDATE; } set { SetValue(ref _CLASTBILLDATE, value, nameof(CLASTBILLDATE)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CREFNO; public string CREFNO { get { return _CREFNO; } set { SetValue(ref _CREFNO, value, nameof(CREFNO)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CTRANDATE; public string CTRANDATE { get { return _CTRANDATE; } set { SetValue(ref _CTRANDATE, value, nameof(CTRANDATE)); } }
        private string _CTRFFROMPOOL; public string CTRFFROMPOOL { get { return _CTRFFROMPOOL; } set { SetValue(ref _CTRFFROMPOOL, value, nameof(CTRFFROMPOOL)); } }
        /// <summary>
        /// DDISSUEDON is non-nullable and reads DateTime.MinValue when unset. DEXECDATE is nullable
        /// and reads null, so the two need different missing-value checks.
        /// </summary>
        private DateTime _DDISSUEDON; public DateTime DDISSUEDON { get { return _DDISSUEDON; } set { SetValue(ref _DDISSUEDON, value, nameof(DDISSUEDON)); } }
        private DateTime? _DEXECDATE; public DateTime? DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        /// <summary>
        /// NCDSLLEDGBAL is a double held as given. Its sign and size are not checked here.
        /// </summary>
        private double _NCDSLLEDGBAL; public double NCDSLLEDGBAL { get { return _NCDSLLEDGBAL; } set { SetValue(ref _NCDSLLEDGBAL, value, nameof(NCDSLLEDGBAL)); } }
        /// <summary>
        /// NVALUE is not computed from NQUANTITY and NCLOSINGRATE. A quantity of 50 at a rate of 10
        /// shows 500 only if the filler assigns it. Because NQUANTITY is nullable, any such product
        /// would also need to handle null.
        /// </summary>
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NLASTTRANSACTION; public int NLASTTRANSACTION { get { return _NLASTTRANSACTION; } set { SetValue(ref _NLASTTRANSACTION, value, nameof(NLASTTRANSACTION)); } }
        private double? _NQUANTITY; public double? NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// NREASONCODE is a plain int, so an unset code reads 0 and cannot be told apart from a
        /// real code 0. DematInternalRejectReasonDetailsSC uses int? for the same value.
        /// </summary>
        private int _NREASONCODE; public int NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        /// <summary>
        /// NRECORDCOUNT is a stored number. It is not derived from the count of any collection in
        /// this class.
        /// </summary>
        private int _NRECORDCOUNT; public int NRECORDCOUNT { get { return _NRECORDCOUNT; } set { SetValue(ref _NRECORDCOUNT, value, nameof(NRECORDCOUNT)); } }
        /// <summary>
        /// NTRANSACTION and NLASTTRANSACTION are independent ints, and no ordering between them is
        /// kept.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
