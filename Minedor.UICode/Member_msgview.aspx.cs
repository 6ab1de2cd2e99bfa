/*
 * Shows one private message, chosen by the "msgid" query value. The current user must be its
 * recipient or its sender. Otherwise, or when msgid is missing, a script that closes the window is
 * registered instead. When the recipient views the message, it is marked as read and saved.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;

namespace Minedor.UICode
{
    public class Member_msgview : PageBase
    {
        protected Label label_msg;
        protected Label label_title;
        protected Label label_to;
        protected Label label_time;
        protected Label label_from;
        protected User_Msg msg;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isLogin || username==null )
            {
                Showerror(2);
            }

            binddata();
        }

        private void binddata()
        {
            if (Request["msgid"] == null)
            {
                // Registers a client script that clears window.opener and closes the window, then
                // stops without loading a message.
                Page.RegisterClientScriptBlock("", "window.opener=null;window.close();");
                return;
            }

            msg = User_MsgFac.GetEntity(int.Parse(Request["msgid"]));

            // Viewing is allowed when the user matches either Username (the recipient) or
            // UsernameFrom (the sender).
            if (msg.Username != username && msg.UsernameFrom != username)
            {
                Page.RegisterClientScriptBlock("", "window.opener=null;window.close();");
            }
            else
            {
                // Decoding before encoding avoids double-encoding stored text. Stored "a &lt; b"
                // decodes to "a < b" and encodes back to "a &lt; b", so the browser shows "a < b".
                label_msg.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(msg.Content));
                // The name is URL-encoded for the query string and then attribute-encoded to sit
                // inside the single-quoted href; the link text is HTML-encoded.
                label_from.Text = "<a href='Member_sendmsg.aspx?name=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(msg.UsernameFrom)) + "'>" + HttpUtility.HtmlEncode(msg.UsernameFrom) + "</a>";
                label_time.Text = msg.CreateTime.ToString();
                label_title.Text = HttpUtility.HtmlEncode(HttpUtility.HtmlDecode(msg.Title));
                label_to.Text = "<a href='Member_sendmsg.aspx?name=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(msg.Username)) + "'>" + HttpUtility.HtmlEncode(msg.Username) + "</a>";

                //新开启窗口查看某一消息时，系统将自动标记它为“已读”。
                if (msg.Username == username)
                {
                    msg.IsBrowsered = true;
                    new User_MsgRul().UpdateEntity(msg);
                }
            }
        }

    }
}
