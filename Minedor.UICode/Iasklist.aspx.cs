/*
 * Lists questions for one category, chosen by the cid query value, alongside a category sidebar, a
 * newest-questions box, a top-users box and a paged main list. Page_Load runs on every request and
 * sets cid, icat and state before any binding happens. Without a cid it uses "000000" and a
 * category object built in memory from the site's meta keywords. The orderby and istitle query
 * values change both what BindList requests and which tab bindcurent marks as active. Only the
 * first load binds the lists, and pager events rebind just the main list.
 */
using System;
using System.Data;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using Minedor.UICode;

namespace Minedor.UICode {
    /// <summary>
    /// 提供问题列表
    /// </summary>
    public class Iasklist : UIBase {
        protected System.Web.UI.WebControls.DataList dlList;
        protected System.Web.UI.WebControls.DataList dlCatList;
        protected System.Web.UI.WebControls.DataList dllistbyTime;
        protected System.Web.UI.WebControls.DataList dlpoweruser;
        protected WebPPager taskPager;

        /// <summary>
        /// Category id from the query. "000000" means no specific category and is turned into an
        /// empty filter before each facade query.
        /// </summary>
        protected string cid = "";
        /// <summary>
        /// Comma-separated state filter passed to the list query. Its default "1,2,3" is also what
        /// bindcurent treats as the all-questions tab.
        /// </summary>
        protected string state = "1,2,3";

      
        /// <summary>
        /// Category used by head. It is loaded from cid, or built in Page_Load when cid is absent.
        /// </summary>
        protected Iask_Cat icat;
        protected void Page_Load(object sender, EventArgs e) {
            if (Request.QueryString["cid"] != null && Request.QueryString["cid"] != "")
            {
                cid = Request.QueryString["cid"].ToString();
                icat = Iask_CatFac.GetEntity(cid);
            }
            else
            {
                cid = "000000";
                icat = new Iask_Cat();
                icat.IaskCatName = "所有类别";
                icat.MetaKeyword = config.WebSiteMeta;
                icat.Remark = "";
            }
            
            // The state value is used as given; BindList replaces it with "1" when orderby is
            // present.
            if (Request.QueryString["state"] != null)
                state = Request.QueryString["state"].ToString();
            if (!IsPostBack)
                InitData();
        }
        /// <summary>
        /// 绑定Meta
        /// </summary>
        /// <returns></returns>
        protected string head() {
            return head(icat.IaskCatName, icat.MetaKeyword, "rss20.aspx?cid=" + icat.IaskCatID, "");
        }

        private void InitData() {
            int num;
            if (dllistbyTime != null) {
                num = 0;
                // Five newest questions from page 1, ordered by AskTime and scoped to the current
                // category. The count output is not used.
                dllistbyTime.DataSource = IAskContentFac.GetList("", 5, 1, "", "1", 0, cid == "000000" ? "" : cid, "AskTime", -1,"","", false, false,out num);
                dllistbyTime.DataBind();
            }
            if (dlpoweruser != null) {
                num = 0;
                // Five top users, scoped to the same category filter.
                dlpoweruser.DataSource = IAskPowerUserFac.GetList("", 5,1,1,"",cid=="000000"?"":cid, out num);
                dlpoweruser.DataBind();                
            }
            BindCatList();

            BindList();
        }

        /// <summary>
        /// Builds one sidebar entry. The current category prints as plain text and every other
        /// category links to its own list, with the question count in parentheses. Any missing
        /// column or failed cast returns an empty string, so that row just vanishes.
        /// </summary>
        protected string bindcat(Object drow) {
            try {
                System.Data.DataRowView rv = (System.Data.DataRowView)drow;
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                builder.Append("<li>");
                // For example, with cid "12", row 12 shows its name unlinked, while row 13 becomes
                // a link to iasklist.aspx?cid=13.
                builder.Append(rv["IaskCatID"].ToString() == cid ? rv["IaskCatName"].ToString() : "<a href='iasklist.aspx?cid=" + rv["IaskCatID"] + "'>" + rv["IaskCatName"] + "</a>");
                builder.Append("("+rv["IAskNum"].ToString()+")");
                builder.Append("</li>");
                return builder.ToString();
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Renders one question as a one-row table. Each row makes an extra SumAskAnswer call to
        /// get its answer count. On any exception it returns whatever markup was appended before
        /// the failure.
        /// </summary>
        protected string bindlist(Object drow)
        {
            StringBuilder sb = new StringBuilder();
            try {
                System.Data.DataRowView rv = (System.Data.DataRowView)drow;
                sb.Append("<table class='iasklist_ul'>\n");
                sb.Append("<tr class='iasklist_li'>");
                sb.Append("<td class='iasklist_title'>" + getAskLink(rv["AskContentID"].ToString(), rv["AskTitle"].ToString(), 100) + "</td>");
                sb.Append("<td class='iasklist_point'><img src='/" + setuppath + "images/icn_ps.gif'/>" + rv["AskIntegral"].ToString() + "</td>");
                sb.Append("<td class='iasklist_answernum'>" + IAskAnswerFac.SumAskAnswer(rv["AskContentID"].ToString()) + "</td>");
                sb.Append("<td class='iasklist_statu'>" + getAskStatePic(int.Parse(rv["AskState"].ToString())) + "</td>");
                sb.Append("<td class='iasklist_date'>" + System.DateTime.Parse(rv["asktime"].ToString()).ToString("yy-MM-dd")+ "</td>");
                sb.Append("<td class='iasklist_user'>" + getUserLink(rv["username"].ToString(),10)+"</td>");
                sb.Append("</tr>");
                sb.Append("</table>\n");
                return sb.ToString();
            } catch{
                return sb.ToString();
            }
        }
        /// <summary>
        /// Builds the filter tabs: the active tab is a span and the others are links that carry the
        /// cid value. Activity is judged from state together with the raw orderby and istitle
        /// values. For example, with orderby present, BindList has already set state to "1", but
        /// the pending tab also requires orderby to be absent. So only the high-score tab shows as
        /// active.
        /// </summary>
        protected string bindcurent() {
            StringBuilder sb = new StringBuilder();
            sb.Append("<div id=sub>");
            if (state == "1,2,3"&&Request["istitle"]==null)
            {
                sb.Append(" <SPAN>全部问题</SPAN>");
            }
            else {
                sb.Append(" <A href=\"iasklist.aspx?cid=" + Server.UrlEncode(Request["cid"]) + "\">全部问题</A>");
            }
            if (state == "1" && Request["orderby"] == null)
            {
                sb.Append(" <SPAN>待解决</SPAN>");
            }
            else
            {
                sb.Append("<A href=\"iasklist.aspx?cid=" + Server.UrlEncode(Request["cid"]) + "&state=1\">待解决</A>");
            }
            if (state == "2" && Request["istitle"] == null)
            {
                sb.Append(" <SPAN>已解决</SPAN>");
            }
            else
            {
                sb.Append(" <A href=\"iasklist.aspx?cid=" + Server.UrlEncode(Request["cid"]) + "&state=2\">已解决</A>");
            }

            if (Request["orderby"] != null)
            {
                sb.Append(" <SPAN>高分</SPAN>");
            }
            else
            {
                sb.Append(" <A href=\"iasklist.aspx?cid=" + Server.UrlEncode(Request["cid"]) + "&orderby=AskIntegral\">高分</A>");
            }

            if (Request["istitle"] != null)
            {
                sb.Append(" <SPAN>推荐</SPAN>");
            }
            else
            {
                sb.Append(" <A href=\"iasklist.aspx?cid=" + Server.UrlEncode(Request["cid"]) + "&istitle=true\">推荐</A>");
            }

            sb.Append("</div>");
            return sb.ToString();
        }
        /// <summary>
        /// Lists the children of the current category. When there are none, it lists the children
        /// of its parent instead, which shows the category's siblings. Any exception leaves the
        /// sidebar unbound.
        /// </summary>
        private void BindCatList() {
            try {
                DataTable dtList = Iask_CatFac.GetListByParID(cid);
                if (dtList.Rows.Count <= 0)
                {
                    dtList = Iask_CatFac.GetListByParID(icat.ParentID);
                }
                if (dlCatList != null)
                {
                    dlCatList.DataSource = dtList.DefaultView;
                    dlCatList.DataBind();
                }
            } catch {
            }
        }

        protected string BindCatNav() {
            return Iask_CatFac.GetCatNav(cid);
        }

        /// <summary>
        /// Builds the breadcrumb by walking parent ids upward until a parent of "000000" is
        /// reached, prepending each ancestor link. An ancestor that loads as empty stops the walk
        /// and appends only a separator. For example, with C under B under A, and A's parent
        /// "000000", the result is all-categories &gt;&gt; A &gt;&gt; B &gt;&gt; C.
        /// </summary>
        protected string bindnav() {
            if (cid != "" && cid != "000000") {
                Iask_Cat itype = Iask_CatFac.GetEntity(cid);
                string classnametemp = "<a href='/" + setuppath + "iasklist.aspx?cid=" + itype.IaskCatID + "'>" + itype.IaskCatName + "</a>";
                string iclass = "";

                while (itype.ParentID != "000000") {
                    itype = Iask_CatFac.GetEntity(itype.ParentID);
                    if (!itype.IsEmpty)
                        iclass = "<a href='/" + setuppath + "iasklist.aspx?cid=" + itype.IaskCatID + "'>" + itype.IaskCatName + "</a> &nbsp;&gt;&gt;&nbsp;" + iclass;
                    else {
                        iclass += "&nbsp;&gt;&gt;&nbsp;";
                        break;
                    }
                }
                return bindnav("<a href='/" + setuppath + "catmap.aspx'>所有类别</a>&nbsp;&gt;&gt;&nbsp;" + iclass + classnametemp);
            } else {
                return bindnav("<a href='/" + setuppath + "catmap.aspx'>所有类别</a>");
            }
        }

        /// <summary>
        /// Fetches one page of questions using the pager's size and index, filtered by state and
        /// category. With orderby, state becomes "1" and the orderby value is passed as the sort
        /// field; with istitle, ishot asks for the recommended subset. Nothing is bound when the
        /// page has no pager control.
        /// </summary>
        private void BindList() {
            if (taskPager != null) {
                int pageSize = taskPager.PageSize;
                int pageIndex = taskPager.PageIndex;
                int recordCount = 0;
                int typeid = -1;
                string score = "";
                if (Request["orderby"] != null)
                {
                    state = "1";
                    score = Request["orderby"];
                }
                bool ishot =false;
                if(Request["istitle"] != null)
                {
                    ishot = true;
                }
                string iCatid=cid == "000000" ? "" : cid;
                DataTable dtList = IAskContentFac.GetList("", pageSize, pageIndex, "", state, 0, iCatid, score, typeid, "","",ishot, out recordCount);

                if (dlList != null) {
                    // RecordCount is updated only when the list control exists, together with the
                    // binding.
                    taskPager.RecordCount = recordCount;
                    dlList.DataSource = dtList.DefaultView;
                    dlList.DataBind();
                }
            }
        }

        /// <summary>
        /// Returns the fixed all-questions label for an empty id or "000000". Otherwise it returns
        /// the entity's name, or an empty string when that name is null.
        /// </summary>
        protected string getCatName(String catid)
        {
            if (catid == "" || catid == "000000")
                return "所有提问";
            else
            {
                string name = Iask_CatFac.GetEntity(catid).IaskCatName;
                if (name != null)
                    return name;
                else
                    return "";
            }
        }

        /// <summary>
        /// A page change only rebinds the main list; the sidebar boxes keep their state from the
        /// first load.
        /// </summary>
        protected void taskPager_PageIndexChanged(Object src, PageIndexChangedEventArgs e) {
            taskPager.PageIndex = e.NewPageIndex;
            BindList();
        }


    }
}
