/*
 * Lists, page by page, the questions answered by the member named in the u request value.
 * Page_Load reads pagesize and u before binding, because BindList needs both. The first request
 * binds page one, and pager clicks rebind through taskPager_PageIndexChanged. For each row the
 * markup calls bindlist, which renders points, title link, category link, answer count, state
 * icon, best-answer mark and date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.Common;
using System.Text;
using Minedor.Builder;
namespace Minedor.UICode
{
	/// <summary>
	/// 分类列表
	/// </summary>
	public class Useranswer : UIBase
	{
		#region WebControl
		protected System.Web.UI.WebControls.DataList dlList;
		protected System.Web.UI.WebControls.DataList dlCatList;
		protected System.Web.UI.WebControls.DataList dllistbyTime;
		protected System.Web.UI.WebControls.DataList dlpoweruser;
		protected Minedor.WebCtrlLib.WebPPager taskPager;
		#endregion
		#region define fields
		
		/// <summary>
		/// Member name from u. It stays empty when u is absent, and that empty name then reaches
		/// the query and the titles.
		/// </summary>
		protected string uname="";
		#endregion
		#region 事件定义
        protected void Page_Load(object sender, System.EventArgs e)
		{

			// A non-numeric pagesize makes int.Parse throw.
			if(Request["pagesize"]!=null) taskPager.PageSize=int.Parse(Request["pagesize"]);
            if (Request["u"] != null) uname = Request["u"];
			if (!IsPostBack) InitData();
		}

		//初始化数据
		private void InitData()
		{
			//列表
			BindList();
		}
		 

		//绑定任务信息
		private void BindList()
		{
            // Nothing binds when the pager or list control is missing. Otherwise the query's
            // totalCount becomes RecordCount so the pager can draw its page links.
            if (taskPager != null)
            {
                int pageSize = taskPager.PageSize;
                int curIndex = taskPager.PageIndex;
                int totalCount = 0;
                DataTable dt = IAskAnswerFac.MemberGetList(pageSize, curIndex, uname, out totalCount);
                if (dlList != null)
                {
                    taskPager.RecordCount = totalCount;
                    dlList.DataSource = dt.DefaultView;
                    dlList.DataBind();
                }
            }

		}
        /// <summary>
        /// The empty id and "000000" map to a fixed all-questions label. Other ids return the
        /// category name, or "" when it has none.
        /// </summary>
        protected string getCatName(string catid)
        {
            if (catid == "" || catid=="000000") return "所有提问";
            else
            {
                string iaskcatname = Iask_CatFac.GetEntity(catid).IaskCatName;
                if (iaskcatname != null)
                    return iaskcatname;
                else
                    return "";
            }
        }

		protected void taskPager_PageIndexChanged(object src,Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
		{
			// The index is stored before rebinding, because BindList reads it back from the pager.
			taskPager.PageIndex=e.NewPageIndex;
			BindList();
		}
        protected string bindnav()
        {

            return bindnav(uname + "的回答");
        }

        protected string head()
        {

            return head(uname + "的回答", "", "", "");
        }

        /// <summary>
        /// Each row becomes its own one-row table, and SumAskAnswer runs one query per row. On any
        /// exception, such as a non-numeric AskState or an unparseable AskTime, the markup built so
        /// far is returned.
        /// </summary>
        protected string bindlist(object drow)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                DataRowView drv = (DataRowView)drow;

                sb.Append("<table width=\"100%\"><tr>");
                sb.Append(" <td height=\"24\" class=\"tab01 tab02\">");
                sb.Append("<img src='/"+setuppath+"images/icn_ps.gif'/><span style='color:#FF8000'>" + drv["AskIntegral"] + "</span>");
                sb.Append(new baselink().getAskLink(drv["AskContentID"].ToString(),drv["AskTitle"].ToString(),100));
                // Links to iasklist.aspx for the row's AskClass, with state=2.
                sb.Append(" [<a href=\"iasklist.aspx?cid=" + drv["AskClass"].ToString() + "&state=2\" class=\"gray\">" + getCatName(drv["AskClass"].ToString()) + "</a>] ");
                sb.Append("</td>");
                sb.Append(" <td width=\"60\" class=\"tab02\">" + IAskAnswerFac.SumAskAnswer(drv["AskContentID"].ToString())+ "</td>");
                sb.Append(" <td width=\"60\" class=\"tab02\">" + getAskStatePic(int.Parse(drv["AskState"].ToString()))+ "</td>");
                sb.Append("<td width=\"60\" class=\"tab02\">");
                // The best-answer icon appears only when the row's AnswerUserName equals the
                // member being listed; other rows get a dash.
                if (drv["AnswerUserName"].ToString() == uname)
                {
                    sb.Append("<img src='images/icn_best.gif' alt='最佳答案'/>");
                }
                else
                {
                    sb.Append("--");
                }
                sb.Append("</td>");
                
                // AskTime is parsed back from its string form and shown as yy-MM-dd.
                sb.Append(" <td width=\"60\" class=\"tab02\">" + System.DateTime.Parse(drv["AskTime"].ToString()).ToString("yy-MM-dd") + "</td>");   
                sb.Append("</tr></table>");
                return sb.ToString();
            }
            catch
            {
                return sb.ToString();

            }
        }
		#endregion
	}
}
