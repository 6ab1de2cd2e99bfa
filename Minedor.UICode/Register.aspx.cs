/*
 * Serves the registration page. On the first load it copies a referral query value into a cookie
 * and, if the configuration disables registration, redirects to a configured pause page or shows
 * error 7. The reginput property builds the whole registration form as one HTML string, with the
 * checkform script from bindscript in front of it. The form's onsubmit calls checkform, so the
 * browser posts to mc/Default.aspx?act=reg only when every client check passes. This page never
 * receives the posted fields, because the form's action points at another page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusRule;

namespace Minedor.UICode
{
    public partial class Register : PageBase
    {

            protected void Page_Load(object sender, EventArgs e)
            {
                // The cookie and the registration check run only on the first request. Postbacks
                // skip both.
                if (!IsPostBack)
                {
                    // The "r" parameter takes precedence over "n", so only one cookie is written.
                    // For example, ?r=abc&n=xyz stores only the cookie r=abc. No Expires is set,
                    // so each is a session cookie.
                    if (Request.QueryString["r"] != null)
                    {
                        HttpCookie c = new HttpCookie("r", Request.QueryString["r"]);
                        Response.Cookies.Add(c);
                    }
                    else if (Request.QueryString["n"] != null)
                    {
                        HttpCookie c = new HttpCookie("n", Request.QueryString["n"]);
                        Response.Cookies.Add(c);
                    }
                    // When registration is off, a non-empty PauseRegPage wins.
                    // Response.Redirect(string) ends the current response, so nothing after it in
                    // the request runs. Otherwise Showerror(7) is called.
                    if (!config.AllowReg)
                    {
                        if(config.PauseRegPage!="")
                        {
                            Response.Redirect(config.PauseRegPage);
                        }
                        else
                        {
                            Showerror(7);
                        }
                    }

                }
            }
            /// <summary>
            /// Returns a single script element that defines checkform. Each getElementById id must
            /// match an id emitted by reginput, or the lookup returns null and the check throws in
            /// the browser. The checks run in a fixed order, and each failing check alerts, focuses
            /// its field and returns false. That false cancels the submit through onsubmit.
            /// </summary>
            private string bindscript()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<script type=\"text/javascript\">");
                sb.Append("function checkform()");
                sb.Append("{");
                sb.Append("     var username =document.getElementById(\"username\");");
                sb.Append("     var regmsg =document.getElementById(\"reg_msg\"); ");
                sb.Append("     var password =document.getElementById(\"password\"); ");
                sb.Append("     var repassword =document.getElementById(\"repassword\"); ");
                sb.Append("     var question =document.getElementById(\"question\");");
                sb.Append("     var answer =document.getElementById(\"answer\");");
                sb.Append("     var mail =document.getElementById(\"mail\");");
                sb.Append("     var chknum =document.getElementById(\"chknum\");");
                sb.Append("     var chkapp =document.getElementById(\"chk_apply\");");
                sb.Append("     var chkname =document.getElementById(\"chkname\");");

                // chkusername and chkemail are called here but are not defined in this script.
                // They must exist on the page, or checkform fails before reaching the later
                // checks.
                sb.Append("if(!chkusername(username.value))");
                sb.Append("{");
                sb.Append("     alert('用户名不可用');");
                sb.Append("     username.focus();");
                sb.Append("     return false;");
                sb.Append("}");
                // This compares the JavaScript string length. "abc12" (5 characters) is rejected,
                // and "abc123" (6 characters) passes.
                sb.Append("if(password.value.length<6)");
                sb.Append("{");
                sb.Append("     alert('用户密码最小长度6字符');");
                sb.Append("     password.focus();");
                sb.Append("     return false;");
                sb.Append("}");
                // The comparison is exact and case-sensitive, so "Secret1" and "secret1" are
                // treated as different passwords.
                sb.Append("if(password.value!=repassword.value)");
                sb.Append("{");
                sb.Append("     alert('两次输入用户密码不同');");
                sb.Append("     repassword.focus();");
                sb.Append("     return false;");
                sb.Append("}");
                sb.Append("if(!chkemail(mail.value))");
                sb.Append("{");
                sb.Append("     alert('用户邮箱错误');");
                sb.Append("     mail.focus();");
                sb.Append("     return false;");
                sb.Append("}");
                sb.Append("if(question.value==\"\")");
                sb.Append("{");
                sb.Append("alert('提问不能为空.该提问将在您找回密码时使用');");
                sb.Append("question.focus();");
                sb.Append("}");
                sb.Append("if(answer.value==\"\")");
                sb.Append("{");
                sb.Append(" alert('提问回答不能为空.该提问将在您找回密码时使用');");
                sb.Append("answer.focus();");
                sb.Append("return false;");
                sb.Append("}");
                // The question and answer must differ as exact strings. "Cat" and "cat" count as
                // different here and pass.
                sb.Append("if(answer.value==question.value)");
                sb.Append("{");
                sb.Append(" alert('提问内容和回答不能相同.');");
                sb.Append("answer.focus();");
                sb.Append("return false;");
                sb.Append("}");

                sb.Append("if(chknum.value==\"\")");
                sb.Append("{");
                sb.Append("alert('验证码不能为空');");
                sb.Append("chknum.focus();");
                sb.Append("return false;");
                sb.Append("}");

                // The terms checkbox is checked last. A form that passes every field check is
                // still blocked until chk_apply is ticked.
                sb.Append("if(!chkapp.checked)");
                sb.Append("{");
                sb.Append(" alert('您还没有接受服务条款.');");
                sb.Append(" chkapp.focus();");
                sb.Append( " return false;");
                sb.Append("}");
                sb.Append("return true;");
                sb.Append("}");
                sb.Append("</script>");
                return sb.ToString();
            }
        /// <summary>
        /// The HTML is rebuilt from scratch on every read of the property, and the script is
        /// emitted before the form. The input ids and names here are the contract that bindscript's
        /// getElementById calls depend on.
        /// </summary>
        protected string reginput
            {
                get
                {
             System.Text.StringBuilder sb = new System.Text.StringBuilder();

             sb.Append(bindscript());
         
         
                    // This is a plain HTML form rather than an ASP.NET server form. It posts
                    // directly to mc/Default.aspx with act=reg in the query string, so no view
                    // state or server control events are involved.
                    sb.Append("<form action=\"mc/Default.aspx?act=reg\" method=\"post\" onsubmit=\"return checkform();\" >");
                    sb.Append("\t<fieldset><legend>注册信息</legend><ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"username\">登录用户名：</label></li>");
                    // The onblur handler runs the same chkusername used by checkform, so the user
                    // gets feedback before submitting. The hint next to the field describes the
                    // expected length and character mix, but checkform does not enforce those
                    // limits itself.
                    sb.Append("\t<li class=\"r_right\"><input id=\"username\" size=\"20\" maxlength=\"30\" name=\"username\" type=\"text\" onblur=\"chkusername(this.value);\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">请输入4-10位字符，英文、数字的组合。(或汉字5个)</div></li></ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"password\">登陆密码  ：</label></li>");
                    sb.Append("\t<li class=\"r_right\"><input id=\"password\" size=\"20\" maxlength=\"30\" name=\"password\" type=\"password\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">密码最少6个英文或数字字符</div></li>");
                    sb.Append("</ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">重复密码  ：</label></li>");
                    sb.Append("\t<li class=\"r_right\"><input id=\"repassword\" size=\"20\" maxlength=\"30\" name=\"repassword\" type=\"password\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">重复输入以上密码确认</div></li>");
                    sb.Append("</ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">您的性别  ：</label></li>");
                    // The first radio is pre-checked, so a sex value of 1 or 2 is always posted.
                    // The hint beside it states that the value cannot be changed later.
                    sb.Append("\t<li class=\"r_right\"><input type=\"radio\" checked=\"checked\" value=\"1\" name=\"sex\" id=\"sex1\"/><label for=\"sex1\">男</label><input type=\"radio\" value=\"2\" name=\"sex\" id=\"sex2\"/><label for=\"sex2\">女</label></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">性别一经设定，不可更改</div></li>");
                    sb.Append("</ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">电子邮箱  ：</label></li>");
                    sb.Append("\t<li class=\"r_right\"><input id=\"mail\" size=\"20\" maxlength=\"30\" name=\"mail\" type=\"text\" onblur=\"chkemail(this.value);\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"mail_msg\" class=\"d_default\">请输入您常用的电子邮箱地址</div></li>");
                    sb.Append("</ul>");         
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">密码提示问题：</label></li>");
                    sb.Append("\t<li class=\"r_right\"><input id=\"question\" size=\"20\" maxlength=\"30\" name=\"question\" type=\"text\"/></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">请牢记.将在您找回密码时使用.</div></li>");
                    sb.Append("</ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">密码提示回答：</label></li>");
                    sb.Append("\t<li class=\"r_right\"><input id=\"answer\" size=\"20\" maxlength=\"30\" name=\"answer\" type=\"text\"/></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">请牢记.将在您找回密码时使用.</div></li>");
                    sb.Append("</ul>");
                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">注册条款：</label></li>");
                    // Per HTML, an unchecked checkbox is omitted from the post, so chk_apply=1
                    // arrives only when ticked. The terms page Regitem.aspx opens in a new window
                    // so the filled-in form is not lost.
                    sb.Append("\t<li class=\"r_right\"><input type=\"checkbox\" value=\"1\" id=\"chk_apply\" name=\"chk_apply\" /><label for=\"chk_apply\">接受服务条款</label>  &nbsp;&nbsp;<A  href=\"Regitem.aspx\" target=\"_blank\">查看服务条款</A></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                    sb.Append("</ul>");

                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"><label for=\"repassword\">验证码：</label></li>");
                    // The verification code field accepts at most four characters, matching the
                    // maxlength attribute. The image beside it is loaded from RandomImg.aspx.
                    // checkform only tests that the field is non-empty.
                    sb.Append("\t<li class=\"r_right\"><input name=\"chknum\" id=\"chknum\" type=\"text\"  size=\"4\" maxlength=\"4\"><img src=\"RandomImg.aspx\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                    sb.Append("</ul>");

                    sb.Append("<ul>");
                    sb.Append("\t<li class=\"r_left\"></li>");
                    // The reset button restores each input to its markup default. That re-checks
                    // sex1 and clears chk_apply, so the terms must be accepted again.
                    sb.Append("\t<li class=\"r_right\"><input class=\"btn_submit\" type=\"submit\" value=\"提 交\"  />&nbsp;&nbsp;&nbsp;&nbsp;<input class=\"btn_reset\" type=\"reset\" value=\"重 填\" /></li>");
                    sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                    sb.Append("</ul>");

                    sb.Append("</fieldset>");
                    sb.Append("</form>");

                    return sb.ToString();
                }
            }
    }
}
