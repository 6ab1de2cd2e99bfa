/*
 * Lists log entries for the logged-in user in gridview_lodresived, paged by webPager. binddata
 * asks User_LodFac.GetListPortal for one page using the pager's PageSize and PageIndex, then feeds
 * the returned total back to the pager.
 */
using System;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Websharp.Data;
using Minedor.BusRule;
namespace Minedor.UICode
{
    public class Member_lodresived : PageBase
    {
        protected System.Web.UI.WebControls.GridView gridview_lodresived;
        protected Minedor.WebCtrlLib.WebPPager webPager;


        protected void Page_Load(object sender, System.EventArgs e)
        {
           

            if (!isLogin || username == null)
            {
                Response.Write("<script>alert('没有登录或登录超时');if(window.parent!=null)window.parent.location='default.aspx';else window.location='default.aspx'</script>");


            }
            if (!IsPostBack)
            {
                this.binddata();

            }

        }
        protected void WebPPager1_PageIndexChanged(Object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            // The new index is stored before rebinding so that binddata queries the page just
            // chosen.
            this.webPager.PageIndex = e.NewPageIndex;
            this.binddata();

        }

        private void binddata()
        {
            int totalcount = 0;

            // The username goes in the second position; Member_lodsend passes it in the first
            // position with an empty second.
            this.gridview_lodresived.DataSource = User_LodFac.GetListPortal("", this.username, -1, webPager.PageSize, webPager.PageIndex, out totalcount);
            this.gridview_lodresived.DataBind();

            this.webPager.RecordCount = totalcount;
        }
    }   
}
