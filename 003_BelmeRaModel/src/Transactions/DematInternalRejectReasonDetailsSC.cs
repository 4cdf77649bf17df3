/*
 * The reason recorded for an internally rejected request: reason code and text, remarks, the
 * transaction and its client.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Setters forward field, value and nameof name to SetValue from ModelBase. Values are held
    /// exactly as assigned.
    /// </summary>
    public class DematInternalRejectReasonDetailsSC : ModelBase<DematInternalRejectReasonDetailsSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CREASONDESC; public string CREASONDESC { get { return _CREASONDESC; } set { SetValue(ref _CREASONDESC, value, nameof(CREASONDESC)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// NREASONCODE is an int? here but a plain int in DematInternalRejectSC. Copying it there
        /// needs a fallback such as ?? or a call to .Value, and .Value on null throws
        /// InvalidOperationException.
        /// </summary>
        private int? _NREASONCODE; public int? NREASONCODE { get { return _NREASONCODE; } set { SetValue(ref _NREASONCODE, value, nameof(NREASONCODE)); } }
        /// <summary>
        /// NTRANSACTION is a non-nullable int and reads 0 when unset.
        /// </summary>
        private int _NTRANSACTION; public int NTRANSACTION { get { return _NTRANSACTION; } set { SetValue(ref _NTRANSACTION, value, nameof(NTRANSACTION)); } }
    }
}
