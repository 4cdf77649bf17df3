/*
 * Builds and sends e-mail in two ways. SendMail hands recipients, one attachment, subject and body
 * to MAPI. The SendEmail overloads build a System.Net.Mail message and send it through SmtpClient,
 * with settings from either a configuration SmtpSection or an SmtpSetting object. Attachment names
 * from callers are joined onto fixed folders under the application base directory and passed
 * through GetPathInFolder, which rejects paths that resolve outside that folder. The synchronous
 * overload logs failures through ErrorBLL instead of throwing, while the asynchronous one reports
 * status through a string set by its completion handler.
 */
using System;
using System.Web;
using System.IO;
using System.Net;
using BLL.Helpers;
using BelmeRa.Model.Helpers;
using BelmeRa.Model;

namespace BLL
{
    public sealed class SendMailBLL
    {
        /// <summary>
        /// Set by every logging catch block in SendEmail and read in its finally block to decide
        /// whether the error-log text file is kept. Nothing in this class resets it, so once set it
        /// stays set for the instance.
        /// </summary>
        private bool _ErrorWhileSending = false;

       

        /// <summary>
        /// This method is used for sending mail message outlook.
        /// </summary>
        /// <param name="vEmailSC"> EmailSC class for sending mail data</param>
        /// <returns>Return string</returns>
        public string SendMail(EmailSC vEmailSC,string FullFileName)
        {
            // MAPI calls run in the order recipients, attachment, send. Any failure is wrapped in
            // CustomException, and on success the returned string is always empty.
            MAPI mapiold = new MAPI();
            string mRetMessage = string.Empty;
            try
            {
                mapiold.AddRecipientTo(vEmailSC.EmailAddressTo);
                mapiold.AddRecipientCC(vEmailSC.EmailAddressCC);
               mapiold.AddAttachment(FullFileName);
                mapiold.SendMailPopup(vEmailSC.EmailSubject, vEmailSC.EmailBody);
            }
            catch (Exception e)
            {
                throw new CustomException(e);
            }

            return mRetMessage;
        }

        /// <summary>
        /// This method sends email using SmtpClient Class.
        /// </summary>
        /// <param name="vEmailSC">EmailSC Class is used to substitute values</param>
        /// <returns>Returns True If Successfully Email Sent Else False</returns>
        public bool SendEmail(EmailSC vEmailSC, System.Net.Configuration.SmtpSection vSmtpSection = null)
        {
            System.Configuration.Configuration _webConfig = null;
            System.Net.Mail.MailMessage _email = null;
            System.Net.Configuration.SmtpSection _smtpSection = null;
            try
            {
                // Error-log mails read SMTP settings from the application's own web configuration,
                // which needs a current HTTP request. Other mails use the caller's section, and a
                // null section there fails at the SmtpClient setup and is only logged.
                if (vEmailSC.IsSendingErrorLogMail)
                {
                    _webConfig = System.Web.Configuration.WebConfigurationManager.OpenWebConfiguration(System.Web.HttpContext.Current.Request.ApplicationPath);
                    // Takes the first section of the first group under system.net, so the result
                    // depends on the order of those entries in configuration.
                    _smtpSection = (System.Net.Configuration.SmtpSection)_webConfig.GetSectionGroup("system.net").SectionGroups[0].Sections[0];
                }
                else
                    _smtpSection = vSmtpSection;

                // Overwrites any sender the caller set on vEmailSC with the EmailFromAddress app
                // setting.
                vEmailSC.EmailAddressFrom = System.Configuration.ConfigurationManager.AppSettings["EmailFromAddress"];

                _email = new System.Net.Mail.MailMessage();
                _email.From = new System.Net.Mail.MailAddress(vEmailSC.EmailAddressFrom);

                if (vEmailSC.EmailAddressTo == null)
                {
                    string _programmersList = string.Empty;
                    _programmersList = System.Configuration.ConfigurationManager.AppSettings["ProgrammersList"];
                    string[] _prorammerEmailList = _programmersList.Split(';');

                    foreach (var _to in _prorammerEmailList)
                    {
                        _email.To.Add(new System.Net.Mail.MailAddress(_to));
                    }
                }
                else
                    _email.To.Add(vEmailSC.EmailAddressTo);

                if (!string.IsNullOrWhiteSpace(vEmailSC.EmailAddressBCC))
                    _email.Bcc.Add(new System.Net.Mail.MailAddress(vEmailSC.EmailAddressBCC));

                if (!string.IsNullOrWhiteSpace(vEmailSC.EmailAddressCC))
                    _email.CC.Add(new System.Net.Mail.MailAddress(vEmailSC.EmailAddressCC));

                _email.Subject = vEmailSC.EmailSubject;
                _email.Body = vEmailSC.EmailBody;
                _email.IsBodyHtml = false;
                if (vEmailSC.EmailAttachment != null)
                {
                    // Error-log mails attach the given path as it is. Other mails treat the value
                    // as comma-separated file names under Log\Uploads, so "a.pdf,b.txt" attaches
                    // two files, and spaces around names are not trimmed.
                    if (vEmailSC.IsSendingErrorLogMail)
                        _email.Attachments.Add(new System.Net.Mail.Attachment(vEmailSC.EmailAttachment));
                    else
                    {
                        string fl = string.Empty;
                        string[] attachFiles = vEmailSC.EmailAttachment.Split(',');


                        foreach (var f in attachFiles)
                        {
                            fl = string.Format("{0}\\Log\\Uploads\\{1}", AppDomain.CurrentDomain.BaseDirectory, f);
                            // GetPathInFolder rebuilds the formatted path, and its GetFullPath
                            // call also collapses any doubled separator. A name such as "..\x.txt"
                            // that escapes Log\Uploads throws and is logged instead of attached.
                            fl = GetPathInFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Uploads"), fl);
                            _email.Attachments.Add(new System.Net.Mail.Attachment(fl));

                        }
                    }
                }
                bool _sslEnable = false;
                if (System.Configuration.ConfigurationManager.AppSettings["EnableSsl"] != null)
                {
                    _sslEnable = System.Configuration.ConfigurationManager.AppSettings["EnableSsl"].ToLower() == "true" ? true : false;
                }
                var _smtp = new System.Net.Mail.SmtpClient
                {
                    Host = _smtpSection.Network.Host,
                    Port = _smtpSection.Network.Port,
                    EnableSsl = _sslEnable,
                    UseDefaultCredentials = false, 
                   
                    Credentials = new System.Net.NetworkCredential(_smtpSection.Network.UserName, _smtpSection.Network.Password)
                };
               
                _email.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;

                _smtp.Send(_email);

            }
            catch (System.Net.Mail.SmtpFailedRecipientsException _smtpFailException)
            {
                // SmtpFailedRecipientsException derives from SmtpException, so its handler has to
                // come first. All three handlers log the same way under "No User" and make the
                // method return false.
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + _smtpFailException.Message, _smtpFailException, "No User"));
                return false;
            }
            catch (System.Net.Mail.SmtpException _smtpException)
            {
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + _smtpException.Message, _smtpException, "No User"));
                return false;
            }
            catch (Exception _exp)
            {
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + _exp.Message, _exp, "No User"));
                return false;
            }
            catch
            {
                throw;
            }
            finally
            {
                // The message is disposed before the file deletes below, which releases the
                // attachment streams that would otherwise keep the zip open.
                if (_email != null)
                    _email.Dispose();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // For error-log mails the zip is always deleted. The text file of the same name
                // (err.zip gives err.txt) is deleted only when no error was recorded, so a failed
                // send leaves the text log in place.
                if (vEmailSC.IsSendingErrorLogMail)
                {
                    if (System.IO.File.Exists(vEmailSC.EmailAttachment))
                        System.IO.File.Delete(vEmailSC.EmailAttachment);

                    if (!_ErrorWhileSending)
                    {
                        if (System.IO.File.Exists(vEmailSC.EmailAttachment.Replace(".zip", ".txt")))
                            System.IO.File.Delete(vEmailSC.EmailAttachment.Replace(".zip", ".txt"));
                    }
                }
            }
            return true;
        }

        public string SendEmail(EmailSC vEmailSC, SmtpSetting mSmtpSetting, bool vIsthtml = false, bool VAttachement = false)
        {
            string mattchfileName = string.Empty;
            // With VAttachement set, EmailAttachment is a bare name under Log\Updates with ".pdf"
            // added, so "inv1" becomes the base directory plus Log\Updates\inv1.pdf, checked by
            // GetPathInFolder.
            if (VAttachement)
            {
                mattchfileName = string.Format("{0}Log\\Updates\\" + vEmailSC.EmailAttachment + ".pdf",
                              AppDomain.CurrentDomain.BaseDirectory);
                mattchfileName = GetPathInFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Updates"), mattchfileName);
            }
            System.Net.Mail.SmtpClient sc = new System.Net.Mail.SmtpClient(mSmtpSetting.CHOSTNAME
                                           , mSmtpSetting.NPORTNO);
            sc.Credentials = new NetworkCredential(mSmtpSetting.CHOSTUSERNAME, mSmtpSetting.CHOSTPASSWORD, mSmtpSetting.CDOMAINNAME);
            sc.EnableSsl = mSmtpSetting.ENABLESSL;
            string Error = string.Empty;
            sc.Timeout = 300000;
            Error = "Send";
            System.Threading.ManualResetEvent mSent = new System.Threading.ManualResetEvent(false);
            // Runs when the asynchronous send completes. It stores either the error message or
            // "Send" in the captured Error variable, disposes the client in every case and then
            // lets the waiting method return.
            sc.SendCompleted += (Src, obj) =>
            {
                try
                {
                    if (obj.Error != null)
                    {
                        Error = obj.Error.Message;
                    }
                    else
                    {
                        Error = "Send";
                    }
                }
                catch (Exception e)
                {
                    throw new CustomException(e);
                }
                finally
                {

                    (Src as System.Net.Mail.SmtpClient).Dispose();
                    mSent.Set();
                }
            };
            System.Net.Mail.MailMessage _email = new System.Net.Mail.MailMessage();
            _email.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;
            _email.From = new System.Net.Mail.MailAddress(mSmtpSetting.CHOSTEMAILID);
            _email.To.Add(vEmailSC.EmailAddressTo);
            _email.Priority = System.Net.Mail.MailPriority.High;
            _email.Subject = vEmailSC.EmailSubject;
            _email.Body = vEmailSC.EmailBody;
            if (mattchfileName != string.Empty && mattchfileName != null)
            {
                _email.Attachments.Add(new System.Net.Mail.Attachment(mattchfileName));
            }
            if (vIsthtml)
                _email.IsBodyHtml = vIsthtml;
            // The CC address is passed as the SendAsync user token, not added as a recipient. The
            // method waits for the handler, so the returned Error is the send's own result.
            sc.SendAsync(_email, vEmailSC.EmailAddressCC);
            mSent.WaitOne();

            return Error;
        }

        /// <summary>
        /// Resolves vPath to a full path and returns it only if it lies inside vFolder, comparing
        /// without regard to case. The folder gets exactly one trailing separator, so a sibling
        /// such as Log\UploadsOld does not pass the prefix test for Log\Uploads.
        /// </summary>
        private static string GetPathInFolder(string vFolder, string vPath)
        {
            string _folder = Path.GetFullPath(vFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string _fullPath = Path.GetFullPath(vPath);
            if (!_fullPath.StartsWith(_folder, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("Attachment path is outside the attachment folder.");
            return _fullPath;
        }
    }
}
