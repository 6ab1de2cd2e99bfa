/*
 * Maintains [MailTemplate] rows and sends mail built from a template. Insert and update go through
 * Execute, which returns false on a database error instead of throwing. The static sendmail gets a
 * title and body from MailTemplateFac.BulidmailContent, then sends them over SMTP using the
 * settings in SystemConfig.
 */
using System;
using System.Net.Mail;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// MailTemplate Rule 规则类,实现对数据库表[MailTemplate]的数据操作和按模板发送邮件
    /// </summary>
    public class MailTemplateRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MailTemplateRul() { }

        /// <summary>
        /// 插入记录到[MailTemplate]表中,ID已存在时返回false
        /// </summary>
        public bool InsertEntity(MailTemplate obj)
        {
            // No ID is generated: MailID comes from the caller. A failing insert, such as one with
            // a duplicate key, ends as false from Execute.
            return Execute("Insert Into [MailTemplate] ([MailID], [MailTitle], [MailContent]) Values(@MailID, @MailTitle, @MailContent)", obj);
        }

        /// <summary>
        /// 更新[MailTemplate]的记录
        /// </summary>
        public bool UpdateEntity(MailTemplate obj)
        {
            return Execute("Update [MailTemplate] Set [MailTitle]=@MailTitle, [MailContent]=@MailContent Where [MailID]=@MailID", obj);
        }

        /// <summary>
        /// Unlike most other rule classes here, a database error is logged and turned into false,
        /// so callers must check the result.
        /// </summary>
        bool Execute(string strSql, MailTemplate obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@MailID", obj.MailID);
            p.Add("@MailTitle", obj.MailTitle);
            p.Add("@MailContent", obj.MailContent);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                return false;
            }
        }

        /// <summary>
        /// 按邮件模板生成邮件并发送
        /// </summary>
        /// <param name="config">系统配置(SMTP设置)</param>
        /// <param name="mailID">邮件模板ID</param>
        /// <param name="username">替换{username}</param>
        /// <param name="password">替换{password}</param>
        /// <param name="url">替换{url}</param>
        /// <param name="from">发件人,为空时用系统邮箱</param>
        /// <param name="mailto">收件人</param>
        public static void sendmail(SystemConfig config, string mailID, string username, string password, string url, string from, string mailto)
        {
            // Filling in the username, password and url happens inside
            // MailTemplateFac.BulidmailContent; this method only sends the title and body it
            // returns.
            MailTemplate mail = MailTemplateFac.BulidmailContent(mailID, username, password, url);
            // A null or empty sender falls back to config.EmailFrom.
            if (from == null || from == "")
                from = config.EmailFrom;
            // Server, port, account and password all come from config. SSL is switched off
            // explicitly.
            SmtpClient smtpClient = new SmtpClient(config.EmailSmtp, config.EmailSmtpPort);
            smtpClient.EnableSsl = false;
            smtpClient.Credentials = new System.Net.NetworkCredential(config.EmailUserName, config.EmailPassword);
            MailMessage mailmessage = new MailMessage(from, mailto, mail.MailTitle, mail.MailContent);
            // The template content is sent as HTML.
            mailmessage.IsBodyHtml = true;
            // Exceptions from Send are not caught and reach the caller.
            smtpClient.Send(mailmessage);
        }
    }
}
