/*
 * The reason recorded for a rejected instruction: reason code and text, remarks and transaction.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// NREASONCODE and CREASONDESC are independent. The text is not looked up from the code in this
    /// class.
    /// </summary>
    public class InstructionRejectReasonDetailsSC : ModelBase<InstructionRejectReasonDetailsSC>
    {
        private string _CREASONDESC; public string CREASONDESC { get { return _CREASONDESC; } set { SetValue(ref _CREASONDESC, value, nameof(CREASONDESC)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// An unset reason code reads as 0, the same as an explicit code 0.
        /// </summary>
        private int _NREASONCODE; public int NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        /// <summary>
        /// The transaction number defaults to 0 when never assigned.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
