/*
 * One entry of the instruction transfer type (with its active flag) list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class InstructionTransferSC : ModelBase<InstructionTransferSC>
    {
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _IsActive; public string IsActive { get { return _IsActive; } set { SetValue(ref _IsActive, value, nameof(IsActive)); } }
        private int _NTRANSFERCODE; public int NTRANSFERCODE { get { return _NTRANSFERCODE; } set { SetValue(ref _NTRANSFERCODE, value, nameof(NTRANSFERCODE)); } }
    }
}
