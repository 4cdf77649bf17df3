/*
 * The error details written back on a demat request: code, date, status, remarks and import file.
 */
namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// All six members are strings passed through SetValue from ModelBase with their nameof names.
    /// Any of them left unset reads null.
    /// </summary>
    public class DematParamSC : ModelBase<DematParamSC>
    {
        private string _ErrorCode; public string ErrorCode { get { return _ErrorCode; } set { SetValue(ref _ErrorCode, value, nameof(ErrorCode)); } }
        /// <summary>
        /// ErrorDate is text, not a DateTime, so no date validation or parsing takes place in this
        /// class.
        /// </summary>
        private string _ErrorDate; public string ErrorDate { get { return _ErrorDate; } set { SetValue(ref _ErrorDate, value, nameof(ErrorDate)); } }
        private string _ErrorRemark; public string ErrorRemark { get { return _ErrorRemark; } set { SetValue(ref _ErrorRemark, value, nameof(ErrorRemark)); } }
        private string _ErrorStatus; public string ErrorStatus { get { return _ErrorStatus; } set { SetValue(ref _ErrorStatus, value, nameof(ErrorStatus)); } }
        private string _GeneralRemarks; public string GeneralRemarks { get { return _GeneralRemarks; } set { SetValue(ref _GeneralRemarks, value, nameof(GeneralRemarks)); } }
        private string _ImportFileName; public string ImportFileName { get { return _ImportFileName; } set { SetValue(ref _ImportFileName, value, nameof(ImportFileName)); } }
    }
}
