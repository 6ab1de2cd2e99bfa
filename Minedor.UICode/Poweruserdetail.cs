/*
 * Renders the public profile of one expert, chosen by the "u" request value, as a user control
 * built on UIBase. Page_Load loads the expert, sends a missing or unaudited one to the error page,
 * and otherwise binds dlList to that expert's first page of 20 answers. The head, bindnav and
 * forminput members then build page markup from the loaded poweruser, and bindlist formats each
 * row the DataList binds.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Minedor.BusFacade;

namespace Minedor.UICode
{
    public class Poweruserdetail : UIBase
    {
        protected DataList dlList;
        protected Entity.IAskPowerUser poweruser;
        protected string cid="";
    
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a "u" value, the visitor is sent to the site root under setuppath.
            if(Request["u"]==null)
            {
                Response.Redirect("/"+setuppath);
            }
            else
            {
                poweruser = Minedor.BusFacade.IAskPowerUserFac.GetEntity(Request["u"]);
                // An empty entity or one not yet audited is treated as not found and goes to the
                // 404 info page through UIBase.Showerror.
                if (poweruser.IsEmpty || !poweruser.IsAudit)
                {
                    Showerror(404);
                }
                else
                {
                    // The template may omit the list control, in which case only the profile box
                    // is rendered.
                    if (dlList != null)
                    {
                        int total;
                        // Requests page 1 with 20 rows per page; the total count output is not
                        // used here.
                        dlList.DataSource=  Minedor.BusFacade.IAskAnswerFac.MemberGetList(20, 1, poweruser.PowerUserName, out total);
                        dlList.DataBind();
                    }
                }
            }
        }
        protected string head()
        { 
             return head("知识专家"+poweruser.PowerUserName,"","","") ;
        }
        protected string bindnav()
        {
            return this.bindnav("<a href='poweruserlist.aspx'>专家团</a>&nbsp;&gt;&gt;&nbsp;" + poweruser.PowerUserName);
        }
        protected string forminput
        {
            get { 
                StringBuilder sb = new StringBuilder();            
                sb.Append("<div style=\"width:95%; margin-top:10px;\">");
                sb.Append("<div style=\"width:190px; height:140px; float:left; clear:both; BORDER: #dddddd 1px solid; text-align:center; padding:10px;\">");
                // An empty picture path falls back to the placeholder image; a set path is
                // HTML-encoded before it goes into the src attribute.
                sb.Append("<img id=\"headpic\" src=\"" + (poweruser.PowerUserPic=="" ? "headpic/~no_photo.jpg" : HttpUtility.HtmlEncode(poweruser.PowerUserPic)) + "\" width=\"90\" height=\"100\" class=\"headpic\"/>");
                sb.Append("<div>"+poweruser.PowerUserName+"</div>");
                sb.Append("<div>专长: <span style='color:#666666'>" + HttpUtility.HtmlEncode(poweruser.Comment) + "</span></div>");
                sb.Append("</div>");
                sb.Append("<div class='list_content' style=\"width:-200px; height:140px; float:left;margin-left:5px; text-align:left;font-size:14px;\">");
                sb.Append(poweruser.PowerUserIntro);
                sb.Append("</div>");
                return sb.ToString();
            }
        }
        /// <summary>
        /// Called from the DataList template with each bound item, which must be a DataRowView
        /// carrying the AskContentID, AskTitle, AskClass, AskState, AnswerUserName and AskTime
        /// columns.
        /// </summary>
        protected string bindlist(object drow)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                DataRowView dr = (DataRowView)drow;
                sb.Append(" <table width=\"100%\"><tr>");
                sb.Append(" <td height=\"24\" class=\"tab01 tab02\">");
                // The title is truncated to 100 characters by the link builder, and the category
                // name is looked up from AskClass.
                sb.Append(this.getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), 100));
                sb.Append("<span class='.iasklist_catname'>[" +this.getAskCatLink(dr["AskClass"].ToString(),100) + "]</span>");
                sb.Append("</td>");
                sb.Append("<td width=\"50\" class=\"tab02\">");
                sb.Append(IAskAnswerFac.SumAskAnswer(dr["AskContentID"].ToString()));
                sb.Append("</td>");
                sb.Append("<td width=\"60\" class=\"tab02\">");
                //答题状态
                sb.Append(this.getAskStatePic(int.Parse(dr["AskState"].ToString())));
                sb.Append("</td>");
                sb.Append("<td width=\"100\" class=\"tab02\">");
                // The best-answer icon shows only when the recorded answerer is this expert; any
                // other row shows "--".
                if (dr["AnswerUserName"].ToString() == poweruser.PowerUserName)
                {
                    sb.Append("<img src='images/icn_best.gif' alt='最佳答案'/>");
                }
                else
                {
                    sb.Append("--");
                }
                sb.Append("</td>");
                sb.Append("<td width=\"60\" class=\"tab02\">");
                // Reformats the stored time with a two-digit year, month and day.
                sb.Append(DateTime.Parse(dr["AskTime"].ToString()).ToString("yy-MM-dd"));
                sb.Append("</td>");
                sb.Append("</tr>");
                sb.Append("</table>\n");
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();
            }
        }



    }
}
