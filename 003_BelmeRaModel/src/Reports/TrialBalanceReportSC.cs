/*
 * One account line of the trial balance: opening, debit, credit and closing amounts.
 */

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// An account line whose properties all store through SetValue with their nameof names; no
    /// total is worked out here.
    /// </summary>
    public class TrialBalanceReportSC : ModelBase<TrialBalanceReportSC>
    {
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTSTATUS; public string CCLIENTSTATUS { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value, nameof(CCLIENTSTATUS)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CLDCODE; public string CLDCODE { get { return _CLDCODE; } set { SetValue(ref _CLDCODE, value, nameof(CLDCODE)); } }
        /// <summary>
        /// NCRAMT, NDRAMT, NOPCREDIT and NOPDEBIT are nullable, so a missing amount stays null,
        /// while NNETCRAMT and NNETDRAMT below are plain doubles that read 0 when unset.
        /// </summary>
        private double? _NCRAMT; public double? NCRAMT { get { return _NCRAMT; } set { SetValue(ref _NCRAMT, value, nameof(NCRAMT)); } }
        /// <summary>
        /// NDPID is a long, unlike the int NFIRMNUMBER, and reads 0 until set.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private double? _NDRAMT; public double? NDRAMT { get { return _NDRAMT; } set { SetValue(ref _NDRAMT, value, nameof(NDRAMT)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// nlevelno is a plain int set by whatever fills the row; TrialBalanceReportParamSC carries
        /// its own nlevel, and nothing here links the two.
        /// </summary>
        private int _nlevelno; public int nlevelno { get { return _nlevelno; } set { SetValue(ref _nlevelno, value, nameof(nlevelno)); } }
        /// <summary>
        /// The net amounts are not derived from the debit and credit fields: a row with NDRAMT 500
        /// and NCRAMT 200 keeps NNETDRAMT at 0 until it is set.
        /// </summary>
        private double _NNETCRAMT; public double NNETCRAMT { get { return _NNETCRAMT; } set { SetValue(ref _NNETCRAMT, value, nameof(NNETCRAMT)); } }
        private double _NNETDRAMT; public double NNETDRAMT { get { return _NNETDRAMT; } set { SetValue(ref _NNETDRAMT, value, nameof(NNETDRAMT)); } }
        private double? _NOPCREDIT; public double? NOPCREDIT { get { return _NOPCREDIT; } set { SetValue(ref _NOPCREDIT, value, nameof(NOPCREDIT)); } }
        private double? _NOPDEBIT; public double? NOPDEBIT { get { return _NOPDEBIT; } set { SetValue(ref _NOPDEBIT, value, nameof(NOPDEBIT)); } }
    }
}
