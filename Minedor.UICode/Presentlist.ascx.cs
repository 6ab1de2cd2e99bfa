/*
 * Shows the paged list of gifts that can be exchanged for points, optionally limited to one
 * category. The constructor hooks the Load handler, which calls Showerror(53) when
 * config.OpenPresent is off. On the first request the handler reads catid and binds the first
 * page. On postbacks it only re-reads catid, so WebPPager1_PageIndexChanged rebinds the same
 * category.
 */
namespace Minedor.UICode
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Summary description for Presentlist.
    /// </summary>
    public class Presentlist : UIBase
    {
        #region web control
        protected System.Web.UI.WebControls.Label label_catname;
        protected Minedor.WebCtrlLib.WebPPager WebPPager1;
        protected System.Web.UI.WebControls.DataList list;
        #endregion
        /// <summary>
        /// This value is not kept across postbacks, so it must be read from the request on every
        /// load.
        /// </summary>
        private string catid = "";

        #region constructor
        public Presentlist()
        {
            Load += new EventHandler(Member_userinfo_Load);

        }
        #endregion

        protected string bindnav()
        {

            return bindnav("积分换礼品");
        }

        protected string head()
        {

            return head("积分换礼品", "", "", "");
        }
        #region Events
        private void Member_userinfo_Load(object sender, EventArgs e)
        {

            if (config.OpenPresent == false)
            {
                Showerror(53);
            }
            if (!IsPostBack)
            {
                if (Request["catid"] == null || Request["uid"] == "")
                {

                }
                else
                {
                    catid = Request["catid"].ToString();
                }
                binddata();
            }
            else if (Request["catid"] != null)
                catid = Request["catid"].ToString();   //分页回发时也要取分类

        }
        #endregion

        /// <summary>
        /// Queries the pager's current page for catid. The returned total sets RecordCount before
        /// DataBind, so the pager links match the data.
        /// </summary>
        private void binddata()
        {
            int totalCount = 0;
            list.DataSource = Minedor.BusFacade.Shop_pgoodsFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, catid, "", "0", "0", out totalCount);
            WebPPager1.RecordCount = totalCount;
            list.DataBind();
        }

        protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            // The index is set first because binddata reads PageIndex from the pager.
            WebPPager1.PageIndex = e.NewPageIndex;
            binddata();
        }

        /// <summary>
        /// Returns the price rows for one goods id, for the markup to list beside each gift.
        /// </summary>
        protected DataTable getPriceList(string goodsid)
        {
            return Minedor.BusFacade.Shop_ppriceFac.GetListByGoods(goodsid, "");

        }
    }
}
