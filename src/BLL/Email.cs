/*
 * Sends HTML mail over SMTP with the settings' account as sender. Each SendMail overload builds
 * one client through GetSmtpClient, gets one message per recipient from GetMailMessages, adds the
 * attachment to each message and sends the messages one after another. The overloads differ only
 * in the attachment source: file paths, a byte array or a caller's MemoryStream. Any exception is
 * caught and becomes a false return with its text in errorMessage, and messages sent before the
 * failure stay sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Mail;
using System.Net;
using ZBTools.Model;
using System.IO;

namespace ZBTools.BLL
{
    /// <summary>
    /// 邮件发送通用函数
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// Builds a client for network delivery to the configured host and port that logs in with
        /// the account and password; the callers dispose it after their send loop.
        /// </summary>
        private static SmtpClient GetSmtpClient(SMTPSettingsModel model)
        {
            SmtpClient smtpServer = new SmtpClient();
            smtpServer.DeliveryMethod = SmtpDeliveryMethod.Network;
            //配置SMTP信息
            smtpServer.Host = model.Host;
            smtpServer.Port = model.Port;
            //与服务器通讯的认证信息
            smtpServer.Credentials = new NetworkCredential(model.Account, model.Password);
            return smtpServer;
        }
        /// <summary>
        /// Builds one separate message per recipient rather than one message with many To entries,
        /// so each recipient sees only their own address; sender, subject and body are the same for
        /// all.
        /// </summary>
        private static MailMessage[] GetMailMessages(string mailFrom, string MailsTo, string Mailtitle, string MailBody)
        {
            //若有多个邮箱                      
            List<MailMessage> list = new List<MailMessage>(64);
            string[] mailToArray = MailsTo.Split(';');
            if (mailToArray == null || mailToArray.Length <= 1)
            {
                mailToArray = MailsTo.Split('；');
            }
            MailMessage mailMsg;
            // An empty entry, for example from a trailing separator, makes the MailAddress
            // constructor throw; the exception reaches the caller's catch and the whole send
            // reports false.
            foreach (string mailTo in mailToArray)
            {
                mailMsg = new MailMessage();
                //指定发送方地址
                mailMsg.From = new MailAddress(mailFrom, mailFrom, System.Text.Encoding.UTF8);
                mailMsg.To.Add(new MailAddress(mailTo, mailTo));

                //邮件内容
                mailMsg.Subject = Mailtitle;
                mailMsg.BodyEncoding = System.Text.Encoding.UTF8;
                // Each "<BR >" in the body becomes two self-closed breaks, so it renders as a
                // blank line in the HTML body.
                mailMsg.Body = MailBody.Replace("<BR >", "<BR /><BR />");
                mailMsg.IsBodyHtml = true;
                list.Add(mailMsg);
            }
            return list.ToArray();
        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="MailsTo"></param>
        /// <param name="Mailtitle"></param>
        /// <param name="MailBody"></param>
        /// <param name="attachmentPath">
        /// 附件路径
        /// 若有多个，用|分割
        /// </param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool SendMail(SMTPSettingsModel model, string MailsTo, string Mailtitle, string MailBody, string attachmentPath, out string errorMessage)
        {
            try
            {
                errorMessage = "";
                using SmtpClient smtpServer = GetSmtpClient(model);
                // The SMTP account is also the sender address, so it must be a well-formed address
                // or building the messages throws.
                MailMessage[] mailMsgs = GetMailMessages(model.Account, MailsTo, Mailtitle, MailBody);
                // Each message is disposed once sent, which closes its attachment files.
                foreach (MailMessage mailMsg in mailMsgs)
                using (mailMsg)
                {
                    //添加附件
                    if (!String.IsNullOrEmpty(attachmentPath))
                    {
                        // Attachments are created anew for every message because disposing a
                        // message releases its attachments; entries that are empty or name no
                        // existing file are skipped without error, so the mail still goes out
                        // without them.
                        String[] filesSend = attachmentPath.Split('|');
                        foreach (String filePathTemp in filesSend)
                        {
                            if (!String.IsNullOrEmpty(filePathTemp) && File.Exists(filePathTemp))
                            {
                                Attachment attachment = new Attachment(filePathTemp);
                                mailMsg.Attachments.Add(attachment);
                            }
                        }
                    }

                    // Recipients are sent in list order; if one send throws, the later recipients
                    // get nothing while earlier ones were already sent.
                    smtpServer.Send(mailMsg);
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="MailsTo"></param>
        /// <param name="Mailtitle"></param>
        /// <param name="MailBody"></param>
        /// <param name="attachment"></param>
        /// <param name="attachmentName"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool SendMail(SMTPSettingsModel model, string MailsTo, string Mailtitle, string MailBody, byte[] attachment, String attachmentName, out string errorMessage)
        {
            try
            {
                errorMessage = "";
                using SmtpClient smtpServer = GetSmtpClient(model);
                MailMessage[] mailMsgs = GetMailMessages(model.Account, MailsTo, Mailtitle, MailBody);
                foreach (MailMessage mailMsg in mailMsgs)
                {
                    //添加附件
                    if (attachment != null && attachment.Length > 0)
                    {
                        // A new stream over the same array for each message gives each attachment
                        // its own read position starting at zero; the send stays inside the using
                        // block because the stream must be open while the content is written out.
                        using (MemoryStream ms = new System.IO.MemoryStream(attachment))
                        {
                            Attachment attachmentObj = new Attachment(ms, attachmentName);
                            //是否支持Unicode编码
                            attachmentObj.NameEncoding = System.Text.Encoding.UTF8;
                            mailMsg.Attachments.Add(attachmentObj);
                            smtpServer.Send(mailMsg);
                            ms.Close();
                        }
                    }
                    else
                    {
                        smtpServer.Send(mailMsg);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="MailsTo"></param>
        /// <param name="Mailtitle"></param>
        /// <param name="MailBody"></param>
        /// <param name="attachment">附件流，不需要在调用之前Dispose</param>
        /// <param name="attachmentName"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool SendMail(SMTPSettingsModel model, string MailsTo, string Mailtitle, string MailBody, MemoryStream attachment, String attachmentName, out string errorMessage)
        {
            try
            {
                errorMessage = "";
                using SmtpClient smtpServer = GetSmtpClient(model);
                MailMessage[] mailMsgs = GetMailMessages(model.Account, MailsTo, Mailtitle, MailBody);
                foreach (MailMessage mailMsg in mailMsgs)
                {
                    //添加附件
                    if (attachment != null && attachment.Length > 0)
                    {
                        // Rewinding is needed because sending reads the stream to its end; without
                        // it every recipient after the first would get an empty attachment. The
                        // same stream object is attached to every message.
                        attachment.Position = 0;
                        Attachment attachmentObj = new Attachment(attachment, attachmentName);
                        mailMsg.Attachments.Add(attachmentObj);
                        smtpServer.Send(mailMsg);
                    }
                    else
                    {
                        smtpServer.Send(mailMsg);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
            finally
            {
                // The caller's stream is disposed whether sending succeeded or failed, so callers
                // must not use it after this call.
                if (attachment != null)
                {
                    attachment.Dispose();
                }
            }
        }
    }
}
