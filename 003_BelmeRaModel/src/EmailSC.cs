/*
 * A mail to send: sender, recipients (to, copy, blind copy), subject, body, attachment and whether
 * it is the error-log mail.
 */
namespace BelmeRa.Model
{
    public class EmailSC : ModelBase<EmailSC>
    {
        /// <summary>
        /// Sender and recipients are plain strings. The To, CC and BCC lines each hold a single
        /// string that this class neither splits nor checks, so how several addresses are separated
        /// is left to the code that sends the mail.
        /// </summary>
        private string _EmailAddressFrom; public string EmailAddressFrom { get { return _EmailAddressFrom; } set { SetValue(ref _EmailAddressFrom, value, nameof(EmailAddressFrom)); } }
        private string _EmailAddressTo; public string EmailAddressTo { get { return _EmailAddressTo; } set { SetValue(ref _EmailAddressTo, value, nameof(EmailAddressTo)); } }
        private string _EmailAddressCC; public string EmailAddressCC { get { return _EmailAddressCC; } set { SetValue(ref _EmailAddressCC, value, nameof(EmailAddressCC)); } }
        private string _EmailAddressBCC; public string EmailAddressBCC { get { return _EmailAddressBCC; } set { SetValue(ref _EmailAddressBCC, value, nameof(EmailAddressBCC)); } }
        private string _EmailSubject; public string EmailSubject { get { return _EmailSubject; } set { SetValue(ref _EmailSubject, value, nameof(EmailSubject)); } }
        private string _EmailBody; public string EmailBody { get { return _EmailBody; } set { SetValue(ref _EmailBody, value, nameof(EmailBody)); } }
        /// <summary>
        /// One string, so a mail as modelled here carries at most one attachment reference.
        /// </summary>
        private string _EmailAttachment; public string EmailAttachment { get { return _EmailAttachment; } set { SetValue(ref _EmailAttachment, value, nameof(EmailAttachment)); } }
        /// <summary>
        /// A bool that is false on a new instance, so a mail counts as an ordinary one unless this
        /// is set.
        /// </summary>
        private bool _IsSendingErrorLogMail; public bool IsSendingErrorLogMail { get { return _IsSendingErrorLogMail; } set { SetValue(ref _IsSendingErrorLogMail, value, nameof(IsSendingErrorLogMail)); } }
    }
}
