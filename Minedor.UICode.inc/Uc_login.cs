/*
 * Handles a login form. Both click handlers, for the image button and the plain button, call Post.
 * Post checks the captcha when the site configuration asks for one, then checks the credentials
 * through User_MstRul.CheckLogin. On success it loads the user entity, stores the name, issues a
 * forms authentication ticket and records the member as online. It then either registers a
 * forum-login script that returns to the current page or redirects back to the current URL. Every
 * failure shows error 1.
 */
using System;
using System.Data.SqlClient;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Common;
using Minedor.Access;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Minedor.UICode.inc
{
    public class Uc_login : UIBase
    {
		protected System.Web.UI.WebControls.TextBox txt_username;
		protected System.Web.UI.WebControls.TextBox txt_pwd;
		protected System.Web.UI.WebControls.Label lblMsg;
        protected CheckBox chkloginBBS;
        

		protected void btn_login_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            Post();
		}

		protected void btn_login_Click(object sender, System.EventArgs e)
		{
            Post();
		}

        private void Post()
        {
            #region 自动消除验证码输入与验证码session不统一的问题
            if (this.config.HasLoginNumber)
            {
                if (Session["ValidNum"] == null)
                {

                    this.Showerror(1);//验证码错误
                    return;
                }

                // The trimmed text of txt_chknum must equal the session value exactly; on a
                // mismatch the box is cleared, so the user has to type a new code.
                if (((System.Web.UI.WebControls.TextBox)this.FindControl("txt_chknum")).Text.Trim() != Session["ValidNum"].ToString())
                {
                    this.Showerror(1);//验证码错误
                    if (this.Page.FindControl("txt_chknum") != null)
                        ((System.Web.UI.WebControls.TextBox)this.FindControl("txt_chknum")).Text = "";
                    return;
                }
            }
            #endregion
            string checkmsg = "ok";
            string name = txt_username.Text.Trim().ToString();
            string pwd = txt_pwd.Text.Trim();

            //清除验证码
            Session["ValidNum"] = null;
            // The session captcha has already been cleared at this point, so each code serves only
            // one attempt; CheckLogin must return the literal "ok", and any other string counts as
            // failure.
            checkmsg = new User_MstRul().CheckLogin(name, pwd);
            if (checkmsg == "ok")
            {
                //取得缓存
                user = User_MstFac.GetEntity(name);

                username = name;

                FormsAuthHandle.CreateAuthTicket(name, DateTime.Now.ToString(), 3000, "/");
                //统计会员在线情况
                this.AddonlineMember();

                string url;
                if (config.OpenBBS)
                {
                    //转到有登录脚本完毕后返回当前页
                    url = Request.RawUrl;
                    // Name, password and return URL are passed through JavaScriptStringEncode so
                    // quotes in them stay inside the script's string literals; the return to the
                    // page is left to the loginbbs script instead of a server redirect.
                    RegClientScript(@"<script>loginbbs('" + System.Web.HttpUtility.JavaScriptStringEncode(username) + "','" + System.Web.HttpUtility.JavaScriptStringEncode(pwd) + "','" + System.Web.HttpUtility.JavaScriptStringEncode(url) + "');</script>");
                }
                else
                    Response.Redirect(Request.RawUrl, true);

            }
            else
            {
                this.Showerror(1);
            }
        }

    }
}
