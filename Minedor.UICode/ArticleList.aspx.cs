/*
 * Lists the articles of one category, paged by WebPPager1. On the first request, Page_Load reads
 * catid and calls binddata. On a postback it only restores catid, and the pager's PageIndexChanged
 * event rebinds. binddata fills whichever list control the markup declares, and the pager's
 * RecordCount is set from the same query. The bindrow methods render one row's title link and
 * time.
 */
using System;
using System.Data;
using System.Text;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;
using Minedor.WebCtrlLib;

namespace Minedor.UICode
{
    public class Articlelist : UIBase
    {
        protected System.Web.UI.WebControls.Label label_catname;
        protected WebPPager WebPPager1;
        protected System.Web.UI.WebControls.GridView gridview_artlist;
        protected System.Web.UI.WebControls.DataList dllist;
        protected string catName;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // If catid is missing, or uid is empty, the visitor is redirected to the site's
                // default page.
                if (Request["catid"] == null || Request["uid"] == "")
                {
                    Response.Redirect("/" + setuppath + "default.aspx");
                }
                else
                {
                    catid = Request["catid"].ToString();
                    binddata();
                }
            }
            else
                catid = Request["catid"];   //分页回发时也要取分类
        }
        private string catid = "";
        protected string bindnav()
        {
            // Looks up the category name for the navigation text; this uses the catid field, so it
            // needs Page_Load to have run first.
            string NowID = Article_CatFac.GetEntity(catid).ArtCatName;

            return this.bindnav(NowID);
        }

        protected string head()
        {
            // catName is set only inside binddata when a lblCatNav control exists, so without one
            // the title passed here is null.
            return this.head(catName, "", "", "");
        }
        protected void binddata()
        {
            System.Web.UI.WebControls.Label label = (System.Web.UI.WebControls.Label)FindControl("lblCatNav");
            if (label != null)
            {
                catName = Article_CatFac.GetEntity(catid).ArtCatName;
                // The category name is not HTML-encoded here.
                label.Text = "您的位置：<a href='/" + setuppath + "'>首页</a>&nbsp;>>&nbsp;" + catName;
            }

            int recordcount = 0;
            if (gridview_artlist != null)
            {
                // Page size and index come from the pager, and the total row count returns through
                // recordcount for the pager to show page numbers.
                gridview_artlist.DataSource = Article_MstFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, Request["catid"], "", "0", out recordcount);
                WebPPager1.RecordCount = recordcount;
                gridview_artlist.DataBind();
            }
            else if (dllist != null)
            {
                dllist.DataSource = Article_MstFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, Request["catid"], "", "0", out recordcount);
                WebPPager1.RecordCount = recordcount;
                dllist.DataBind();
            }

            if (label_catname != null) label_catname.Text = Article_CatFac.GetEntity(Request["catid"]).ArtCatName;

        }

        /// <summary>
        /// The new index is stored before rebinding, so binddata queries the chosen page.
        /// </summary>
        protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
        {
            WebPPager1.PageIndex = e.NewPageIndex;
            this.binddata();
        }

        /// <summary>
        /// The title is HTML-encoded; the link takes ArtID straight from the row. If anything
        /// fails, such as drow not being a DataRowView, the single Append never runs and "" is
        /// returned.
        /// </summary>
        protected string bindrow(object drow)
        {
            StringBuilder bs = new StringBuilder();

            try
            {
                DataRowView dv = (DataRowView)drow;

                bs.Append("<span class='artlist_title'>·<a href='/" + setuppath + "articleview.aspx?artid=" + dv["ArtID"] + "'>" + System.Web.HttpUtility.HtmlEncode(Convert.ToString(dv["Title"])) + "</a></span><span class='artlist_time'>" + dv["CreateTime"] + "</span>");

                return bs.ToString();
            }
            catch
            {
                return bs.ToString();
            }
        }
        /// <summary>
        /// An empty path falls back to the default articleview.aspx link; otherwise path replaces
        /// that page name after setuppath.
        /// </summary>
        protected string bindrow(object drow, string path)
        {
            if (path == "")
            {
                return this.bindrow(drow);
            }
            StringBuilder bs = new StringBuilder();

            try
            {
                DataRowView dv = (DataRowView)drow;

                bs.Append("<span class='artlist_title'>·<a href='/" + setuppath + path + "?artid=" + dv["ArtID"] + "'>" + System.Web.HttpUtility.HtmlEncode(Convert.ToString(dv["Title"])) + "</a></span><span class='artlist_time'>" + dv["CreateTime"] + "</span>");

                return bs.ToString();
            }
            catch
            {
                return bs.ToString();
            }
        }

    }
}
