/*
 * Builds the HTML for the first password-recovery step as a string, which the page can emit
 * through the protected forminput property. forminput puts the validation script from bindscript
 * ahead of the form, so checkform is defined before the form's onsubmit calls it. The form posts a
 * user name and a verification code to mc/Default.aspx with act=forgetpwd, and shows an image from
 * RandomImg.aspx next to the code box. No server-side state is read or written here.
 */
using System.Text;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.Common;

namespace Minedor.UICode
{
    public class Forgetpwd : PageBase
    {
        #region 自动输出 bindscript()
        /// <summary>
        /// Returns a script block that defines checkform. It blocks submission and focuses the
        /// first empty field: the user name when its length is 0, otherwise the code when it equals
        /// the empty string. Only emptiness is tested, so input made of spaces still passes.
        /// </summary>
        private string bindscript()
        {
            StringBuilder b = new StringBuilder();

            b.Append("<script type=\"text/javascript\">");
            b.Append("function checkform()");
            b.Append("{");
            b.Append("     var username =document.getElementById(\"username\");");
            b.Append("     var chknum =document.getElementById(\"chknum\");");
            b.Append("if(username.value.length==0)");
            b.Append("{");
            b.Append("     alert('用户名不能为空');");
            b.Append("     username.focus();");
            b.Append("     return false;");
            b.Append("}");

            b.Append("if(chknum.value==\"\")");
            b.Append("{");
            b.Append("alert('验证码不能为空');");
            b.Append("chknum.focus();");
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
        /// The markup is rebuilt on every read of the property.
        /// </summary>
        protected string forminput
        {
            get
            {
                StringBuilder b = new StringBuilder();
                b.Append(bindscript());
                b.Append("<form action=\"mc/Default.aspx?act=forgetpwd\" method=\"post\" onsubmit=\"return checkform();\" >");

                b.Append("\t<fieldset><legend>找回密码</legend><ul>");
                b.Append("\t<li class=\"r_left\"><label for=\"username\">登录用户名：</label></li>");
                // The id must stay "username", because checkform looks the field up by that id.
                // The name attribute is the key the posted value arrives under.
                b.Append("\t<li class=\"r_right\"><input id=\"username\" size=\"20\" maxlength=\"30\" name=\"username\" type=\"text\" /></li>");
                b.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">您注册时使用的用户名</div></li></ul>");

                b.Append("<ul>");
                b.Append("\t<li class=\"r_left\"><label for=\"repassword\">验证码：</label></li>");
                // The id "chknum" is the other id checkform depends on. maxlength limits the code
                // to four characters.
                b.Append("\t<li class=\"r_right\"><input name=\"chknum\" id=\"chknum\" type=\"text\"  size=\"4\" maxlength=\"4\"><img src=\"RandomImg.aspx\" /></li>");
                b.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                b.Append("</ul>");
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
