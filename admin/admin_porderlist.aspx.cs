/*
 * Admin order list that filters, pages and deletes orders. Page_Load first fills the state
 * dropdown, then binds the first page. The search button and the pager set WebPPager1.PageIndex
 * and call BindList. BindList reads every filter box on each call, so a page change keeps the
 * current filters. The two delete buttons walk the checked rows, one calling DeleteEntity and the
 * other DeleteEntityPhy, and stop at the first failure. GridView1_PreRender writes a client script
 * so the header checkbox can set every row checkbox at once.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Text;

public partial class admin_porderlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right named "Order_mng" is checked on every request, postbacks included, before any
        // handler runs.
        checkadminRight("Order_mng");
        if (!IsPostBack)
        {
            //订单状态绑定
            drp_state.DataSource = DictionaryRul.GetOrderStateDictionaryList();
            drp_state.DataBind();
            // The item is inserted after DataBind, because binding would replace it; its empty
            // value is the default and reaches GetList as the state filter.
            drp_state.Items.Insert(0, new ListItem("所有订单", ""));

            BindList();
        }
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search goes back to page 1, since the old page index may lie past the end of the
        // filtered result.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    private void BindList()
    {
        // These defaults apply when a date box is left empty, so an end date alone gives a range
        // from this default start to that day at 23:59. Text that DateTime.Parse cannot read
        // throws a FormatException.
        string beginTime = "1900-1-1";
        string endTime = "2050-1-1";
        if (txt_btime.Text != null && txt_btime.Text != "")
        {
            beginTime = txt_btime.Text + " 00:00";
        }
        if (txt_etime.Text != null && txt_etime.Text != "")
        {
            endTime = txt_etime.Text + " 23:59";
        }
        int total;
        // GetList returns only the requested page of rows and gives the full match count through
        // total, which then sets the pager's record count.
        GridView1.DataSource = Shop_porderFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, txt_porderid.Text,txt_title.Text, drp_state.SelectedValue, DateTime.Parse(beginTime), DateTime.Parse(endTime), drp_delitem.SelectedValue, out total);
        GridView1.DataBind();
        WebPPager1.RecordCount = total;
    }
    protected void btnDeleteTmp_Click(object sender, EventArgs e)
    {
        Shop_porderRul r = new Shop_porderRul();
        // Row i and DataKeys[i] refer to the same record, so the key read for a checked row is
        // that row's id.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox chk = (CheckBox)row.FindControl("ChkSel");
            if (chk.Checked)
            {
                string id = GridView1.DataKeys[i].Value.ToString();
                if (!r.DeleteEntity(id))
                {
                    // On a failed delete, records already deleted in this loop stay deleted; the
                    // list is rebound from page 1 and the message names the failing id.
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + id + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Shop_porderRul r = new Shop_porderRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox chk = (CheckBox)row.FindControl("ChkSel");
            if (chk.Checked)
            {
                string id = GridView1.DataKeys[i].Value.ToString();
                if (!r.DeleteEntityPhy(id))
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + id + "失败，操作终止";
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
        // With no data rows there is no checkbox to set, so no script is written.
        if (GridView1.Rows.Count == 0)
            return;
        //找到控件，这个方法很好-
        foreach (GridViewRow r in GridView1.Controls[0].Controls)
        //获得一个标头的wsgridrow(http://msdn2.microsoft.com/en-us/library/system.web.ui.webcontrols.datacontrolrowtype.aspx)
        {
            // GridView1.Controls[0] is the grid's inner table, and its children are all rows,
            // including the header row that holds chkAll.
            if (r.RowType == DataControlRowType.Header)
            {

                CheckBox headerchkbox = (CheckBox)r.FindControl("chkAll");
                StringBuilder chkall = new StringBuilder("<script language='javascript'> \n");
                chkall.Append("    function checkStatus() { \n");
                chkall.Append("        var bAll = true; \n");
                chkall.Append("        bAll = document.all('" + headerchkbox.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {

                    // Each row's ClientID is written into the script, so the script has to be
                    // built after the rows exist, which is why this runs in PreRender.
                    chkall.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                chkall.Append("    } \n");

                chkall.Append("</script> \n");
                base.RegClientScript("checkStatus", chkall.ToString());

                headerchkbox.Attributes.Add("onclick", "checkStatus()");
                // Only one header row needs handling, so the loop ends here.
                return;

            }  //record if start with header
        }

    }
}
