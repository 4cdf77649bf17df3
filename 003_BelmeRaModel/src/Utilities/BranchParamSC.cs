/*
 * What a branch change is saved with: firm, action, file name and folder. Every value goes
 * through SetValue.
 */

namespace BelmeRa.Model.Utilities
{
    public class BranchParamSC : ModelBase<BranchParamSC>
    {
        private string _Filename; public string Filename { get { return _Filename; } set { SetValue(ref _Filename, value, nameof(Filename)); } }
        private string _UAct; public string UAct { get { return _UAct; } set { SetValue(ref _UAct, value, nameof(UAct)); } }
        private int _INFirmNumber; public int INFirmNumber { get { return _INFirmNumber; } set { SetValue(ref _INFirmNumber, value, nameof(INFirmNumber)); } }
        private string _FileDirectory; public string FileDirectory { get { return _FileDirectory; } set { SetValue(ref _FileDirectory, value, nameof(FileDirectory)); } }
        private string _FinancialYear; public string FinancialYear { get { return _FinancialYear; } set { SetValue(ref _FinancialYear, value, nameof(FinancialYear)); } }
    }
}
