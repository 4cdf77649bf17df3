/*
 * One client (or branch or family) that reports are mailed to. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    /// <summary>
    /// Client, branch and family data share one row, each with its own address: CEMAILADDRESS,
    /// CBREMAILADDRESS and CFMEMAILADDRESS. Nothing in this class picks among them.
    /// </summary>
    public class SendEmailClientSC : ModelBase<SendEmailClientSC>
    {
        /// <summary>
        /// A bool named Metadata; it is false until set.
        /// </summary>
        private bool _Metadata; public bool Metadata { get { return _Metadata; } set { SetValue(ref _Metadata, value, nameof(Metadata)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        /// <summary>
        /// CSENDEMAIL is a string, not a bool, so this class does not limit it to yes or no.
        /// </summary>
        private string _CSENDEMAIL; public string CSENDEMAIL { get { return _CSENDEMAIL; } set { SetValue(ref _CSENDEMAIL, value, nameof(CSENDEMAIL)); } }
        /// <summary>
        /// The branch and family codes sit next to their names further down.
        /// </summary>
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        private string _CEMAILADDRESS; public string CEMAILADDRESS { get { return _CEMAILADDRESS; } set { SetValue(ref _CEMAILADDRESS, value, nameof(CEMAILADDRESS)); } }
        /// <summary>
        /// The branch address is held apart from the client's address.
        /// </summary>
        private string _CBREMAILADDRESS; public string CBREMAILADDRESS { get { return _CBREMAILADDRESS; } set { SetValue(ref _CBREMAILADDRESS, value, nameof(CBREMAILADDRESS)); } }
        /// <summary>
        /// The family address is held apart from the client's address.
        /// </summary>
        private string _CFMEMAILADDRESS; public string CFMEMAILADDRESS { get { return _CFMEMAILADDRESS; } set { SetValue(ref _CFMEMAILADDRESS, value, nameof(CFMEMAILADDRESS)); } }
        private string _CFAMILYNAME; public string CFAMILYNAME { get { return _CFAMILYNAME; } set { SetValue(ref _CFAMILYNAME, value, nameof(CFAMILYNAME)); } }
        private string _CBRANCHNAME; public string CBRANCHNAME { get { return _CBRANCHNAME; } set { SetValue(ref _CBRANCHNAME, value, nameof(CBRANCHNAME)); } }
        /// <summary>
        /// The property has the same name and type as CBRFMCODE in SendBRFMEmailSC.
        /// </summary>
        private string _CBRFMCODE; public string CBRFMCODE { get { return _CBRFMCODE; } set { SetValue(ref _CBRFMCODE, value, nameof(CBRFMCODE)); } }
    }
}
