/*
 * Lets a logged-in member send a private message to another member. Page_Load prefills the
 * recipient box from the name query value on first load. Clicking the post button runs Post, which
 * validates the recipient, title and content, builds a User_Msg and inserts it. On success it
 * redirects to Member_msgsend.aspx; on failure it shows an error in errmsg.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
namespace Minedor.UICode
{
	/// <summary>
	/// Summary description for Member_sendmsg.
	/// </summary>
	public class Member_sendmsg : PageBase
	{
        #region Web-control
        protected System.Web.UI.WebControls.TextBox txt_title;
        protected System.Web.UI.WebControls.TextBox txt_content;
        protected System.Web.UI.WebControls.TextBox txtmailto;
        protected System.Web.UI.WebControls.Label errmsg;
        #endregion;

        /// <summary>
        /// Recipient taken from the name query value. It stays empty when none is given, and then
        /// the recipient box is left as it is.
        /// </summary>
        protected string name = "";//发送的目的用户

        #region 事件处理
        protected void Page_Load(object sender, System.EventArgs e)
        {

            // A request that is not logged in, or has no username, is handled by Showerror(2).
            if (isLogin == false || username == null)
            {
                Showerror(2);
            }
            if (Request.QueryString["name"] != null)
                name = Request.QueryString["name"].ToString();

            // Sending to oneself is refused with a script alert that steps the browser back. The
            // box is prefilled only on the first request, so a postback does not overwrite what
            // the user typed.
            if (name == username)
            {
                Response.Write("<script>alert('对不起，不能给自己发送消息！');window.history.go(-1);</script>");
            }
            else if(name!="" && !IsPostBack)
                txtmailto.Text = name;

        }
        private void Post()
        {
            // Checks run in order and stop at the first failure: empty recipient, then the name
            // admin or a name whose user record IsEmpty, then the sender's own name, then an empty
            // title or content.
            if (txtmailto.Text == "")
            {
                errmsg.Text = "请输入收信人";
                return;
            }
            else if (txtmailto.Text == "admin" || User_MstFac.GetEntity(txtmailto.Text).IsEmpty == true)
            {
                errmsg.Text = "该收信人不存在";
                return;
            }

            else if (txtmailto.Text.Trim() == username)
            {
                errmsg.Text = "对不起,不能给自己发送信件";
                return;
            }
            if (txt_title.Text == "" || txt_content.Text == "")
            {
                errmsg.Text = "内容和标题不能为空";
                return;
            }
            // The sender is the logged-in username and the timestamp is server local time.
            // IsBrowsered false, IsDelete 0 and IsEmpty false are set explicitly on every new
            // message.
            User_Msg msg = new User_Msg();

            msg.Username = txtmailto.Text.Trim();
            msg.UsernameFrom = username;
            msg.Title = txt_title.Text;
            msg.CreateTime = System.DateTime.Now;
            msg.Content = txt_content.Text;
            msg.IsBrowsered = false;
            msg.IsDelete = 0;
            msg.IsEmpty = false;
            // InsertEntity reports success as a bool. On false the form stays filled and only
            // errmsg changes, so the user can resend.
            bool isok = (new User_MsgRul()).InsertEntity(msg);
            if (isok)
            {
                this.Page.RegisterClientScriptBlock("","<script>alert('消息已发送成功');window.location='Member_msgsend.aspx';</script>");
            }
            else
            {
                errmsg.Text = "消息发送失败.请与联系管理员";
            }
        }
		#endregion

        protected void btn_post_Click(object sender, EventArgs e)
        {
            Post();
        }
	}
}
