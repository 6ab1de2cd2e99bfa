/*
 * Admin list page showing pages of records from Shop_sendtypeFac. The delete button removes the
 * ticked rows by integer key and stops at the first failure. It rebinds at page 1 afterwards.
 * PreRender registers a script so the header checkbox sets every row checkbox to its own state.
 */
using System;
using System.Web;
using System.Text;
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


public partial class admin_psendtypelist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("Present_mng");
        // Bound only on first load; paging and delete handlers rebind themselves.
        if (!IsPostBack)
        {
            BindList();
        }
    }
    private void BindList()
    {
        int RecordCount = 0;
        GridView1.DataSource = Shop_sendtypeFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, out RecordCount);
        WebPPager1.RecordCount = RecordCount;
        GridView1.DataBind();
        // With nothing listed there is nothing to select, so the delete button is hidden.
        if (RecordCount == 0)
        {
            btnDelete.Visible = false;
        }
    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        // Rebinding is required; setting the index alone does not refresh the grid.
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Shop_sendtypeRul objRul = new Shop_sendtypeRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gvr = GridView1.Rows[i];
            CheckBox ChkSel = (CheckBox)gvr.FindControl("ChkSel");
            if (ChkSel.Checked)
            {
                string selid = GridView1.DataKeys[i].Value.ToString();
                // The data key must be integer text, since int.Parse throws otherwise;
                // DeleteEntity here takes an int.
                if (objRul.DeleteEntity(int.Parse(selid)) == false)
                {
                    // Failure resets to page 1, names the failing key and rebinds; earlier
                    // deletions in the loop are not undone here.
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + selid + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";
    }



    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // The script is skipped when the grid has no data rows.
        if (GridView1.Rows.Count == 0) return;
        // The header row is found through the inner table, because GridView1.Rows excludes it.
        foreach (GridViewRow gvr in GridView1.Controls[0].Controls)
        {
            if (gvr.RowType == DataControlRowType.Header)
            {
                CheckBox chkAll = ((CheckBox)gvr.FindControl("chkAll"));
                StringBuilder sb = new StringBuilder("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // ClientIDs are used because rendered ids carry the container prefix; each row
                    // on the page gets one assignment.
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                sb.Append("</script> \n");
                RegClientScript("checkStatus", sb.ToString());
                chkAll.Attributes.Add("onclick", "checkStatus()");
                return;
            }
        }
    }
}
