/*
 * What a CAS file deletion runs with: firm and option. Every value goes through SetValue.
 */

namespace BelmeRa.Model.AddOnUtility
{
    public class CASFileDeletionParamSC : ModelBase<CASFileDeletionParamSC>
    {
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
    }
}
