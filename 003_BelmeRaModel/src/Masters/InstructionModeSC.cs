/*
 * One entry of the instruction mode list kept in the category master: its code and
 * description, as listed and saved by CategoryMasterDAL.
 */

namespace BelmeRa.Model.Masters
{
    public class InstructionModeSC : ModelBase<InstructionModeSC>
    {
        private string _CINSTMODEDESC; public string CINSTMODEDESC { get { return _CINSTMODEDESC; } set { SetValue(ref _CINSTMODEDESC, value, nameof(CINSTMODEDESC)); } }
        private int _NINSTMODE; public int NINSTMODE { get { return _NINSTMODE; } set { SetValue(ref _NINSTMODE, value, nameof(NINSTMODE)); } }
    }
}
