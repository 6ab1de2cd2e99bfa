/*
 * Renders a paged list of shares for the user named in the "u" query value. Page_Load reads the
 * page size and that name on every request and binds only on the first load. Later pages are bound
 * from the pager's index-changed handler. Both paths go through BindList, which feeds the
 * DataList, and each row is rendered as HTML by bindlist, which looks up category names through
 * getCatName.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
    public class Myshare : UIBase
    {
        protected DataList dlList;
        protected DataList dlCatList;
        protected DataList dllistbyTime;
        protected DataList dlpoweruser;
        protected WebPPager taskPager;
        protected string uname = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The pagesize value must parse as an integer, or int.Parse throws before anything is
            // bound.
            if (Request["pagesize"] != null)
                taskPager.PageSize = int.Parse(Request["pagesize"]);
            if (Request["u"] != null)
                uname = Request["u"];
            // The query values above are read on postbacks too, so a pager postback still filters
            // by the same name.
            if (!IsPostBack)
                InitData();
        }

        private void InitData()
        {
            BindList();
        }

        protected string bindnav()
        {
            return bindnav(uname + "的分享");
        }
        protected string head()
        {
            return head(uname + "的分享", "", "", "");
        }

        private void BindList()
        {
            if (taskPager != null)
            {
                int pSize = taskPager.PageSize;
                int pIndex = taskPager.PageIndex;
                int count = 0;
                // The total row count comes back through the out parameter and goes to the pager's
                // RecordCount so it can work out the number of pages.
                DataTable dt = UsershareFac.GetList("", pSize, pIndex, 1, false, uname, "", out count);

                if (dlList != null)
                {
                    taskPager.RecordCount = count;
                    dlList.DataSource = dt.DefaultView;
                    dlList.DataBind();
                }

            }
        }
        protected string bindlist(object drow)
        {
            StringBuilder bs = new StringBuilder();

            // On any exception, such as a missing column or an unparsable ShareTime, the catch
            // returns whatever markup was appended before the failure.
            try
            {
                DataRowView dv = (DataRowView)drow;

                bs.Append("              <table width=\"100%\"><tr>");
                bs.Append(" <td height=\"24\" class=\"tab01 tab02\">");
                bs.Append("  <a href=\"usersharedetail.aspx?id=" + dv["ShareID"] + "\" target=\"_blank\">" + dv["ShareTitle"] + "</a> ");
                bs.Append(" [<a href=\"iasklist.aspx?cid=" + dv["IAskCat"].ToString() + "&state=2\" class=\"gray\">" + this.getCatName(dv["IAskCat"].ToString()) + "</a>] ");
                bs.Append("</td>");
                bs.Append("<td width=\"50\" class=\"tab02\">" + dv["ViewCount"] + "</td>");

                bs.Append(" <td width=\"60\" class=\"tab02\">" + dv["VoteYes"].ToString() + "/" + dv["VoteNo"].ToString() + "</td>");
                // ShareTime is printed as a two-digit year, then month, then day, joined by
                // hyphens.
                bs.Append(" <td width=\"60\" class=\"tab02\">" + (DateTime.Parse(dv["ShareTime"].ToString())).ToString("yy-MM-dd") + "</td>");
                bs.Append("</tr></table>");


                return bs.ToString();
            }
            catch
            {
                return bs.ToString();
            }
        }
        protected string getCatName(string catid)
        {
            // An empty id or "000000" returns a fixed label without a lookup. Any other id is
            // looked up, and a null name gives an empty string.
            if (catid == "" || catid == "000000")
                return "所有提问";
            string catname = Iask_CatFac.GetEntity(catid).IaskCatName;
            if (catname != null)
                return catname;
            return "";
        }
        protected void taskPager_PageIndexChanged(object src, PageIndexChangedEventArgs e)
        {
            // The new index is stored first because BindList reads PageIndex from the pager.
            taskPager.PageIndex = e.NewPageIndex;
            this.BindList();
        }
    }
}
