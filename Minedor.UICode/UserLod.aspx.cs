/*
 * Shows a form for filing a complaint against another member and processes its submission. The
 * forminput property renders a client-checked form that posts back to userlod.aspx?act=lodmsg.
 * Page_Load sees that act value and runs lodpost. lodpost checks the posted fields against the
 * session captcha, a cookie and the user table before inserting a User_Lod record. Results are
 * reported with alert scripts written straight into the response. The field names username,
 * msgtext and chknum link the rendered form to what lodpost reads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusRule;
using Minedor.Entity;
using System.Text;

namespace Minedor.UICode
{
    public partial class UserLod : UIBase
    {
            /// <summary>
            /// Navigation and the page head both use the same fixed title string.
            /// </summary>
            protected string bindnav()
            {
                return bindnav("投诉");
            }
            protected string head()
            {
                return head("投诉", "", "", "");
            }
            private void Page_Load(object sender, EventArgs e)
            {
                if (isLogin == false || username == null)
                {
                    // The requested URL is kept in Session["url"] before Showerror is called with
                    // code 2.
                    Session["url"] = Request.Url.ToString();
                    this.Showerror(2);
                }
                // Any request carrying act=lodmsg is routed to lodpost, whatever its method. The
                // form's action sets this parameter.
                if (Request["act"] == "lodmsg")
                {
                    lodpost();
                }
            }
        protected void lodpost()
            {
                string uname = "";
                string msg = "";
                string chknum = "";
                // Missing fields default to "", so the Trim calls and comparisons below never see
                // null.
                if (Request.Form["username"] != null) { uname = Request.Form["username"]; }
                if (Request.Form["msgtext"] != null) { msg = Request.Form["msgtext"]; }
                if (Request.Form["chknum"] != null) { chknum = Request.Form["chknum"]; }
                // Checks run in this order: captcha present in session, non-empty reason, repeat
                // cookie, valid target, captcha match. The first failure writes a message and
                // returns without inserting.
                if (Session["ValidNum"] == null)
                {
                    Response.Write("<script>alert('验证码错误');</script>");
                    return;
                }
                if (msg.Trim() == "")
                {
                    Response.Write("<script>alert('投诉原因不能为空');window.location=window.location;</script>");
                    return;
                }
                // The cookie holds only the last target complained about, for 30 minutes after a
                // successful insert. A second complaint against the same name is refused, while
                // filing against another name overwrites the cookie.
                if (Request.Cookies["userlod"] != null && Request.Cookies["userlod"].Value == uname)
                {
                    Response.Write("<script>alert('您已投诉过.请勿多次进行此操作');history.back(-1);</script>");
                    return;
                }
                
                // Targets that are empty, "admin" or the member's own name are refused. So is any
                // name for which checkUserName returns "true" as its first element; the code
                // treats that result as "no such user".
                if ( uname.Trim() == "" || uname.Trim() == "admin" || uname.Trim() == username || User_MstRul.checkUserName(uname)[0] == "true")
                {
                    Response.Write("<script>alert('该用户不存在');</script>");
                    return;
                }
                // This is an exact string comparison with the value held in Session["ValidNum"].
                if (Session["ValidNum"].ToString() != chknum)
                {
                    this.RegClientAlert("验证码错误");
                    return;
                }

                // A new complaint starts unaudited (AuditState 0) and not deleted. Username is the
                // logged-in complainant and UsernameLoded is the member complained about.
                User_Lod uin = new User_Lod();
                uin.AuditState = 0;
                uin.Content = msg;
                uin.CreateTime = DateTime.Now;
                uin.IsDelete = 0;           
                // The title is cut from the message text by commRul.subtitle with a limit of 15.
                uin.Title =commRul.subtitle(msg, 15);
                uin.Username = username;
                uin.UsernameLoded = uname;
                User_LodRul vhr = new User_LodRul();
                if (vhr.InsertEntity(uin))
                {
                    // The cookie is set only after a successful insert and feeds the repeat check
                    // above.
                    HttpCookie lodcookie = new HttpCookie("userlod", uin.UsernameLoded);
                    lodcookie.Expires = DateTime.Now.AddMinutes(30);
                    Response.Cookies.Add(lodcookie);
                    Response.Write("<script>alert('投诉已发出.等待被投诉者回复');window.location='default.aspx';</script>");
                }
                else
                {
                    Response.Write("<script>alert('操作失败.请稍后再试');window.location='default.aspx';</script>");
                }
            }
        /// <summary>
        /// Builds the client-side checkform function that the form's onsubmit returns. It checks
        /// the fields in order, and the first failing one raises an alert, takes focus and cancels
        /// the submit by returning false.
        /// </summary>
        private string bindscript()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("<script type=\"text/javascript\">");
                sb.Append("function checkform()");
                sb.Append("{");
                sb.Append("     var username =document.getElementById(\"username\");");
                sb.Append("     var reg_msg =document.getElementById(\"reg_msg\");");
                sb.Append("     var chknum =document.getElementById(\"chknum\");");
                sb.Append("if(username.value.length==0)");
                sb.Append("{");
                sb.Append("     alert('用户名不能为空');");
                sb.Append("     username.focus();");
                sb.Append("     return false;");
                sb.Append("}");
                sb.Append("if(chknum.value==\"\")");
                sb.Append("{");
                sb.Append("alert('验证码不能为空');");
                sb.Append("chknum.focus();");
                sb.Append("return false;");
                sb.Append("}");

                sb.Append("if(reg_msg.value==\"\")");
                sb.Append("{");
                sb.Append("alert('投诉原因不能为空');");
                sb.Append("reg_msg.focus();");
                sb.Append("return false;");
                sb.Append("}");
                sb.Append("if(reg_msg.length>200)");
                sb.Append("{");
                sb.Append("alert('投诉原因最多不能超过200字符');");
                sb.Append("reg_msg.focus();");
                sb.Append("return false;");
                sb.Append("}");

                sb.Append("return true;");
                sb.Append("}");
                sb.Append("</script>");
                return sb.ToString();
            }
        protected string forminput
        {
            get
            {
                // Prefill for the target field: a "user" parameter overrides "username" when both
                // are given. The value is attribute-encoded before it goes into value="...".
                string  username = "";
                if (Request["username"] != null)
                    username = Request["username"];
                if (Request["user"] != null)
                    username = Request["user"];
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(bindscript());
                
                // The action carries act=lodmsg, so Page_Load sends the submission to lodpost.
                sb.Append("<form action=\"userlod.aspx?act=lodmsg\" method=\"post\" onsubmit=\"return checkform();\" >");
                sb.Append("\t<fieldset><legend>用户投诉</legend><ul>");
                sb.Append("\t<li class=\"r_left\"><label for=\"username\">投诉用户：</label></li>");
                sb.Append("\t<li class=\"r_right\"><input id=\"username\" size=\"20\" maxlength=\"30\" name=\"username\" type=\"text\" value=\"" + HttpUtility.HtmlAttributeEncode(username) + "\" /></li>");
                sb.Append("\t<li class=\"r_msg\"><div id=\"reg_msg\" class=\"d_default\">您要投诉的用户的用户名</div></li></ul>");
                sb.Append("<ul>");
                sb.Append("\t<li class=\"r_left\"><label for=\"msgtext\">投诉原因描述：</label></li>");
                sb.Append("\t<li class=\"r_right\"><textarea name=\"msgtext\" style=\"width:400px; height:200px;\" cols=\"10\" rows=\"5\"></textarea></li>");
                sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                sb.Append("</ul>");

                sb.Append("<ul><li style='margin-left:120px; font-size:12px; color:gray;'>请详细描述您投诉的提问ID以及内容</li></ul>");

                sb.Append("<ul>");
                sb.Append("\t<li class=\"r_left\"><label for=\"chknum\">验证码：</label></li>");
                // The captcha picture comes from RandomImg.aspx, and the input takes at most 4
                // characters.
                sb.Append("\t<li class=\"r_right\"><input name=\"chknum\" id=\"chknum\" type=\"text\"  size=\"4\" maxlength=\"4\"><img src=\"RandomImg.aspx\" /></li>");
                sb.Append("\t<li class=\"r_msg\"><div id=\"\" class=\"d_default\"></div></li>");
                sb.Append("</ul>");

                sb.Append("<ul>");
                sb.Append("\t<li class=\"r_left\"></li>");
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
