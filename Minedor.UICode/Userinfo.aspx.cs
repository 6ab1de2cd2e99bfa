/*
 * Displays another member's profile to a logged-in visitor, looked up by name (u) or by id (uid).
 * Page_Load loads the record into the umst field. bindnav, head and forminput then read that
 * field, so they depend on Page_Load having filled it. forminput renders the avatar, a hidden
 * send-message form toggled by the script() function, and a list of profile fields. Contact
 * details are left out when the member chose to hide them, and the last IP is shown only if the
 * site configuration allows it.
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

namespace Minedor.UICode
{
    public partial class Userinfo : UIBase
    {
        private void Page_Load(object sender, EventArgs e)
            {
                // Only an empty username counts as not logged in here. The requested URL is saved
                // in Session["url"] before Showerror is called with code 2.
                if (username == "")
                {
                    Session["url"] = Request.Url.ToString();
                    Showerror(2);
                }
                else
                {
                    // With neither u nor uid given, Response.Redirect sends the visitor to the
                    // home page and ends the response.
                    if ((Request["u"] == null || Request["u"] == "") && (Request["uid"] == null || Request["uid"] == ""))
                    {
                        Response.Redirect("~/default.aspx");
                    }
                    else
                    {
                        // A u parameter, when present, takes precedence over uid.
                        if (Request["u"] != null)
                            umst = Minedor.BusFacade.User_MstFac.GetEntity(Request["u"]);
                        else if (Request["uid"] != null)
                            umst = Minedor.BusFacade.User_MstFac.GetEntityByID(Request["uid"]);

                        // Empty, deleted, forbidden or unaudited (AuditState 0) records all get
                        // the same "not found" alert and a browser back step.
                        if (umst.IsEmpty || umst.IsDelete == 1 || umst.IsForbidden || umst.AuditState == 0)
                        {
                            Response.Write("<script>alert('对不起.该用户不存在');history.back(-1);</script>");
                        }
                        else
                        {

                        }
                    }
                }
            }
        /// <summary>
        /// The page title and navigation use the looked-up member's name.
        /// </summary>
        protected string bindnav()
        {
            return bindnav(umst.Username);
        }
        protected string head()
        {
            return head(umst.Username, "", "", "");
        }
        /// <summary>
        /// Emits sendmsg(), which switches the #sendmsg block between hidden and shown on each
        /// click.
        /// </summary>
        protected string script()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(" <script>");

                sb.Append("function sendmsg()");
                sb.Append("{var msgobj =document.getElementById('sendmsg');");
                sb.Append("if(msgobj.style.display==\"\")\n");
                    sb.Append("msgobj.style.display='none';\n");
                sb.Append("else\n");
                    sb.Append("msgobj.style.display='';");
                sb.Append("}\n");



                sb.Append("</script>\n");
                return sb.ToString();
            }
        protected string forminput
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(script());
                sb.Append("<div style=\"width:95%; margin-top:10px;\">");
                sb.Append("<div style=\"width:190px; height:140px; float:left; BORDER: #dddddd 1px solid; text-align:center; padding:10px;\">");
                // When the member has no Head value, the image falls back to ~no_photo.jpg under
                // headpic. Head holds a bare file name such as name.jpg, as written by the avatar
                // upload.
                sb.Append("<img id=\"headpic\" src=\"headpic/" + (umst.Head == null || umst.Head == "" ? "~no_photo.jpg" : umst.Head) + "\" width=\"90\" height=\"100\" class=\"headpic\"/>");
                sb.Append("<div>");
                sb.Append("<img src=\"images/ico_sendmsg.gif\" border=\"0\" title='发送消息'/> <a href=\"javascript:void(0)\" onclick=\"sendmsg();\">发送消息</a>");
                sb.Append("</div>");
                sb.Append("<div id='sendmsg' style='display:none'>");
                // The message form posts to mc/Default.aspx with act=sendmsg, and the recipient
                // travels in the hidden msgto field.
                sb.Append("<form action=\"mc/Default.aspx?act=sendmsg\" method=\"post\">");

                sb.Append(" <textarea name=\"msgtext\" style=\"width:100%; height:200px;\" cols=\"10\" rows=\"5\"></textarea>");
                // HtmlEncode keeps the username intact inside the value attribute.
                sb.Append("<input type=\"hidden\" value=\"" + HttpUtility.HtmlEncode(umst.Username) + "\" name=\"msgto\" />");
                sb.Append("<input type=\"submit\" value=\"发送消息\" />");
                sb.Append("<div>");
                sb.Append("请注意您的言行.文明上网.最多200字");
                sb.Append("</div>");
                sb.Append("</form>");
                sb.Append("</div>");
                sb.Append("</div>");
                sb.Append("<div class='list_content' style=\"width:-200px; height:140px; float:left;  text-align:left; padding:10px;\">");

                sb.Append("<ul>");
                sb.Append("<li class='r_left'>用户名:");
                sb.Append("</li>");
                sb.Append("<li  class='r_right'>" + umst.Username);
                sb.Append("</li>");
                sb.Append("</ul>");

                sb.Append("<ul>");
                sb.Append("<li class='r_left'>性别:");
                sb.Append("</li>");

                // Sex 1 shows 男 and 2 shows 女. 0 (never set) and any other value show "--".
                string sex = "--";
                if (umst.Sex == 1) { sex = "男"; }
                else if (umst.Sex == 2) { sex = "女"; }
                sb.Append("<li  class='r_right'>" + sex);
                sb.Append("</li>");
                sb.Append("</ul>");


                sb.Append("<ul>");
                sb.Append("<li class='r_left'>所在地:");
                sb.Append("</li>");
                // commRul turns the stored province and city ids into display names.
                sb.Append("<li  class='r_right'>" + commRul.getProvinceString(umst.Province) + "&nbsp;" + commRul.getCityString(umst.City));
                sb.Append("</li>");
                sb.Append("</ul>");


                sb.Append("<ul>");
                sb.Append("<li class='r_left'>积分:");
                sb.Append("</li>");
                sb.Append("<li  class='r_right'>" + umst.EPoint.ToString());
                sb.Append("</li>");
                sb.Append("</ul>");


                sb.Append("<ul>");
                sb.Append("<li class='r_left'>会员类型:");
                sb.Append("</li>");
                // The role picture is looked up from RoleID. The grade below is computed from the
                // point total EPoint, so it follows points rather than a stored grade.
                sb.Append("<li  class='r_right'>" + Minedor.BusFacade.User_RoleFac.GetUserRolePic(umst.RoleID));
                sb.Append("</li>");
                sb.Append("</ul>");


                sb.Append("<ul>");
                sb.Append("<li class='r_left'>会员级别:");
                sb.Append("</li>");
                sb.Append("<li  class='r_right'>" + Minedor.BusFacade.User_GradeFac.GetUserGrade(umst.EPoint));
                sb.Append("</li>");
                sb.Append("</ul>");


                // Phone, homepage, MSN and QQ appear only when IsKeepSecret is 0. The profile
                // editor sets it to 1 when its hide box is checked.
                if (umst.IsKeepSecret == 0)
                {
                    sb.Append("<ul>");
                    sb.Append("<li class='r_left'>联系电话:");
                    sb.Append("</li>");
                    sb.Append("<li  class='r_right'>" + umst.Mobel);
                    sb.Append("</li>");
                    sb.Append("</ul>");


                    sb.Append("<ul>");
                    sb.Append("<li class='r_left'>个人主页:");
                    sb.Append("</li>");
                    sb.Append("<li  class='r_right'>" + umst.HomePage);
                    sb.Append("</li>");
                    sb.Append("</ul>");


                    sb.Append("<ul>");
                    sb.Append("<li class='r_left'>MSN:");
                    sb.Append("</li>");
                    sb.Append("<li  class='r_right'>" + umst.MSN);
                    sb.Append("</li>");
                    sb.Append("</ul>");



                    sb.Append("<ul>");
                    sb.Append("<li class='r_left'>QQ:");
                    sb.Append("</li>");
                    sb.Append("<li  class='r_right'>" + umst.QQ);
                    sb.Append("</li>");
                    sb.Append("</ul>");
                }

                sb.Append("<ul>");
                sb.Append("<li class='r_left'>注册时间:");
                sb.Append("</li>");
                // RegTime and LoginTime use default ToString formatting, which follows the
                // server's current culture.
                sb.Append("<li  class='r_right'>" + umst.RegTime.ToString());
                sb.Append("</li>");
                sb.Append("</ul>");

                sb.Append("<ul>");
                sb.Append("<li class='r_left'>最后访问时间:");
                sb.Append("</li>");
                sb.Append("<li  class='r_right'>" + umst.LoginTime.ToString());
                sb.Append("</li>");
                sb.Append("</ul>");

                // The last-login IP appears only when the configuration flag ViewUserIP is on.
                if (config.ViewUserIP)
                {
                    sb.Append("<ul>");
                    sb.Append("<li class='r_left'>最后访问IP:");
                    sb.Append("</li>");
                    sb.Append("<li  class='r_right'>" + umst.LaskUserIP);
                    sb.Append("</li>");
                    sb.Append("</ul>");
                }



                sb.Append("<ul>");
                sb.Append("<li class='r_left'>个性签名:");
                sb.Append("</li>");
                // Remark saved through the profile editor already has < and > entity-encoded, so
                // it is appended as stored.
                sb.Append("<li  class='r_right'>" + umst.Remark);
                sb.Append("</li>");
                sb.Append("</ul>");

                sb.Append("</div>");
                sb.Append("</div>");
                return sb.ToString();
            }
        }
    }

}
