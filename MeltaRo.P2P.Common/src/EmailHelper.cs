// Mail through the SMTP server named by the caller (the EmailConfiguration row: the stand-in in stubs/Mail).
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace MeltaRo.P2P.Common
{
    /// <summary>
    /// 发送邮件
    /// </summary>
    public static class EmailHelper
    {
        /// <summary>
        /// 经 SMTP 服务器（端口取配置 system.net/mailSettings）发送 HTML 邮件；失败时返回 false 并记录
        /// </summary>
        public static bool EmailSend(string smtpServer, string account, string password, string nickName, string to, string subject, string body)
        {
            try
            {
                using (var client = new SmtpClient(smtpServer))
                using (var message = new MailMessage(new MailAddress(account, nickName), new MailAddress(to)))
                {
                    client.Credentials = new NetworkCredential(account, password);
                    message.Subject = subject;
                    message.Body = body;
                    message.IsBodyHtml = true;
                    message.BodyEncoding = Encoding.UTF8;
                    message.SubjectEncoding = Encoding.UTF8;
                    client.Send(message);
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Debug("EmailHelper.EmailSend 发送失败 " + to + " " + e);
                return false;
            }
        }
    }
}
