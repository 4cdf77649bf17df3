/*
 * The bill generation request: firm, bill period, generation and posting dates, frequency, action,
 * narration, selected clients and the billing switches.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Every setter stores through the base class's SetValue, and no date, flag or client list is
    /// checked here. The order of dBillStartDate and dBillEndDate, and how they relate to
    /// dBillGenDate and dBillPostDate, are left to the caller.
    /// </summary>
    public class BillGenerationParamSC : ModelBase<BillGenerationParamSC>
    {
        /// <summary>
        /// These three billing switches repeat those in BillAmendmentParamSC with the same names
        /// and string type, so a value copied between the two requests keeps its form.
        /// </summary>
        private string _CENABLEBSDABILLING; public string CENABLEBSDABILLING { get { return _CENABLEBSDABILLING; } set { SetValue(ref _CENABLEBSDABILLING, value, nameof(CENABLEBSDABILLING)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CINCLUDECDSLCHG; public string CINCLUDECDSLCHG { get { return _CINCLUDECDSLCHG; } set { SetValue(ref _CINCLUDECDSLCHG, value, nameof(CINCLUDECDSLCHG)); } }
        private string _CMERGECOURIERCHARGES; public string CMERGECOURIERCHARGES { get { return _CMERGECOURIERCHARGES; } set { SetValue(ref _CMERGECOURIERCHARGES, value, nameof(CMERGECOURIERCHARGES)); } }
        private string _CNARRATION; public string CNARRATION { get { return _CNARRATION; } set { SetValue(ref _CNARRATION, value, nameof(CNARRATION)); } }
        private string _CUCACT; public string CUCACT { get { return _CUCACT; } set { SetValue(ref _CUCACT, value, nameof(CUCACT)); } }
        private string _CWRITEHIT; public string CWRITEHIT { get { return _CWRITEHIT; } set { SetValue(ref _CWRITEHIT, value, nameof(CWRITEHIT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NFLAG and nBillFrequency are plain ints that read 0 when unset, and the class defines no
        /// named values for them.
        /// </summary>
        private int _NFLAG; public int NFLAG { get { return _NFLAG; } set { SetValue(ref _NFLAG, value, nameof(NFLAG)); } }
        /// <summary>
        /// UDSClients holds the selected clients as one string, not a list, so its format is set by
        /// the code that fills and reads it.
        /// </summary>
        private string _UDSClients; public string UDSClients { get { return _UDSClients; } set { SetValue(ref _UDSClients, value, nameof(UDSClients)); } }
        private string _cAction; public string cAction { get { return _cAction; } set { SetValue(ref _cAction, value, nameof(cAction)); } }
        /// <summary>
        /// All six dates in this class are non-nullable DateTime, so any date left unset reads as
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _dBillEndDate; public DateTime dBillEndDate { get { return _dBillEndDate; } set { SetValue(ref _dBillEndDate, value, nameof(dBillEndDate)); } }
        private DateTime _dBillGenDate; public DateTime dBillGenDate { get { return _dBillGenDate; } set { SetValue(ref _dBillGenDate, value, nameof(dBillGenDate)); } }
        private DateTime _dBillPostDate; public DateTime dBillPostDate { get { return _dBillPostDate; } set { SetValue(ref _dBillPostDate, value, nameof(dBillPostDate)); } }
        private DateTime _dBillStartDate; public DateTime dBillStartDate { get { return _dBillStartDate; } set { SetValue(ref _dBillStartDate, value, nameof(dBillStartDate)); } }
        private DateTime _dFinEndDate; public DateTime dFinEndDate { get { return _dFinEndDate; } set { SetValue(ref _dFinEndDate, value, nameof(dFinEndDate)); } }
        private DateTime _dtobfromDate; public DateTime dtobfromDate { get { return _dtobfromDate; } set { SetValue(ref _dtobfromDate, value, nameof(dtobfromDate)); } }
        private int _nBillFrequency; public int nBillFrequency { get { return _nBillFrequency; } set { SetValue(ref _nBillFrequency, value, nameof(nBillFrequency)); } }
    }
}
