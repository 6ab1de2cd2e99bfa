/*
 * Lists advertisement records in a paged grid, filtered by text, area and type, and deletes the
 * rows whose boxes are checked. Page_Load checks the "advmng" right on every request. Only on the
 * first load does it fill the area list and bind the grid. Search, paging and delete each set
 * WebPPager1.PageIndex and then call BindList, which rebuilds the filter from the controls and
 * rebinds. Before the grid renders, a client script is registered that copies the header checkbox
 * state into every row checkbox.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.ClassLibrary;
using Minedor.WebCtrlLib;
using Minedor.Common;

public partial class admin_adverlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("advmng");
        if (!IsPostBack) InitData();
    }
    void InitData()
    {
        RBind.BindDropDownList(drpadverarea, AdverAreaFac.GetList(), "adverareatitle", "adverareaid");
        // The empty-valued "All" item at index 0 is the value BindList treats as no area filter.
        drpadverarea.Items.Insert(0, new ListItem("All", ""));
        lblInfo.Text = "广告管理";
        BindList();
    }



    private void BindList()
    {
        int pageSize = WebPPager1.PageSize;
        int pageIndex = WebPPager1.PageIndex;
        int rowCount = 0;
        // Starting from " 1=1 " lets each filter append its own " and ..." clause without tracking
        // which condition comes first; text "sale" and area 3 give " 1=1  And [AdverText] Like
        // '%sale%' and adverareaid='3'".
        string where = @" 1=1 ";
        // Doubling single quotes keeps a quote typed into the search box inside the string
        // literal.
        if (txtAdverText.Text.Trim() != "") where += " And [AdverText] Like '%" + txtAdverText.Text.Trim().Replace("'", "''") + "%'";
        if (drpadverarea.SelectedValue != "") where += " and adverareaid='" + drpadverarea.SelectedValue.Replace("'", "''") + "'";
        // "-1" means no type filter; any other value is appended without quotes.
        if (DropDownList1.SelectedValue != "-1") where += " and AdverType=" + DropDownList1.SelectedValue + "";
        // The total row count comes back through rowCount and is handed to the pager so it can
        // work out the number of pages.
        DataTable dtb = commFacade.GetRecordFromPage("Adver", "AdverID", pageSize, pageIndex, true, where, out rowCount);
        WebPPager1.RecordCount = rowCount;
        GridView1.DataSource = dtb.DefaultView;
        GridView1.DataBind();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }


    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new filter may produce fewer pages than the current index, so the search starts again
        // at page 1.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("AdverDetail.aspx", true);
    }
    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        AdverRul adverRul = new AdverRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gvr = GridView1.Rows[i];
            CheckBox chk = (CheckBox)gvr.FindControl("ChkSel");
            if (chk.Checked)
            {
                // Rows and DataKeys share the index i, so the key read here belongs to the checked
                // row.
                string id = GridView1.DataKeys[i].Value.ToString();
                // The loop stops at the first failed delete, and the message names that id; rows
                // deleted earlier in the loop stay deleted.
                if (!adverRul.DeleteEntity(Int32.Parse(id)))
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + id + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        // The current page may no longer exist after deletions, so the list rebinds from page 1.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";



    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0) return;
        // GridView.Rows holds only data rows, so the header row is found among the grid's inner
        // table controls.
        foreach (GridViewRow gvr in GridView1.Controls[0].Controls)
        {
            if (gvr.RowType == DataControlRowType.Header)
            {
                CheckBox chkall = (CheckBox)gvr.FindControl("chkAll");
                StringBuilder strB = new StringBuilder("<script language='javascript'> \n");
                strB.Append("    function checkStatus() { \n");
                strB.Append("        var bAll = true; \n");
                strB.Append("        bAll = document.all('" + chkall.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // Each row's client id is written into the script literally, so the script
                    // only reaches the rows bound for this render.
                    strB.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                strB.Append("    } \n");
                strB.Append("</script> \n");
                RegClientScript("checkStatus", strB.ToString());
                chkall.Attributes.Add("onclick", "checkStatus()");
                break;

            }
        }

    }

}
