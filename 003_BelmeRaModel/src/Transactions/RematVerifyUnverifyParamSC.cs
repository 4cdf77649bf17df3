/*
 * The remat verify request: file type, file name and directory, checker, re-checker and dormant
 * checker.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Carries six settings in the same SetValue-backed shape as the row classes. Its property
    /// names and types match RestatVerifyUnverifyParamSC one for one, so values copy between the
    /// two by name without conversion.
    /// </summary>
    public class RematVerifyUnverifyParamSC : ModelBase<RematVerifyUnverifyParamSC>
    {
        private string _Checker; public string Checker { get { return _Checker; } set { SetValue(ref _Checker, value, nameof(Checker)); } }
        private string _DormantChecker; public string DormantChecker { get { return _DormantChecker; } set { SetValue(ref _DormantChecker, value, nameof(DormantChecker)); } }
        private string _FileDirectory; public string FileDirectory { get { return _FileDirectory; } set { SetValue(ref _FileDirectory, value, nameof(FileDirectory)); } }
        private string _FileName; public string FileName { get { return _FileName; } set { SetValue(ref _FileName, value, nameof(FileName)); } }
        /// <summary>
        /// FileType is an int, so a request that never sets it sends 0. SaveInstVerifyParamSC holds
        /// its file type as decimal instead.
        /// </summary>
        private int _FileType; public int FileType { get { return _FileType; } set { SetValue(ref _FileType, value, nameof(FileType)); } }
        private string _Rechecker; public string Rechecker { get { return _Rechecker; } set { SetValue(ref _Rechecker, value, nameof(Rechecker)); } }
    }
}
