/*
 * The demat/destat verify request: file type, import file name and directory, checker, re-checker
 * and dormant checker.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds only inputs. Each setter passes through the base class's SetValue under its nameof
    /// name, and no property is checked here for null, empty or range.
    /// </summary>
    public class DematVerifyUnVerifyParamSC : ModelBase<DematVerifyUnVerifyParamSC>
    {
        private string _Checker; public string Checker { get { return _Checker; } set { SetValue(ref _Checker, value, nameof(Checker)); } }
        private string _DormantChecker; public string DormantChecker { get { return _DormantChecker; } set { SetValue(ref _DormantChecker, value, nameof(DormantChecker)); } }
        /// <summary>
        /// FileDirectory and ImportFileName are kept apart, and this class does not join them into
        /// a path.
        /// </summary>
        private string _FileDirectory; public string FileDirectory { get { return _FileDirectory; } set { SetValue(ref _FileDirectory, value, nameof(FileDirectory)); } }
        /// <summary>
        /// FileType is a plain int with no enum or range check, so an unset request carries 0.
        /// </summary>
        private int _FileType; public int FileType { get { return _FileType; } set { SetValue(ref _FileType, value, nameof(FileType)); } }
        private string _ImportFileName; public string ImportFileName { get { return _ImportFileName; } set { SetValue(ref _ImportFileName, value, nameof(ImportFileName)); } }
        private string _ReChecker; public string ReChecker { get { return _ReChecker; } set { SetValue(ref _ReChecker, value, nameof(ReChecker)); } }
    }
}
