/*
 * A report's e-mail subject and body for a firm. Every value goes through SetValue.
 */

namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Each write goes through SetValue under the property's nameof name.
    /// </summary>
    public class EmailTranBodySC : ModelBase<EmailTranBodySC>
    {
        /// <summary>
        /// NFIRMNUMBER and NREPORTCODE are ints and read 0 until set.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NREPORTCODE; public int NREPORTCODE { get { return _NREPORTCODE; } set { SetValue(ref _NREPORTCODE, value, nameof(NREPORTCODE)); } }
        /// <summary>
        /// CREPORTBODY and CREPORTSUBJECT are null until assigned.
        /// </summary>
        private string _CREPORTBODY; public string CREPORTBODY { get { return _CREPORTBODY; } set { SetValue(ref _CREPORTBODY, value, nameof(CREPORTBODY)); } }
        private string _CREPORTSUBJECT; public string CREPORTSUBJECT { get { return _CREPORTSUBJECT; } set { SetValue(ref _CREPORTSUBJECT, value, nameof(CREPORTSUBJECT)); } }
    }
}
