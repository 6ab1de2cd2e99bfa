/*
 * Handles mailbox verification for registered users in two request modes, both run only on the
 * first, non-postback load. A request carrying a code marks the matching user as audited. On that
 * user's first activation, it also credits the user's nominator with the configured intro points
 * and logs a User_Point record. A request with act=regcode takes the posted txt_mail address,
 * stores a new encrypted random code on the user in ClassBelong, and mails a link back to this
 * page carrying that code, which feeds the first mode. The forminput property renders the resend
 * form that posts to the second mode.
 */
using System;
using System.Text;
using Minedor.ClassLibrary;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.BusRule;
using System.Net.Mail;
namespace Minedor.UICode
{
    public class Mailreg : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!this.IsPostBack)
            {
                // The code check and the act check are independent, so a request carrying both
                // code and act=regcode runs the activation and then the resend.
                if (Request["code"] != null)//验证邮箱
                {
                    User_Mst user = User_MstFac.GetEntityByRegCode(Request["code"]);
                    if (!user.IsEmpty)
                    {
                        // Only a user still at AuditState 0 triggers the nominator reward, so
                        // following the same link again after activation saves state 1 again but
                        // grants no further points.
                        if (user.AuditState == 0)//未通过邮箱激活的用户进来
                        {
                            // An empty result for the Nominater key skips the reward entirely,
                            // while the user below is still activated.
                            User_Mst useradmin=User_MstFac.GetEntity(user.Nominater);
                            if (!useradmin.IsEmpty)
                            {
                                // The balance is raised in memory here and persisted by the
                                // UpdateEntity call after the history row is inserted; with
                                // config.PointIntro 10 and a prior EPoint of 50, the saved EPoint
                                // is 60 and the User_Point row records 10.
                                useradmin.EPoint += config.PointIntro;
                               Minedor.Entity.User_Point point = new User_Point();
                                point.CreateTime = DateTime.Now;
                                point.IsEmpty = false;
                                point.Point = config.PointIntro;
                                point.Remark = "推荐用户:" + user.Username + "赠送";
                                point.Username = useradmin.Username;
                                new Minedor.BusRule.User_PointRul().InsertEntity(point);
                                new Minedor.BusRule.User_MstRul().UpdateEntity(useradmin);
                            }
                        }
                        // The user's own state is set and saved whether or not a nominator was
                        // found.
                        user.AuditState = 1;
                        new Minedor.BusRule.User_MstRul().UpdateEntity(user);
                        Showerror(5);
                    }
                    else
                    {
                        RegClientAlert("对不起.验证码错误.您可以尝试重新发送验证码");
                    }
                }
                if (Request["act"] == "regcode")
                {
                    sendmail();
                }
            }
        }
        

        protected void sendmail()
        {
            // Only a missing txt_mail field is caught here; an empty value is stopped on the
            // client by checkform, not by this test.
            if (Request["txt_mail"] == null)
            {
                Response.Write("<script>alert('未填写正确邮箱');window.location='mailreg.aspx'</script>");
            }
            else
            {
                User_Mst user = User_MstFac.GetEntityByMail(Request["txt_mail"]);
                if (!user.IsEmpty)
                {
                    // Users already at AuditState 1 get no new mail.
                    if (user.AuditState == 1)
                    {
                        Showerror(5);
                    }
                    else
                    {
                        // Draws an 8-character random string from the given alphabet, then
                        // replaces it with its encrypted form, so the link built below carries
                        // exactly the value saved in ClassBelong.
                        string code = Minedor.ClassLibrary.RData.RString.GetRandomString("1234567890abcdefghijklmnopq", 8);
                        code = commRul.Encrypt(code);
                        user.ClassBelong = code;
                        // The code is saved before the mail is sent, so each new request
                        // overwrites the previously stored code even if sending later fails.
                        new User_MstRul().UpdateEntity(user);//修改用户验证码
                        // Builds subject and body from template M00001, passing the username and
                        // the activation URL under config.WebSiteURL.
                        MailTemplate emailentity = MailTemplateFac.BulidmailContent("M00001", user.Username, "", config.WebSiteURL + "/mailreg.aspx?code=" + user.ClassBelong);
                        string MailContent = emailentity.MailContent; //邮件内容

                        string MailTitle = emailentity.MailTitle; //邮件标题
                        // Host, port and credentials all come from config with SSL off, and the
                        // message goes out as HTML with GB2312 body and subject encoding.
                        SmtpClient smtp = new SmtpClient();
                        smtp.EnableSsl = false;
                        smtp.Host = config.EmailSmtp;
                        smtp.Port = config.EmailSmtpPort;
                        smtp.Credentials = new System.Net.NetworkCredential(config.EmailUserName, config.EmailPassword);
                        MailMessage mailMessage = new MailMessage();
                        mailMessage.From = new MailAddress(config.EmailFrom);
                        mailMessage.To.Add(user.Mail);
                        mailMessage.Subject = MailTitle;
                        mailMessage.IsBodyHtml = true;
                        mailMessage.BodyEncoding = Encoding.GetEncoding("GB2312");//正文编码 
                        mailMessage.SubjectEncoding = Encoding.GetEncoding("GB2312");//邮件标题编码 
                        mailMessage.Sender = new MailAddress(config.EmailFrom);
                        mailMessage.Body = MailContent;
                        // Send is synchronous; if it throws, the success alert below is never
                        // written.
                        smtp.Send(mailMessage);
                        Response.Write("<script>alert('邮件已发送,请您查收.如果多次未收到邮件,请与管理员联系');window.location='mailreg.aspx'</script>");
                    }

                }
                else
                {
                    Showerror(6);
                }

            }
        }
       
        /// <summary>
        /// Returns the checkform script, which blocks submission when txt_mail is empty or fails
        /// the formatemail check and returns focus to the field.
        /// </summary>
        private string bindscript()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<script type=\"text/javascript\">");
            sb.Append("function checkform()");
            sb.Append("{");
            sb.Append("     var txt_mail =document.getElementById(\"txt_mail\");");
            sb.Append("if(txt_mail.value.length==0)");
            sb.Append("{");
            sb.Append("     alert('邮件地址不能为空');");
            sb.Append("     txt_mail.focus();");
            sb.Append("     return false;");
            sb.Append("}");
            sb.Append("if(!formatemail(txt_mail.value))");
            sb.Append("{");
            sb.Append("alert('邮箱的格式错误');");
            sb.Append("txt_mail.focus();");
            sb.Append("return false;");
            sb.Append("}");
            sb.Append("return true;");
            sb.Append("}");
            sb.Append("</script>");
            return sb.ToString();
        }
        /// <summary>
        /// Posts txt_mail to this page with act=regcode, which Page_Load routes to sendmail. The
        /// bindscript output is emitted first because onsubmit calls checkform, and the input
        /// allows at most 30 characters.
        /// </summary>
        protected string forminput
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(bindscript());
                sb.Append("<form action=\"mailreg.aspx?act=regcode\" method=\"post\" onsubmit=\"return checkform();\" >");
                sb.Append("\t<fieldset><legend>邮箱验证</legend><ul>");
                sb.Append("\t<li class=\"r_left\"><label for=\"txt_mail\">重新填写邮箱：</label></li>");
                sb.Append("\t<li class=\"r_right\"><input id=\"txt_mail\" size=\"20\" maxlength=\"30\" name=\"txt_mail\" type=\"text\" /></li>");
                sb.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">您注册时填写的邮箱</div></li></ul>");
                sb.Append("<ul>");
                sb.Append("\t<li class=\"r_left\"></li>");
                sb.Append("\t<li class=\"r_right\"><input class=\"btn_submit\" type=\"submit\" value=\"重新发送注册邮件\"  /></li>");
                sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                sb.Append("</ul>");
                sb.Append("</fieldset>");
                sb.Append("</form>");
                return sb.ToString();
            }
        }
    }
}
