/*
 * One entry of the bona fide flag list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class BonafiedFlagMasterSC : ModelBase<BonafiedFlagMasterSC>
    {
        private string _CBONAFIDEDESC; public string CBONAFIDEDESC { get { return _CBONAFIDEDESC; } set { SetValue(ref _CBONAFIDEDESC, value, nameof(CBONAFIDEDESC)); } }
        private string _CBONAFIDEFLAG; public string CBONAFIDEFLAG { get { return _CBONAFIDEFLAG; } set { SetValue(ref _CBONAFIDEFLAG, value, nameof(CBONAFIDEFLAG)); } }
    }
}
