/*
 * Lists user shares, filtered by the category in the cid query value and optionally by a
 * recommended flag. Page_Load sets cid and icat on every request, using "000000" and a placeholder
 * category when cid is absent. head, bindnav and the binding methods all read these two fields,
 * and queries turn "000000" into an empty filter. On the first request InitData fills the side
 * lists with five records each, then the category list and the paged share list. The page-change
 * handler rebinds only the share list, and row helpers such as bindcat and bindlist return HTML
 * for each item.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using System.Web.UI.WebControls;
using Minedor.Common;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.WebCtrlLib;
namespace Minedor.UICode
{
    public class Usersharelist : UIBase
    {
        #region 前台元件定义
        protected DataList dlList;
        protected DataList dlCatList;
		protected DataList dllistbyTime;
		protected DataList dlpoweruser;
        protected Minedor.WebCtrlLib.WebPPager taskPager;
        protected Iask_Cat icat = null;
        protected string cid = "";
        #endregion
        #region FromPage
        protected void Page_Load(object sender, EventArgs e)
        {

            // This runs on postbacks too, so the page-change handler and head see the current
            // category.
            if (Request.QueryString["cid"] != null && Request.QueryString["cid"] != "")
			{
                cid = Request.QueryString["cid"].ToString();
                icat = Iask_CatFac.GetEntity(cid);
			}
			else
			{
				// "000000" means no category. Queries below replace it with an empty filter, and
				// bindnav uses it as the root parent id.
				cid = "000000";
				icat = new Iask_Cat();
				icat.IaskCatName = "所有类别";
				icat.MetaKeyword = config.WebSiteMeta;
				icat.Remark = "";
			}
            if (!IsPostBack)
                InitData();

        }
        #endregion
        protected string head()
		{
			return head("用户分享-" + icat.IaskCatName, icat.MetaKeyword, "rss20.aspx?cid=" + icat.IaskCatID, "");
		}
        void InitData()
        {
			int recordcount=0;
			// A null control is skipped, so the page works whether or not it defines these side
			// lists.
			if (dllistbyTime != null)
			{
				// recordcount is required by the call's signature. The next query overwrites it,
				// and it is not used afterwards.
				dllistbyTime.DataSource =IAskContentFac.GetList("", 5, 1, "", "1", 0, cid == "000000"?"":cid, "AskTime", -1, "","", false, false, out recordcount);
				dllistbyTime.DataBind();
			}
			if (dlpoweruser != null)
			{
				dlpoweruser.DataSource = IAskPowerUserFac.GetList("", 5, 1, 1, "", cid == "000000" ? "" : cid, out recordcount);
				dlpoweruser.DataBind();
			}
            BindCatList();
            BindList();
        }
		/// <summary>
		/// Renders one category as a list item. The current category (id equal to cid) appears as
		/// plain text, and the others link to this page with their own cid. Any exception, such as
		/// an item of the wrong type, yields an empty string instead of breaking the bind.
		/// </summary>
		protected string bindcat(object drow)
		{
			try
			{
				DataRowView dr = (DataRowView)drow;
				StringBuilder sb = new StringBuilder();
				sb.Append("<li>");
				sb.Append((dr["IaskCatID"].ToString() == cid) ? dr["IaskCatName"] : "<a href='usersharelist.aspx?cid=" + dr["IaskCatID"] + "'>" + dr["IaskCatName"] + "</a>");
				sb.Append("</li>");
				return sb.ToString();
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// On an exception this returns the text appended so far. For example, if ShareTime doesn't
		/// parse, the output stops after the view-count cell.
		/// </summary>
		protected string bindlist(object drow)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				DataRowView dr = (DataRowView)drow;
                sb.Append("<table class='usersharelist_ul'>\n");
                sb.Append("<tr class='usersharelist_li'>");
                sb.Append("<td class='usersharelist_title'>" + getUsershareLink(dr["ShareID"].ToString(), dr["ShareTitle"].ToString(), 200) + "</td>");
                sb.Append("<td class='usersharelist_view'>" + dr["ViewCount"].ToString() + "</td>");
                // The yy-MM-dd format shows the year as two digits.
                sb.Append("<td class='usersharelist_date'>" + DateTime.Parse(dr["ShareTime"].ToString()).ToString("yy-MM-dd") + "</td>");
                sb.Append("<td class='usersharelist_user'>" + getUserLink(dr["UserName"].ToString(), 10) + "</td>");
                sb.Append("</tr>");
                sb.Append("</table>\n");
				return sb.ToString();
			}
			catch
			{
				return sb.ToString();
			}
		} 
        /// <summary>
        /// Builds the two tabs. Only whether istitle is present matters, not its value, so
        /// istitle=false still marks the recommended tab as current.
        /// </summary>
        protected string bindcurent()
        {
            StringBuilder sb = new StringBuilder();
            //由于时间原因，名称还是叫istitle,实际上是“推荐”类型的
            sb.Append("<div id=sub>");
            
            if (Request["istitle"] == null)
            {
                sb.Append(" <SPAN>全部分享</SPAN>");
            }
            else
            {
                sb.Append(" <A href=\"usersharelist.aspx?cid=" + HttpUtility.UrlEncode(Request["cid"]) + "\">全部分享</A>");
            }
            if (Request["istitle"] != null)
            {
                sb.Append(" <SPAN>推荐</SPAN>");
            }
            else
            {
                sb.Append(" <A href=\"usersharelist.aspx?cid=" + HttpUtility.UrlEncode(Request["cid"]) + "&istitle=true\">推荐</A>");
            }
            sb.Append("</div>");
            return sb.ToString();
        }
        /// <summary>
        /// Shows the children of the current category. If there are none, it shows the parent's
        /// children instead, so a leaf category still gets its siblings listed. Exceptions are
        /// swallowed and the list stays unbound.
        /// </summary>
        private void BindCatList()
        {
            try
            {
                    DataTable dt = Iask_CatFac.GetListByParID(cid);//查询出该ParId下的类别
					if (dt.Rows.Count <= 0)
					{
						dt = Iask_CatFac.GetListByParID(icat.ParentID);
					}
                    if (dlCatList != null)
                    {
                        dlCatList.DataSource = dt.DefaultView;
                        dlCatList.DataBind();
                    }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds the breadcrumb as root, then ancestors, then the current category. The loop walks
        /// up ParentID until it reaches "000000" and prepends each ancestor. Example: C has parent
        /// B, B has parent A, and A has parent "000000". str2 becomes "A &gt;&gt; B &gt;&gt; " and
        /// the trail reads all shares &gt;&gt; A &gt;&gt; B &gt;&gt; C. If a parent lookup comes
        /// back empty, a separator is added and the walk stops.
        /// </summary>
        protected string bindnav()
		{
			//板块息均从Iask_Cat里提取
			if (cid != "" && cid != "000000")
			{
				Iask_Cat iaskcat = Iask_CatFac.GetEntity(cid);//提取指定类型的信息
                string str = "<a href='/" + setuppath + "usersharelist.aspx?cid=" + iaskcat.IaskCatID + "'>" + iaskcat.IaskCatName + "</a>";
				string str2 = "";
				while (iaskcat.ParentID != "000000")
				{
					iaskcat = Iask_CatFac.GetEntity(iaskcat.ParentID);//提取指定类型的信息
					if (!iaskcat.IsEmpty)
					{
                        str2 = "<a href='/" + setuppath + "usersharelist.aspx?cid=" + iaskcat.IaskCatID + "'>" + iaskcat.IaskCatName + "</a> &nbsp;&gt;&gt;&nbsp;" + str2;
					}
					else
					{
						str2 += "&nbsp;&gt;&gt;&nbsp;";
						break;
					}
				}
                return bindnav("<a href='/" + setuppath + "usersharelist.aspx'>所有分享</a>&nbsp;&gt;&gt;&nbsp;" + str2 + str);
			}
			else
			{
				return bindnav("<a href='/" + setuppath + "usersharelist.aspx'>所有分享</a>");
			}
		}
        private void BindList()
        {
            if (taskPager != null)
            {
                // Paging values are read from the pager.
                int pagesize = taskPager.PageSize;//每页显示记录
                int pageindex = taskPager.PageIndex;//当前页
                int recordcount = 0;//查询结果的记录总数
                bool istitle = false;//显示标题(推荐、全部)

                    //由于接口的实例方法只返回了Datatable,所以先保存在DataTable中，然后再绑定dataList
                    if (Request["istitle"] != null)
                    {
                        istitle = true;
                    }
                    // The total count comes back through recordcount and is written to the pager,
                    // which needs it for its page links. This happens only when dlList exists.
                    DataTable idt = UsershareFac.GetList("", pagesize, pageindex, 1, istitle, "", cid == "000000" ? "" : cid, out recordcount);
                    if (dlList != null)
                    {
                        taskPager.RecordCount = recordcount;
                        dlList.DataSource = idt.DefaultView;
                        dlList.DataBind();
                    }

            }
        }
        /// <summary>
        /// Returns the label for all questions when catid is empty or "000000". Otherwise it
        /// returns the category's name, or an empty string when the looked-up name is null.
        /// </summary>
        protected string getCatName(string catid)
		{
			if (catid == "" || catid == "000000")
				return "所有提问";
			else
			{
				string re = Iask_CatFac.GetEntity(catid).IaskCatName;
				if (re != null)
					return re;
				return "";
			}
		}
        protected void taskPager_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            // The new index must be stored first, because BindList reads PageIndex from the pager.
            taskPager.PageIndex = e.NewPageIndex;
            BindList();
        }


    }
}
