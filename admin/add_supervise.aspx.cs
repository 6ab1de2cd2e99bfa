/*
 * Lists member records from the User_Mst table one page at a time in a grid, and lets an admin go
 * to the add page or delete the checked rows. Page_Load checks the "userlist" right and binds only
 * on first load; the paging and delete handlers rebind the grid themselves after changing the
 * pager.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;

public partial class admin_add_supervise : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        checkadminRight("userlist");
        if (!IsPostBack)
            InitData();
    }
    private void InitData()
    {
        lblInfo.Text = "会员用户列表";
        BindList();
    }
    private void BindList()
    {
        int pagesize = WebPPager1.PageSize;
        int pageindex = WebPPager1.PageIndex;
        int rowTotal = 0;
        // The total row count comes back through the out parameter and is given to the pager, so
        // its page links match the table size rather than the rows on this page.
        DataTable dt = commFacade.GetRecordFromPage("User_Mst", "UserID", pagesize, pageindex, true, "", out rowTotal);
        WebPPager1.RecordCount = rowTotal;
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
    }


    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("user_add.aspx", true);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        User_MstRul ca = new User_MstRul();
        // Rows are deleted in grid order. On the first failure the loop stops, shows the failing
        // ID and rebinds from page 1; rows deleted before it stay deleted.
        foreach (GridViewRow row in GridView1.Rows)
        {
            CheckBox cb = (CheckBox)row.FindControl("ChkSel");
            if (cb.Checked)
            {
                // The user ID is read from the text of the second cell, so the grid's column order
                // must keep the ID there.
                string userid = row.Cells[1].Text;
                if (!ca.DeleteEntityByID(userid))
                {
                    lblMsg.Text = "删除" + userid + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }

        // Returns to page 1 because the deletions may leave fewer pages than the current index.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";
    }
}
