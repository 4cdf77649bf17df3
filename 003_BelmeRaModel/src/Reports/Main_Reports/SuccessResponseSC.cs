/*
 * One instruction of the POA instruction list as sent and answered: slip, dates, client, ISIN, quantities passed and short, CM or counter account, error code.
 */
using System;

namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Rows of this type sit inside ReportPOANormalInstListSC.SuccessResponceList. Many fields
    /// share names and types with that class, but there is no inheritance or copy code between
    /// them, so values have to be copied field by field.
    /// </summary>
    public class SuccessResponseSC : ModelBase<SuccessResponseSC>
    {
        /// <summary>
        /// Null until set, like every string field here.
        /// </summary>
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        private string _CSERIALNO; public string CSERIALNO { get { return _CSERIALNO; } set { SetValue(ref _CSERIALNO, value, nameof(CSERIALNO)); } }
        /// <summary>
        /// Non-nullable dates; unset ones read as DateTime.MinValue.
        /// </summary>
        private DateTime _DISSUEDATE; public DateTime DISSUEDATE { get { return _DISSUEDATE; } set { SetValue(ref _DISSUEDATE, value, nameof(DISSUEDATE)); } }
        private DateTime _DEXECDATE; public DateTime DEXECDATE { get { return _DEXECDATE; } set { SetValue(ref _DEXECDATE, value, nameof(DEXECDATE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINNAME; public string CISINNAME { get { return _CISINNAME; } set { SetValue(ref _CISINNAME, value, nameof(CISINNAME)); } }
        /// <summary>
        /// Unlike StatusTranSC, these quantities are non-nullable, so a missing one reads 0.
        /// NQTYDIFF is stored, not computed: with NQUANTITY 100 and NQTYPASS 60 it holds whatever
        /// was set, not 40 automatically.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private double _NQTYPASS; public double NQTYPASS { get { return _NQTYPASS; } set { SetValue(ref _NQTYPASS, value, nameof(NQTYPASS)); } }
        private double _NQTYDIFF; public double NQTYDIFF { get { return _NQTYDIFF; } set { SetValue(ref _NQTYDIFF, value, nameof(NQTYDIFF)); } }
        private string _CINSTREFNO; public string CINSTREFNO { get { return _CINSTREFNO; } set { SetValue(ref _CINSTREFNO, value, nameof(CINSTREFNO)); } }
        private string _CEXCHANGEID; public string CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        /// <summary>
        /// CCMID and the counter fields CCOUNTERDPID and CCOUNTERCDSLBOID are independent; nothing
        /// here requires one kind or the other to be set.
        /// </summary>
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private string _CMARKETTYPE; public string CMARKETTYPE { get { return _CMARKETTYPE; } set { SetValue(ref _CMARKETTYPE, value, nameof(CMARKETTYPE)); } }
        /// <summary>
        /// A single error-code text, unlike the several error-text fields of StatusTranSC.
        /// </summary>
        private string _CERRORCODE; public string CERRORCODE { get { return _CERRORCODE; } set { SetValue(ref _CERRORCODE, value, nameof(CERRORCODE)); } }
        private string _CCOUNTERDPID; public string CCOUNTERDPID { get { return _CCOUNTERDPID; } set { SetValue(ref _CCOUNTERDPID, value, nameof(CCOUNTERDPID)); } }
        private string _CCOUNTERCDSLBOID; public string CCOUNTERCDSLBOID { get { return _CCOUNTERCDSLBOID; } set { SetValue(ref _CCOUNTERCDSLBOID, value, nameof(CCOUNTERCDSLBOID)); } }
        /// <summary>
        /// An int that reads 0 until set, the same type as StatusTranSC.NTRANSACTION.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
        private string _CEXCHANGECODE; public string CEXCHANGECODE { get { return _CEXCHANGECODE; } set { SetValue(ref _CEXCHANGECODE, value, nameof(CEXCHANGECODE)); } }
        /// <summary>
        /// Also present on the parent ReportPOANormalInstListSC; the two are set independently.
        /// </summary>
        private string _CLBLPOALIST; public string CLBLPOALIST { get { return _CLBLPOALIST; } set { SetValue(ref _CLBLPOALIST, value, nameof(CLBLPOALIST)); } }
    }
}
