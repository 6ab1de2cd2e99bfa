/*
 * Lists articles in a paged grid, filtered by category, title text and the value of drp_delitem,
 * and deletes the ticked rows through either DeleteEntity or DeleteEntityPhy. Page_Load checks the
 * "ArtList_mng" right and reads catid on every request. Only the first load binds the category
 * list and then the grid. Search, paging and both delete handlers set WebPPager1.PageIndex before
 * calling BindList, because BindList reads that index. At PreRender, a script is registered that
 * makes the header checkbox set every row checkbox.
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

public partial class admin_articlelist : AdminPage
{
    /// <summary>
    /// Filled from the "catid" query string; it is used only to preselect the category dropdown.
    /// </summary>
    private string catid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("ArtList_mng");
        if (Request.QueryString["catid"] != null) catid = Request.QueryString["catid"].ToString();
        if (!IsPostBack)
        {
            InitData();
        }
    }
    private void InitData()
    {
        // BindOther must run first, because BindList filters on drp_catlist.SelectedValue.
        BindOther();
        BindList();
    }

    private void BindOther()
    {
        drp_catlist.DataSource = Article_CatFac.GetList();
        drp_catlist.DataBind();
        drp_catlist.Items.Insert(0, new ListItem("全部分类", ""));
        // An unknown or missing catid leaves the inserted first item selected.
        if (drp_catlist.Items.FindByValue(catid) != null) drp_catlist.SelectedValue = catid;
    }

    private void BindList()
    {
        string delitem=drp_delitem.SelectedValue;
        int RecordCount = 0;
        // The title text passes through commRul.CheckSqlStr before the query, and the total count
        // comes back through RecordCount to size the pager.
        GridView1.DataSource = Article_MstFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, drp_catlist.SelectedValue, commRul.CheckSqlStr(txt_title.Text),delitem, out RecordCount);
        WebPPager1.RecordCount = RecordCount;
        GridView1.DataBind();
        // Both delete buttons are hidden when the filter matches no records.
        if (RecordCount == 0)
        {
            btnDelete.Visible = false;
            btnDeleteTmp.Visible = false;
        }
        else
        {
            btnDelete.Visible = true;
            btnDeleteTmp.Visible = true;
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search goes back to page 1 so an old index cannot point past the new results.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected string ReturnCatName(object catid)
    {
        return Article_CatFac.GetEntity(catid.ToString()).ArtCatName;
    }
    protected void btnDeleteTmp_Click(object sender, EventArgs e)
    {
        Article_MstRul objRul = new Article_MstRul();
        // Row i pairs with DataKeys[i]. At the first failed delete the loop stops, earlier deletes
        // stay done, and the failing id is shown.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gvr = GridView1.Rows[i];
            CheckBox ChkSel = (CheckBox)gvr.FindControl("ChkSel");
            if (ChkSel.Checked)
            {
                string selid = GridView1.DataKeys[i].Value.ToString();
                if (objRul.DeleteEntity(int.Parse(selid)) == false)
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + selid + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        // The list is rebound from page 1 because deletion shrinks it.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Article_MstRul objRul = new Article_MstRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gvr = GridView1.Rows[i];
            CheckBox ChkSel = (CheckBox)gvr.FindControl("ChkSel");
            if (ChkSel.Checked)
            {
                string selid = GridView1.DataKeys[i].Value.ToString();
                if (objRul.DeleteEntityPhy(int.Parse(selid)) == false)
                {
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
        // With no rows there are no checkboxes to wire.
        if (GridView1.Rows.Count == 0) return;
        // Controls[0] holds the grid's rows, header included; only the header row is handled, then
        // the method returns.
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
                    // Only the client ids of rows on the current page are written into the script.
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
