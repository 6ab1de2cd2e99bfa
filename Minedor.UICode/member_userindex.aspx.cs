/*
 * Shows the logged-in member's home page. On first load it fills the dlfavtask list, when that
 * control exists, with up to 10 favourites from page 1. returnRealNameChk supplies the real-name
 * status text or a link to the verification page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
namespace Minedor.UICode
{
    public class Member_userindex : PageBase
    {
        protected DataList dlfavtask;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isLogin || username == null)
            {
                Showerror(2);
            }
            if (!IsPostBack)
            {
                // The null check lets the page run when its markup does not declare dlfavtask.
                if (dlfavtask != null)
                {
                    dlfavtask.DataSource = getFavList();
                    dlfavtask.DataBind();
                }
            }
        }

        protected DataTable getFavList()
        {
          
            int cnt;
            // Requests 10 rows of page 1 and discards the total count.
            return Minedor.BusFacade.User_FavFac.GetList(username, 10, 1, out cnt);
        }
        protected string returnRealNameChk()
        {
            // Any RealNameChk value other than 1 produces the link, which opens in the parent
            // frame.
            if (user.RealNameChk == 1)
            {
                return "已通过实名认证";
            }
            else
            {
                return "<a href='User_realnamechk.aspx' target='_parent'>未通过实名认证</a>";
            }
        }
    }
}
