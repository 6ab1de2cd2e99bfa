/*
 * Shows the signed-in member's point records in a paged grid. Page_Load calls Showerror(2) for
 * visitors who are not logged in or have no username, then binds the first page. Pager events
 * store the new index and rebind, and each bind also updates the pager's total record count.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Minedor.UICode {
    public class Member_epoint : Minedor.UICode.PageBase {
        protected GridView gridview_userfav;
        protected Minedor.WebCtrlLib.WebPPager WebPPager1;
        protected Label label_msg;

        protected void Page_Load(object sender, EventArgs e) {
            if (!isLogin || username == null) {
                Showerror(2);
            }
            if (!IsPostBack)
            {
                binddata();
            }
        }

        protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e) {
            WebPPager1.PageIndex = e.NewPageIndex;
            binddata();
        }

        void binddata() {
            int recordcount = 0;
            // Page size and index come from the pager, so WebPPager1.PageIndex must be set before
            // binddata runs.
            gridview_userfav.DataSource = Minedor.BusFacade.User_PointFac.GetList(username, WebPPager1.PageSize, WebPPager1.PageIndex, out recordcount);
            gridview_userfav.DataBind();
            WebPPager1.RecordCount = recordcount;
        }
    }
}
