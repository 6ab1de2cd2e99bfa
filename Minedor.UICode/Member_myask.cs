/*
 * Shows the logged-in user's own asks in gridview_myask, one pager page at a time. Page_Load calls
 * Showerror(2) when there is no login and binds on the first request, and
 * WebPPager1_PageIndexChanged stores the new index and rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Websharp.Data;
using Minedor.WebCtrlLib;
namespace Minedor.UICode
{
    public class Member_myask : PageBase
    {

        protected System.Web.UI.WebControls.GridView gridview_myask;
        protected Minedor.WebCtrlLib.WebPPager WebPPager1;
        protected System.Web.UI.WebControls.Label label_msg;
       

        protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!isLogin || username == null)
            {
                this.Showerror(2);
            }

			if(!IsPostBack)
			{
				this.binddata();
			}

		}



        protected void WebPPager1_PageIndexChanged(Object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
        {
            this.WebPPager1.PageIndex = e.NewPageIndex;
            this.binddata();

        }


        /// <summary>
        /// 绑定
        /// </summary>
        private void binddata()
        {

            int totalcount = 0;

            // Filters IAskContentFac.GetList by username using the pager's size and index, leaving
            // the other text filters empty; the total returned through totalcount drives the
            // pager's RecordCount.
            this.gridview_myask.DataSource = IAskContentFac.GetList("", WebPPager1.PageSize, WebPPager1.PageIndex, username, "", 0, "", "", -1, "", "", false, out totalcount);
            this.gridview_myask.DataBind();
            this.WebPPager1.RecordCount = totalcount;
        }
	}
}
