/*
 * Guards and renders the last password-recovery step, where the user sets a new password.
 * Page_Load runs its checks only on the first request. It requires Session["username"] to be
 * non-empty and Session["chkanswer"] to equal "true"; otherwise it clears both and redirects to
 * Forgetpwd.aspx. When config.EmailGetPwd is on, chkanswer is first recomputed from whether the
 * request's code matches Session["getpwdcode"], so in that mode the flag depends only on the
 * current request. forminput then emits the validation script and a form posting to
 * mc/Default.aspx with act=setnewpwd, adding an e-mail code field in that mode.
 */
using System;
using System.Text;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.Common;
namespace Minedor.UICode
{
    public class Getpassword : PageBase
    {
        #region FormPage
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
				if (config.EmailGetPwd)
				{
					// The null check on the session value comes first so ToString is never called
					// on null. Example: the session holds "abc" and the request carries code=abc,
					// so chkanswer becomes "true". If code is missing, Request returns null, the
					// comparison fails and chkanswer is cleared.
					if (Session["getpwdcode"] != null && Request["code"] == Session["getpwdcode"].ToString())
					{
						Session["chkanswer"] = "true";
					}
					else
					{
						Session["chkanswer"] = null;
					}
				}
                // All four conditions must hold to stay on the page. Any null or empty user name,
                // or a chkanswer other than "true", sends the user back.
                if (Session["username"] == null || Session["username"].ToString() == "" || Session["chkanswer"] == null || Session["chkanswer"].ToString() != "true")
                {
                    // Both keys are cleared, so they have to be set again before this page will
                    // load.
                    Session["username"] = null;
                    Session["chkanswer"] = null;
                    // Response.Redirect with only a URL ends the response, so nothing after this
                    // point in the request runs.
                    Response.Redirect("Forgetpwd.aspx");
                }
            }
        }
        #endregion
        #region 自动输出 bindscript()
        /// <summary>
        /// Returns the checkform script. It requires at least 6 characters and an identical second
        /// entry. For example, "abc12" fails the length test, and "abc123" against "abc124" fails
        /// the match test.
        /// </summary>
        private string bindscript()
        {
            StringBuilder b = new StringBuilder();

            b.Append("<script type=\"text/javascript\">");
            b.Append("function checkform()");
            b.Append("{");
            b.Append("      var password =document.getElementById(\"password\");");
            b.Append("     var repassword =document.getElementById(\"repassword\");");
            b.Append("if(password.value.length<6)");
            b.Append("{");
            b.Append("     alert('请输入最少6个字符的密码');");
            b.Append("     password.focus();");
            b.Append("     return false;");
            b.Append("}");
            b.Append("if(repassword.value!=password.value)");
            b.Append("{");
            b.Append("alert('两次输入的密码不相同');");
            b.Append("repassword.focus();");
            b.Append("return false;");
            b.Append("}");
            b.Append("return true;");
            b.Append("}");
            b.Append("</script>");

            return b.ToString();
        }
		#endregion
		#region 自动输出 forminput
		/// <summary>
		/// Built fresh on each read. The e-mail code row appears only when config.EmailGetPwd is
		/// on, which is the same mode in which Page_Load checks the code.
		/// </summary>
		protected string forminput
		{
			get
			{
				StringBuilder b = new StringBuilder();
				b.Append(bindscript());
				b.Append("<form action=\"mc/Default.aspx?act=setnewpwd\" method=\"post\" onsubmit=\"return checkform();\" >");

				b.Append("\t<fieldset><legend>找回密码</legend><ul>");
				b.Append("\t<li class=\"r_left\"><label for=\"username\">请设置新密码：</label></li>");
				// The id "password" and the id "repassword" below are the ids checkform reads. The
				// name attributes are the keys the values are posted under.
				b.Append("\t<li class=\"r_right\"><input id=\"password\" size=\"20\" maxlength=\"30\" name=\"password\" type=\"password\" /></li>");
				b.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">最少请输入6个字符</div></li></ul>");

				b.Append("<ul>");
				b.Append("\t<li class=\"r_left\"><label for=\"repassword\">重复输入密码：</label></li>");
				b.Append("\t<li class=\"r_right\"><input id=\"repassword\" size=\"20\" maxlength=\"30\" name=\"repassword\" type=\"password\" /></li>");
				b.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">请重新输入密码以确认</div></li>");
				b.Append("</ul>");
				if (config.EmailGetPwd)
				{
					string param = "";
					// The code from the query string is HTML-encoded and placed in the value
					// attribute. A user who opens the link therefore sees the field already filled
					// in.
					if (Request.QueryString["code"] != null)
						param = System.Web.HttpUtility.HtmlEncode(Request.QueryString["code"]);
					b.Append("<ul>");
					b.Append("\t<li class=\"r_left\"><label for=\"repassword\">邮件验证码：</label></li>");
					b.Append("\t<li class=\"r_right\"><input id=\"emailcode\" size=\"20\" maxlength=\"30\" name=\"emailcode\" type=\"text\" value='"+param+"' /></li>");
					b.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\">请查看您注册时邮件并输入验证码</div></li>");
					b.Append("</ul>");
				}
				b.Append("<ul>");
				b.Append("\t<li class=\"r_left\"></li>");
				b.Append("\t<li class=\"r_right\"><input class=\"btn_submit\" type=\"submit\" value=\"提 交\"  />&nbsp;&nbsp;&nbsp;&nbsp;<input class=\"btn_reset\" type=\"reset\" value=\"重 填\" /></li>");
				b.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
				b.Append("</ul>");

				b.Append("</fieldset>");
				b.Append("</form>");
				return b.ToString();
			}
		}
		#endregion

    }
}
