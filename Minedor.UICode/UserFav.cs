/*
 * Shows the logged-in user's favorites in a paged grid and deletes the rows whose checkboxes are
 * ticked. binddata asks User_FavFac for one page, using the pager's PageSize and PageIndex, and
 * binds it to the grid. The pager event and the delete handler both change PageIndex first and
 * then call binddata again.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
using  Minedor.Entity;
using Minedor.WebCtrlLib;
namespace Minedor.UICode
{
   public class Member_userfav:PageBase
    {

        #region 前台元件定义

            protected System.Web.UI.WebControls.GridView gridview_userfav ;
		protected Minedor.WebCtrlLib.WebPPager WebPPager1;
		protected System.Web.UI.WebControls.Label label_msg;

        #endregion

        #region FromPage
       protected void Page_Load(object sender, System.EventArgs e)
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
        #endregion

		protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
		{
			WebPPager1.PageIndex = e.NewPageIndex;
			binddata();
		}

		void binddata()
		{
			int recordcount=0;
			// The current page's rows become the data source. The total count comes back through
			// the out parameter and is given to the pager.
			gridview_userfav.DataSource = User_FavFac.GetList(username, WebPPager1.PageSize, WebPPager1.PageIndex, out recordcount);
			gridview_userfav.DataBind();
			WebPPager1.RecordCount = recordcount;
		}

        protected void btn_del_Click(object sender, EventArgs e)
		{
			int recordcount = 0;
			foreach (GridViewRow gr in gridview_userfav.Rows)
			{
				// Column 0 holds the checkbox and column 1 holds the record id that is passed to
				// DeleteEntity.
				CheckBox cb = (CheckBox)gr.Cells[0].FindControl("chksell");
				if (cb.Checked)
				{
                    recordcount++;
					new User_FavRul().DeleteEntity(int.Parse(gr.Cells[1].Text));
				}

			}
            if (recordcount == 0)
                label_msg.Text = "没有选中要删除的项" ;
            else
                label_msg.Text = "删除" + recordcount + "条信息成功";
			// After deleting, paging goes back to page 1 before the rebind. For example, deleting
			// 3 rows shows 删除3条信息成功 above the first page.
			WebPPager1.PageIndex = 1;
			binddata();
		}

	}
}
