/*
 * Lists the messages addressed to the logged-in user one page at a time and deletes the rows
 * ticked in the grid. binddata queries User_MsgFac with the page size and index held by
 * WebPPager1, then stores the returned total on the pager. Paging events and deletions both rebind
 * through it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.WebCtrlLib;
namespace Minedor.UICode
{
    public class Member_msgresived : PageBase
    {
        protected GridView gridview_msgsend;
        protected WebPPager WebPPager1;
        protected Label label_msg;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!isLogin || username == null)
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
            this.WebPPager1.PageIndex = e.NewPageIndex; 
            this.binddata();
        }
        private void binddata()
        {
            int total;
            this.gridview_msgsend.DataSource = Minedor.BusFacade.User_MsgFac.GetListbyTouser(username, "", 0, this.WebPPager1.PageSize, this.WebPPager1.PageIndex, out total);
            gridview_msgsend.DataBind();
            // RecordCount takes the total of all matching messages, not the rows on this page, so
            // the pager can work out how many pages exist.
            WebPPager1.RecordCount = total;
        }
        protected void btn_del_Click(object sender, EventArgs e)
        {
            int cnt = 0;
            foreach (GridViewRow gr in gridview_msgsend.Rows)
            {
                // Each row's first cell holds the message id as text and its second holds the
                // chksell checkbox; int.Parse throws if that cell is not a number.
                if (((CheckBox)gr.Cells[1].FindControl("chksell")).Checked == true)
                {
                    ++cnt;
                    new Minedor.BusRule.User_MsgRul().DeleteEntity(int.Parse(gr.Cells[0].Text));
                }
            }
            if (cnt == 0)
                label_msg.Text = "没有选中要删除的项";
            else
                label_msg.Text = "删除" + cnt + "条信息成功";
            // Rebinding after deletion refreshes both the grid and the total, so the pager
            // reflects the removed rows.
            binddata();
        }
    }
}
