/*
 * One client of the client finance report: codes, opening and period debit/credit, free balance,
 * net debit/credit and the final balance as text ("100.01 Dr", empty when nil), mobile numbers.
 */
namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// The properties follow the shared pattern of a backing field plus SetValue called with the
    /// nameof name.
    /// </summary>
    public class ClientFinanceSC : ModelBase<ClientFinanceSC>
    {
        /// <summary>
        /// NDPID is a long. The client codes below (CACCOUNTCODE, CLDCLIENTCODE, branch, family,
        /// group, CROCODE) are strings and are null when unset.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CLDCLIENTCODE; public string CLDCLIENTCODE { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value, nameof(CLDCLIENTCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CGROUPCODE; public string CGROUPCODE { get { return _CGROUPCODE; } set { SetValue(ref _CGROUPCODE, value, nameof(CGROUPCODE)); } }
        private string _CROCODE; public string CROCODE { get { return _CROCODE; } set { SetValue(ref _CROCODE, value, nameof(CROCODE)); } }
        /// <summary>
        /// The opening and period amounts are nullable doubles, so a missing amount is null rather
        /// than 0. In C#, 250 plus a null double? gives null, so totals over these columns must map
        /// null to zero to reach 250.
        /// </summary>
        private double? _NOPDEBIT; public double? NOPDEBIT { get { return _NOPDEBIT; } set { SetValue(ref _NOPDEBIT, value, nameof(NOPDEBIT)); } }
        private double? _NOPCREDIT; public double? NOPCREDIT { get { return _NOPCREDIT; } set { SetValue(ref _NOPCREDIT, value, nameof(NOPCREDIT)); } }
        private double? _NDRAMT; public double? NDRAMT { get { return _NDRAMT; } set { SetValue(ref _NDRAMT, value, nameof(NDRAMT)); } }
        private double? _NCRAMT; public double? NCRAMT { get { return _NCRAMT; } set { SetValue(ref _NCRAMT, value, nameof(NCRAMT)); } }
        private double? _NFREEBAL; public double? NFREEBAL { get { return _NFREEBAL; } set { SetValue(ref _NFREEBAL, value, nameof(NFREEBAL)); } }
        private double? _NAMOUNT; public double? NAMOUNT { get { return _NAMOUNT; } set { SetValue(ref _NAMOUNT, value, nameof(NAMOUNT)); } }
        /// <summary>
        /// NCLPERCENT is a nullable double, and nothing in this class derives it from the amounts.
        /// </summary>
        private double? _NCLPERCENT; public double? NCLPERCENT { get { return _NCLPERCENT; } set { SetValue(ref _NCLPERCENT, value, nameof(NCLPERCENT)); } }
        /// <summary>
        /// CMOBILENUMBER1 and CCLIENTMOBNO are separate strings, each set on its own.
        /// </summary>
        private string _CMOBILENUMBER1; public string CMOBILENUMBER1 { get { return _CMOBILENUMBER1; } set { SetValue(ref _CMOBILENUMBER1, value, nameof(CMOBILENUMBER1)); } }
        /// <summary>
        /// Unlike the amounts above, NNETDRAMT and NNETCRAMT are not nullable and read 0 when
        /// unset. A zero here cannot be told apart from a value that was never filled.
        /// </summary>
        private double _NNETDRAMT; public double NNETDRAMT { get { return _NNETDRAMT; } set { SetValue(ref _NNETDRAMT, value, nameof(NNETDRAMT)); } }
        private double _NNETCRAMT; public double NNETCRAMT { get { return _NNETCRAMT; } set { SetValue(ref _NNETCRAMT, value, nameof(NNETCRAMT)); } }
        /// <summary>
        /// Although it has an N prefix, NFINALAMOUNT is a string holding a formatted balance. It
        /// cannot be summed or compared as a number until the number is parsed back out and its
        /// suffix removed.
        /// </summary>
        private string _NFINALAMOUNT; public string NFINALAMOUNT { get { return _NFINALAMOUNT; } set { SetValue(ref _NFINALAMOUNT, value, nameof(NFINALAMOUNT)); } }
        private string _CCLIENTMOBNO; public string CCLIENTMOBNO { get { return _CCLIENTMOBNO; } set { SetValue(ref _CCLIENTMOBNO, value, nameof(CCLIENTMOBNO)); } }
    }
}
