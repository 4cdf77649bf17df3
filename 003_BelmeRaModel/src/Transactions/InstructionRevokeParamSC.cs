/*
 * The instruction revoke request: firm, file type, file name and action.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each property keeps its value in its own private field and sets it only through the
    /// inherited SetValue. SetValue gets the field by reference and the property's name from
    /// nameof, so renaming a property also changes the name SetValue receives.
    /// </summary>
    public class InstructionRevokeParamSC : ModelBase<InstructionRevokeParamSC>
    {
        private string _FileName; public string FileName { get { return _FileName; } set { SetValue(ref _FileName, value, nameof(FileName)); } }
        private int _FileType; public int FileType { get { return _FileType; } set { SetValue(ref _FileType, value, nameof(FileType)); } }
        private int _FirmNumber; public int FirmNumber { get { return _FirmNumber; } set { SetValue(ref _FirmNumber, value, nameof(FirmNumber)); } }
        private string _ICUACT; public string ICUACT { get { return _ICUACT; } set { SetValue(ref _ICUACT, value, nameof(ICUACT)); } }
    }
}
