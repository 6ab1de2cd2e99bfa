/*
 * Shows a paged list of topics with a checkbox on each row for bulk deletion. BindList asks
 * IAsk_TopicFac for one page, sized and indexed by WebPPager1, and passes the total count back to
 * the pager. The first load, paging and deletion all rebind through BindList. GridView1_PreRender
 * emits a script that makes the header checkbox set the checkbox on every row of the current page.
 */
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_topiclist : AdminPage
{
    protected HtmlHead Head1;
    protected Label lblMsg;
    protected GridView GridView1;
    protected WebPPager WebPPager1;
    protected WebButton btnDelete;
    protected WebButton WebButton1;
    protected HtmlForm form1;

    private void BindList()
    {
        int recordCount = 0;
        // An empty string is passed as the filter argument. recordCount receives the total across
        // all pages.
        this.GridView1.DataSource = IAsk_TopicFac.GetList(this.WebPPager1.PageSize, this.WebPPager1.PageIndex, "", out recordCount);
        this.WebPPager1.RecordCount = recordCount;
        this.GridView1.DataBind();
        if (recordCount == 0)
        {
            // No code here makes the delete button visible again once it is hidden.
            this.btnDelete.Visible = false;
        }
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        IAsk_TopicRul rul = new IAsk_TopicRul();
        // Deletes checked rows in order, using the DataKeys entry at the same index. The first
        // failure ends the loop, so earlier rows stay deleted and later ones are untouched.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox box = (CheckBox) row.FindControl("ChkSel");
            if (box.Checked)
            {
                string id = this.GridView1.DataKeys[i].Value.ToString();                    
                if (!rul.DeleteEntity(id))
                {
                    // Both the failure path and the success path return to page 1, because after a
                    // delete the current index may lie past the reduced record count.
                    this.WebPPager1.PageIndex = 1;
                    this.lblMsg.Text = "删除" + id + "失败，操作终止";
                    this.BindList();
                    return;
                }
            }
        }
        this.WebPPager1.PageIndex = 1;
        this.BindList();
        this.lblMsg.Text = "删除成功";
    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (this.GridView1.Rows.Count != 0)
        {
            // Controls[0] is the grid's inner table. Its children include the header row, which
            // Rows excludes.
            foreach (GridViewRow row in this.GridView1.Controls[0].Controls)
            {
                if (row.RowType == DataControlRowType.Header)
                {
                    CheckBox box = (CheckBox) row.FindControl("chkAll");
                    StringBuilder builder = new StringBuilder("<script language='javascript'> \n");
                    builder.Append("    function checkStatus() { \n");
                    builder.Append("        var bAll = true; \n");
                    // The generated function reads the header box's checked state and copies it to
                    // the chkSel box on each row, found by ClientID.
                    builder.Append("        bAll = document.all('" + box.ClientID + "').checked; \n");
                    for (int i = 0; i < this.GridView1.Rows.Count; i++)
                    {
                        builder.Append("        document.all('" + this.GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                    }
                    builder.Append("    } \n");
                    builder.Append("</script> \n");
                    base.RegClientScript("checkStatus", builder.ToString());
                    box.Attributes.Add("onclick", "checkStatus()");
                    // Stops after the header row, so the script is registered only once.
                    break;
                }
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("ArtList_mng");
        if (!Page.IsPostBack)
        {
            this.InitData();
        }
    }

    private void InitData()
    {
        this.BindList();
    }

    protected void WebButton1_Click(object sender, EventArgs e)
    {
        base.Response.Redirect("topic_add.aspx");
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        // The new index must be stored before rebinding, because BindList reads it from the pager.
        this.WebPPager1.PageIndex = e.NewPageIndex;
        this.BindList();
    }
}
