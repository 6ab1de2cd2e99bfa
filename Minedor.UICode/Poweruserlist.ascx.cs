/*
 * Lists expert users page by page, optionally limited to the category in the cid query value.
 * Page_Load resolves cid and icat first, because BindCatList and BindList both read them. On the
 * first request InitData binds the category list and the paged expert list; later page changes
 * rebind only the expert list. The markup calls bindcat for each category item and binddata for
 * each expert row. binddata renders the photo, name and field, plus the answers gettopUserAsk
 * returns for that expert.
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
using Minedor.Common;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Text;
using Minedor.Common.Validator;
using Minedor.Builder;
namespace Minedor.UICode
{
	public class Poweruserlist : UIBase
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
        /// Current category. It is loaded from cid when given; otherwise it is built in memory as
        /// an all-categories placeholder carrying the site meta keywords.
        /// </summary>
        protected Minedor.Entity.Iask_Cat icat;
		/// <summary>
		/// Category id from the query. "000000" is set when cid is absent and stands for all
		/// categories.
		/// </summary>
		protected string cid = "";
		#endregion
		#region 事件
		
		/// <summary>
		/// 载入
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Page_Load(object sender, System.EventArgs e)
		{

			if(Request.QueryString["cid"]!=null)
            {
                cid = Request.QueryString["cid"].ToString();
                icat = Iask_CatFac.GetEntity(cid);
            }
            else
            {
                cid = "000000";
                icat = new Minedor.Entity.Iask_Cat();
                icat.IaskCatName = "所有类别";
                icat.MetaKeyword = config.WebSiteMeta;
                icat.Remark = "示例站爱问系统";
                        



            }
			// A pagesize value overrides the pager size on every request. A non-numeric value
			// makes int.Parse throw.
			if(Request["pagesize"]!=null) taskPager.PageSize=int.Parse(Request["pagesize"]);
			// Binding happens only on first load; page changes arrive through
			// taskPager_PageIndexChanged.
			if (!IsPostBack) InitData();
		
		}

        /// <summary>
        /// Renders one category item. Other categories become links back to this page with their
        /// own cid, while the current category is plain text. Any exception yields an empty string.
        /// </summary>
        protected string bindcat(object drow)
        {
            try
            {
                DataRowView drv = (DataRowView)drow;
                  StringBuilder sb = new StringBuilder();
                  sb.Append("<li>");
                  sb.Append((drv["IaskCatID"].ToString() != cid) ? "<a href='poweruserlist.aspx?cid=" + drv["IaskCatID"] + "'>" + drv["IaskCatName"] + "</a></li>" : drv["IaskCatName"].ToString());

                  return  sb.ToString();
            }
            catch
            {
                return "";
            
            }

 
        }
		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitData()
		{
            
			
			BindCatList();
			BindList();
        }
        protected string head()
        {

            return head("专家团", "", "", "");
        }
        protected string bindnav()
        {

            return bindnav("<a href='poweruserlist.aspx'>专家团</a>");
        }

        /// <summary>
        /// Shows the child categories of cid. When cid has no children, it falls back to the
        /// categories under icat.ParentID, i.e. its siblings. Any exception is swallowed and leaves
        /// the list unbound.
        /// </summary>
        private void BindCatList()
        {

            try
            {
                DataTable dt=Iask_CatFac.GetListByParID(cid);
                if(dt.Rows.Count<=0)
                {
                    dt = Iask_CatFac.GetListByParID(icat.ParentID);
                }

                if(dlCatList!=null)
                {
                    dlCatList.DataSource=dt.DefaultView;
                    dlCatList.DataBind();
                }
            }
            catch { }

        }

        /// <summary>
        /// Supplies the answer rows that binddata lists under each expert. The total row count goes
        /// into countrows and is discarded.
        /// </summary>
        protected DataTable gettopUserAsk(string uname)
        {
            int countrows = 0;
            return IAskAnswerFac.MemberBestGetList(5,1, uname, true, out countrows);
        }
        protected string BindCatNav()
        {

            return Minedor.BusFacade.Iask_CatFac.GetPowerUserNav(cid);

        }
		/// <summary>
		/// 绑定任务列表
		/// </summary>
		private void BindList()
		{
			// Nothing is bound when the pager control is absent. Example: cid "000000" becomes ""
			// so the query is not filtered by category, while cid "12" filters by 12. totalCount
			// becomes the pager's RecordCount so it can draw its page links.
			if(taskPager!=null)
			{
				int pageSize=taskPager.PageSize;
				int curIndex=taskPager.PageIndex;
				int totalCount=0;
                string catid = cid == "000000" ? "" : cid;
                DataTable dt = IAskPowerUserFac.GetList("", pageSize, curIndex, 1, "", catid,out totalCount);
				if(dlList!=null)
				{
					taskPager.RecordCount=totalCount;
					dlList.DataSource=dt.DefaultView;
					dlList.DataBind();
				}
			}
		}

		/// <summary>
		/// The empty id and "000000" map to a fixed all-categories label. Other ids return the
		/// category name, or "" when the entity has none.
		/// </summary>
		protected string getCatName(string catid)
		{
			if(catid==""|| catid=="000000") return "所有分类";
			else{
                string iaskcatname = Iask_CatFac.GetEntity(catid).IaskCatName;
                if (iaskcatname != null)
                    return iaskcatname;
                else
                    return "";
			}
		}

		protected void taskPager_PageIndexChanged(object src,Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
		{
			// The new index is stored before rebinding, because BindList reads PageIndex from the
			// pager.
			taskPager.PageIndex=e.NewPageIndex;
			BindList();
		}
		

		/// <summary>
		/// Builds one expert's HTML block. A blank PowerUserPic falls back to
		/// headpic/~no_photo.jpg; the photo path and Comment are HTML-encoded. On any exception the
		/// markup built so far is returned, so a bad row shows truncated instead of failing the
		/// whole list.
		/// </summary>
		protected string binddata(object drow)
		{

			StringBuilder sb = new StringBuilder();
			try
			{
				DataRowView drv=(DataRowView)drow;
			   sb.Append(" <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"margin:5px 0 5px 0\">");
			
				sb.Append("<tr>\n");
			sb.Append("<td rowspan=\"3\" width=\"120\" valign=\"top\"><img src=\""+(drv["PowerUserPic"].ToString()==""?"headpic/~no_photo.jpg":HttpUtility.HtmlEncode(drv["PowerUserPic"].ToString()))+"\" border=\"0\" class='headpic'></td>");
				sb.Append("<td width=\"60\" height=\"24\" valign=\"top\" class=\"f14\">专家：</td>");
				sb.Append("<td height=\"24\" valign=\"top\" class=\"f14\">"+getpowerUserLink(drv["PowerUserName"].ToString(),50)+"</td>");
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append("<td height=\"24\" valign=\"top\" class=\"f14\">领域：</td>");
				sb.Append("<td height=\"24\" valign=\"top\" class=\"f14\">"+HttpUtility.HtmlEncode(drv["Comment"].ToString())+"</td>");
				sb.Append("</tr>");
				sb.Append("<tr>");
				sb.Append(" <td valign=\"top\" class=\"f14\">回答：</td>");
				sb.Append("<td valign=\"top\" class=\"f14\">");
				// This runs one extra query for each rendered expert row.
				DataTable dt= gettopUserAsk(drv["PowerUserName"].ToString());
				foreach(DataRow dr in dt.Rows)
				{
					sb.Append("<li>"+getAskLink(dr["AskContentID"].ToString(),dr["AskTitle"].ToString(),40)+"</li>");
				}
				sb.Append("</td></tr></table>");
				sb.Append("<hr/>");
				
			
				
				return sb.ToString();
			}
			catch
			{
				
			}
			return sb.ToString();

		}
		#endregion
	}
}
