/*
 * What a bill deletion runs with: firm, action and the billing options (BSDA billing, CDSL
 * charges, courier charges merged). Every value goes through SetValue.
 */

namespace BelmeRa.Model.AddOnUtility
{
    public class BillDeletionParamSC : ModelBase<BillDeletionParamSC>
    {
        private string _CENABLEBSDABILLING; public string CENABLEBSDABILLING { get { return _CENABLEBSDABILLING; } set { SetValue(ref _CENABLEBSDABILLING, value, nameof(CENABLEBSDABILLING)); } }
        private string _CINCLUDECDSLCHG; public string CINCLUDECDSLCHG { get { return _CINCLUDECDSLCHG; } set { SetValue(ref _CINCLUDECDSLCHG, value, nameof(CINCLUDECDSLCHG)); } }
        private string _CMERGECOURIERCHARGES; public string CMERGECOURIERCHARGES { get { return _CMERGECOURIERCHARGES; } set { SetValue(ref _CMERGECOURIERCHARGES, value, nameof(CMERGECOURIERCHARGES)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _CUCACT; public string CUCACT { get { return _CUCACT; } set { SetValue(ref _CUCACT, value, nameof(CUCACT)); } }
    }
}
