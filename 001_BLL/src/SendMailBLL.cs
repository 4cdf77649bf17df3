/*
 * Sends mail through a MAPI compose window, or over SMTP either synchronously with settings from
 * web.config and appSettings, or asynchronously with settings from a SmtpSetting record.
 * Attachment names from callers are resolved under the Log\Uploads or Log\Updates folder and
 * checked by EnsurePathInFolder before being attached, while error-log mails attach a full path as
 * given. The synchronous sender logs failures through ErrorBLL instead of throwing, and records
 * them in an instance flag that decides which error-log files are deleted afterwards.
 */
using System;
using System.Net.Mail;
using System.Net.Configuration;
using System.Web.Configuration;
using System.Configuration;
using System.Web;
using Model;
using System.ComponentModel;
using System.Net;
using BLL.Helpers;



namespace BLL
{
    public sealed class SendMailBLL
    {
        /// <summary>
        /// Set to true by any failure in the synchronous SendEmail; while it is false, a successful
        /// error-log send also deletes the matching .txt log.
        /// </summary>
        private bool _ErrorWhileSending = false;

        /// <summary>
        /// Adds To and CC recipients and the single attachment at FullFileName, then opens the
        /// compose window; the returned string is always empty, and any failure surfaces as a
        /// CustomException wrapping the original.
        /// </summary>
        public string SendMail(EmailSC vEmailSC, string FullFileName)
        {
            MAPI vMapi = new MAPI();
            string vResultValue = string.Empty;
            try
            {

                vMapi.AddRecipientTo(vEmailSC.EmailAddressTo);
                vMapi.AddRecipientCC(vEmailSC.EmailAddressCC);
                vMapi.AddAttachment(FullFileName);

                vMapi.SendMailPopup(vEmailSC.EmailSubject, vEmailSC.EmailBody);
            }
            catch (Exception ex)
            {
                throw new CustomException(ex);
            }

            return vResultValue;
        }

        /// <summary>
        /// Failures are logged with user "No User" rather than thrown, so the method returns true
        /// on every path that does not throw from the finally block.
        /// </summary>
        public bool SendEmail(EmailSC vEmailSC, SmtpSection vSmtpSection = null)
        {
            Configuration rootWebConfig = null;
            MailMessage objMail = null;
            SmtpSection smtpSection = null;
            try
            {
                if (vEmailSC.IsSendingErrorLogMail)
                {
                    // Error-log mails need the smtp section to be the first section of the first
                    // group under system.net in web.config; other mails use vSmtpSection, which
                    // must be non-null or the client setup below fails into the logged catch.
                    rootWebConfig = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath);
                    // Get section.
                    smtpSection = (SmtpSection)rootWebConfig.GetSectionGroup("system.net").SectionGroups[0].Sections[0];
                }
                else
                    smtpSection = vSmtpSection;


                // The sender always comes from the EmailFromAddress setting, overwriting the
                // caller's EmailAddressFrom.
                vEmailSC.EmailAddressFrom = ConfigurationManager.AppSettings["EmailFromAddress"];

                objMail = new MailMessage();
                objMail.From = new MailAddress(vEmailSC.EmailAddressFrom);

                // With no To address the mail goes to every entry of the semicolon-separated
                // ProgrammersList, so "dev1@host;dev2@host" gives two recipients; an empty entry,
                // as from a trailing semicolon, makes MailAddress throw and the send ends in the
                // logged catch.
                if (vEmailSC.EmailAddressTo == null)
                {
                    string programmerlist = ConfigurationManager.AppSettings["ProgrammersList"];
                    string[] ProgrammerMailIdList = programmerlist.Split(';');


                    foreach (string progmailid in ProgrammerMailIdList)
                    {
                        objMail.To.Add(new MailAddress(progmailid));
                    }
                }
                else
                    objMail.To.Add(vEmailSC.EmailAddressTo);

                //Adding bcc
                if (!string.IsNullOrWhiteSpace(vEmailSC.EmailAddressBCC))
                    objMail.Bcc.Add(new MailAddress(vEmailSC.EmailAddressBCC));

                if (!string.IsNullOrWhiteSpace(vEmailSC.EmailAddressCC))
                    objMail.CC.Add(new MailAddress(vEmailSC.EmailAddressCC));

                objMail.Subject = vEmailSC.EmailSubject;
                objMail.Body = vEmailSC.EmailBody;
                objMail.IsBodyHtml = false;

                if (vEmailSC.EmailAttachment != null)
                {
                    // For error-log mails EmailAttachment is one full path; otherwise it is a
                    // comma-separated list of file names.
                    if (vEmailSC.IsSendingErrorLogMail == true)
                         objMail.Attachments.Add(new Attachment(vEmailSC.EmailAttachment));

                    else
                    {
                        string vFullFilePath = string.Empty;

                        // Each name is joined to Log\Uploads and must still resolve inside it, so
                        // "a.pdf,b.pdf" attaches two files while "..\web.config" throws
                        // UnauthorizedAccessException, which is logged like any other failure.
                        string[] vAttachmentFileslist = vEmailSC.EmailAttachment.Split(',');
                        foreach (string vAttachmentFiles in vAttachmentFileslist)
                        {
                            vFullFilePath = String.Format("{0}\\Log\\Uploads\\{1}", AppDomain.CurrentDomain.BaseDirectory, vAttachmentFiles);
                            EnsurePathInFolder(String.Format("{0}\\Log\\Uploads", AppDomain.CurrentDomain.BaseDirectory), vFullFilePath);
                            objMail.Attachments.Add(new Attachment(vFullFilePath));
                        }
                    }
                }


                bool IsSsl = false;
                // Only "true" in any letter case enables SSL; a missing or different value leaves
                // it off.
                if (ConfigurationManager.AppSettings["EnableSsl"] != null)
                    IsSsl = (ConfigurationManager.AppSettings["EnableSsl"].ToLower() == "true") ? true : false;

                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient
                {
                    Host = smtpSection.Network.Host,
                    Port = smtpSection.Network.Port,
                    EnableSsl = IsSsl,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(smtpSection.Network.UserName, smtpSection.Network.Password)
                };

                objMail.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

                smtp.Send(objMail);
            }
            catch (System.Net.Mail.SmtpFailedRecipientsException ex)
            {
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + ex.Message, ex, "No User"));
            }
            catch (System.Net.Mail.SmtpException ex)
            {
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + ex.Message, ex, "No User"));
            }
            catch (Exception ex)
            {
                _ErrorWhileSending = true;
                ErrorBLL.WriteErrorLog(ErrorBLL.ErrorLogPath(), ErrorBLL.FormatError("SendMailError : Message :- " + ex.Message, ex, "No User"));
            }
            catch
            {
                throw;
            }
            finally
            {
                // Disposing the message also disposes its attachments, closing their file streams
                // before the files are deleted below.
                if (objMail != null)
                    objMail.Dispose();

                GC.Collect();
                GC.WaitForPendingFinalizers();

                // After an error-log mail the zip attachment is always removed; its .txt
                // counterpart, named by replacing ".zip", so "err.zip" maps to "err.txt", is
                // removed only while no send on this instance has failed.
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


        /// <summary>
        /// Waits for the asynchronous send and returns error, which the completion handler sets to
        /// the failure message or "Send" before it disposes the client and the message.
        /// </summary>
        public string SendEmail(EmailSC vEmailSC, Model.Helpers.SmtpSetting mSmtpSetting, bool vIsthtml = false, bool VAttachement = false)
        {

            string vFullFilePath = string.Empty;

            if (VAttachement)
            {
                // With VAttachement set, EmailAttachment is a name without extension, so "report"
                // becomes BaseDirectory + Log\Updates\report.pdf, checked to stay inside that
                // folder.
                vFullFilePath = String.Format("{0}Log\\Updates\\" + vEmailSC.EmailAttachment + ".pdf", AppDomain.CurrentDomain.BaseDirectory);
                EnsurePathInFolder(String.Format("{0}Log\\Updates", AppDomain.CurrentDomain.BaseDirectory), vFullFilePath);

            }

            SmtpClient sc = new SmtpClient(mSmtpSetting.CHOSTNAME, mSmtpSetting.NPORTNO);
            sc.Credentials = new NetworkCredential(mSmtpSetting.CHOSTUSERNAME, mSmtpSetting.CHOSTPASSWORD, mSmtpSetting.CDOMAINNAME);
            sc.EnableSsl = mSmtpSetting.ENABLESSL;
            string error = string.Empty;
            // 300000 milliseconds is five minutes.
            sc.Timeout = 300000;

            error = "Send";
            System.Threading.ManualResetEvent mSent = new System.Threading.ManualResetEvent(false);
            sc.SendCompleted += new SendCompletedEventHandler(delegate(object Src, AsyncCompletedEventArgs obj)
            {
                try
                {

                    if (obj.Error != null)
                    {
                        error = obj.Error.Message;

                    }
                    else
                    {
                        error = "Send";
                    }
                }
                catch (Exception ex)
                {
                    throw new CustomException(ex);
                }
                finally
                {
                    (Src as SmtpClient).Dispose();
                    (obj.UserState as MailMessage).Dispose();
                    mSent.Set();
                }
            });

            MailMessage msg = new MailMessage();
            msg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
            msg.From = new MailAddress(mSmtpSetting.CHOSTEMAILID);
            msg.To.Add(vEmailSC.EmailAddressTo);
            msg.Priority = System.Net.Mail.MailPriority.High;
            msg.Subject = vEmailSC.EmailSubject;
            msg.Body = vEmailSC.EmailBody;


            if (vFullFilePath != string.Empty && vFullFilePath != null)
            {
                msg.Attachments.Add(new Attachment(vFullFilePath));

            }

            if (vIsthtml)
                msg.IsBodyHtml = vIsthtml;

            if (!string.IsNullOrWhiteSpace(vEmailSC.EmailAddressCC))
                msg.CC.Add(vEmailSC.EmailAddressCC);

            sc.SendAsync(msg, msg);
            mSent.WaitOne();

            return error;


        }

        /// <summary>
        /// Resolves both paths to absolute form and requires the file path to start with the folder
        /// plus exactly one trailing separator, ignoring case; the separator keeps a sibling such
        /// as Log\Uploads2\x from passing as inside Log\Uploads.
        /// </summary>
        private static void EnsurePathInFolder(string vFolder, string vFilePath)
        {
            string vBaseFolder = System.IO.Path.GetFullPath(vFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            string vFullPath = System.IO.Path.GetFullPath(vFilePath);
            if (!vFullPath.StartsWith(vBaseFolder, StringComparison.OrdinalIgnoreCase))
                throw new UnauthorizedAccessException("The attachment path lies outside the attachment folder.");
        }
    }
}
