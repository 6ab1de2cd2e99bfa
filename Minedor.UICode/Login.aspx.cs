/*
 * Shows either a login form or a summary of the signed-in user, chosen by isLogin. forminput
 * builds the HTML as a string for the markup. The form posts to mc/Default.aspx?act=login, so no
 * sign-in happens on this page. Page_Load moves a pending return URL from Session into ViewState
 * and prepares the message label.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Minedor.Entity;
using Minedor.BusRule;

namespace Minedor.UICode
{
    public class Login :UIBase
    {
        /// <summary>
        /// Default text for lblMsg; Page_Load replaces it when the query string has msg.
        /// </summary>
        private string msg = "系统登录"; 
        protected string forminput
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (!isLogin)
                {
                    // Fields username, password and timetype, and optionally url and chknum, are
                    // what the login handler receives.
                    sb.Append("<form action=\"mc/Default.aspx?act=login\" method=\"post\">\n");
                    sb.Append("<table width=\"90%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\n");

                    sb.Append("<tr> <td height=\"37\" class=\"f14b\">注册用户请直接登录</td>\n");
                    sb.Append("</tr><tr><td height=\"33\"><span class=\"tab01\">用户名：</span>");
                    sb.Append("<input id=\"username\" name=\"username\" type=\"text\"/></td>");
                    sb.Append("</tr><tr><td height=\"33\"><span class=\"tab01\">密\u3000码：</span>");
                    sb.Append("<input id=\"password\" name=\"password\" type=\"password\"/></td></tr>");
                    // timetype values are 0 (not kept), 1 (one month) and 2 (one year), as the
                    // option labels show.
                    sb.Append("<tr><td height=\"33\"><span class=\"tab01\">存登陆：</span><select name=\"timetype\" id=\"timetype\"><option value=\"0\">不保存</option><option value=\"1\">保存一月</option><option value=\"2\">保存一年</option></select></td></tr>");
                    // A URL held in Session is written once and then cleared, so a refresh no
                    // longer carries it. The urlto query value is HTML-encoded before use.
                    if (Session["url"]!= null)
                    {
                        sb.Append("<input id=\"url\" name=\"url\" type=\"hidden\" value='" + Session["url"] + "'/>");
                        Session["url"] = null;
                    }
                    else if (Request["urlto"]!=null)
                        sb.Append("<input id=\"url\" name=\"url\" type=\"hidden\" value='" + HttpUtility.HtmlEncode(Request["urlto"]) + "'/>");

                    // The captcha field and RandomImg.aspx image appear only when
                    // config.HasLoginNumber is set.
                    if (config.HasLoginNumber) {
                        sb.Append("<tr><td height=\"33\"><span class=\"tab01\">验证码：</span>");
                        sb.Append("<input id=\"chknum\" name=\"chknum\" type=\"text\" style=\"width:60px;\"/>");
                        sb.Append("<img src=\"RandomImg.aspx\" /></td>");  
                        sb.Append("\t</tr>\t");
                    }

                    sb.Append("\t<tr> <td height=\"33\"><div align=\"center\">\t");
                    sb.Append("<input type=\"submit\"  value=\"登陆\"/>");
                    sb.Append("<a href=\"forgetpwd.aspx\">忘记密码？</a></div></td>");
                    sb.Append(" </tr> <tr>");
                    sb.Append("   <td><hr width=\"100%\" size=1 color=#999999 align=\"center\" /></td>");
                    sb.Append(" </tr> <tr>");
                    sb.Append(" <td>没有帐号？</td>");
                    sb.Append(" </tr>");
                    sb.Append(" <tr><td height=\"33\"><div align=\"center\">");
                    sb.Append("  <input id=\"btnRegiste\"  onclick=\"window.location='register.aspx'\" type=\"button\" value=\"立即注册帐号\" />");
                    sb.Append("</div></td></tr></table></form>");
                }
                else
                {
                    sb.Append("<table align=\"center\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"height: 50px;\" width=\"90%\">");
                    // The signed-in view shows the username, EPoint, and the grade that
                    // User_GradeFac.GetUserGrade derives from EPoint.
                    sb.Append("<tr><td align=\"left\" style=\"font-size: 14px;height:30px;\">欢迎您："+user.Username+"");
                    sb.Append("</td></tr><tr><td align=\"left\" style=\"font-size: 14px;height:30px;\">");
                    sb.Append("您当前积分：" + user.EPoint + "</td>");
                    sb.Append("</tr><tr><td align=\"left\" style=\"font-size: 14px;height:30px;\">您当前级别：" + User_GradeFac.GetUserGrade(user.EPoint) + "</td>");
                    sb.Append("</tr></table>");
                    sb.Append("<table align=\"center\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"70%\">");
                    sb.Append("<tr><td align=\"left\" style=\"font-size: 14px; height: 40px;\">");
                    sb.Append("<input id=\"btnMC\" class=\"button_search02\" type=\"button\" onclick='window.location=\"member_index.aspx\"' value=\"会员中心\" />&nbsp;");
                    // Sign-out goes through AjaxPor/member_loginout.aspx.
                    sb.Append("<span class=\"button_search02\" style=\"text-algin:center; padding-top:6px;padding-left:8px;\"><a href='AjaxPor/member_loginout.aspx'>退出登录</a></span>");
                    sb.Append("</td></tr></table>");
                }
                return sb.ToString();
            }
        }
        protected TextBox txt_username;
        protected TextBox txt_pwd;
        protected Label lblMsg;
        protected CheckBox chkloginBBS;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A msg in the query string replaces the default text, on postbacks too, but it is
            // shown only on the first request.
            if (Request.QueryString["msg"] != null)
                msg = Request.QueryString["msg"].ToString();
            
            // The URL moves from Session to ViewState and Session is cleared, so it stays with
            // this page's postbacks without lingering for other pages.
            if (Session["url"]!=null)
            {
                ViewState["url"] = Session["url"];
                Session["url"] = null;
            }
            if (!IsPostBack)
            {
                if (lblMsg != null)
                    lblMsg.Text = HttpUtility.HtmlEncode(msg);
            }            
        }
        protected string bindnav() {
            // The page's breadcrumb and title both use the fixed text "登陆".
            return bindnav("登陆");
        }

        protected string head()
        {
            return head("登陆", "", "", "");
        }
    }
}
