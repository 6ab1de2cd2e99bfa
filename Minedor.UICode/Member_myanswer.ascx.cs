/*
 * Lists the logged-in member's answers, paged. binddata pulls the current WebPPager1 page from
 * IAskAnswerFac.MemberGetList for username and passes the returned total to the pager. A login
 * check runs on every load, and page changes store the new index before rebinding.
 */
namespace Minedor.UICode
{
    using System;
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
    using Minedor.Common.Validator;

    /// <summary>
    /// Summary description for Member_myanswer.
    /// </summary>
    public class Member_myanswer : PageBase
    {
        protected System.Web.UI.WebControls.GridView gridview_myanswer;
        protected Minedor.WebCtrlLib.WebPPager WebPPager1;
        protected System.Web.UI.WebControls.Label label_msg;    

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            if (isLogin == false || username == null)
            {
                Showerror(2);
            }
            if (!IsPostBack)
            {
                binddata();

            }
        }

        protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            // The index must be stored before binddata runs, because binddata reads
            // WebPPager1.PageIndex to choose which page to fetch.
            WebPPager1.PageIndex = e.NewPageIndex;
            binddata();
        }
        #endregion

        private void binddata()
        {

            int totalCount = 0;

            // Page size and index come from the pager, so the grid holds the page the pager points
            // at. The total from the out parameter becomes the pager's record count.
            gridview_myanswer.DataSource = Minedor.BusFacade.IAskAnswerFac.MemberGetList(WebPPager1.PageSize, WebPPager1.PageIndex, username, out totalCount);
            gridview_myanswer.DataBind();
            WebPPager1.RecordCount = totalCount;

        }

    }
}
