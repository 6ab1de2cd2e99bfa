/*
 * Lists permission keys from the User_Right table one page at a time, with a selection checkbox on
 * each grid row. BindList asks commFacade.GetRecordFromPage for the pager's current page and size
 * and passes the returned total row count back to the pager. Delete walks the checked rows and
 * removes each by its grid data key, stopping at the first failure. After any outcome it returns
 * to page 1 and rebinds. PreRender writes a client script that makes the header checkbox set every
 * row checkbox to its own state.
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

public partial class admin_rightlist : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("rightdetail");
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        lblInfo.Text = "权限关键字列表";
        BindList();
    }
    private void BindList()
    {
        int pagesize = WebPPager1.PageSize;
        int pageindex = WebPPager1.PageIndex;
        int rowTotal = 0;

        DataTable dt = commFacade.GetRecordFromPage("User_Right", "Right", pagesize, pageindex, true, "", out rowTotal);
        // The pager needs the total record count to work out how many pages there are.
        WebPPager1.RecordCount = rowTotal;
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
    }

    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        // The new page index is stored before rebinding, because BindList reads it from the pager.
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("rightdetail.aspx", true);
    }

    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_RightRul ca = new User_RightRul();
        // Rows and DataKeys are read with the same index, so each checked row's key comes from the
        // same position in DataKeys.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox cb = (CheckBox)row.FindControl("ChkSel");
            if (cb.Checked)
            {

                //根据datakeys取对应的Key对像
                string rkey = GridView1.DataKeys[i].Value.ToString();
                // On the first failed delete the message names that key and the method returns
                // early, so "删除成功" is not shown. Keys deleted earlier in the loop stay deleted.
                if (!ca.DeleteEntity(rkey))
                {
                    lblMsg.Text = "删除权限关键字" + rkey + "失败";

                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }

        // Paging goes back to 1 because deletions can leave the current page empty or beyond the
        // new page count.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";
    }
    /// <summary>
    /// add全选功能事件
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // With no data rows there are no row checkboxes to link to the header checkbox.
        if (this.GridView1.Rows.Count == 0) return;
        // GridView1.Controls[0] is the grid's inner table. Its rows are searched for the header
        // row, and the loop stops once that row is handled.
        foreach (GridViewRow pagerRow in GridView1.Controls[0].Controls)
        {
            if (pagerRow.RowType == DataControlRowType.Header)
            {
                CheckBox chkAllItem = (CheckBox)pagerRow.FindControl("chkAll");
                System.Text.StringBuilder sb = new System.Text.StringBuilder("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + chkAllItem.ClientID + "').checked; \n");
                // One line of script is written for each row, using that row checkbox's rendered
                // ClientID. This is why the script is built in PreRender, after any rebinding in
                // the event handlers.
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                sb.Append("</script> \n");
                // The script is registered under the key "checkStatus", and the header checkbox's
                // onclick calls it.
                this.RegClientScript("checkStatus", sb.ToString());
                chkAllItem.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }

    }
}
