/*
 * Admin page that lists log entries in pages of 20, filtered by a log-type drop-down, and deletes
 * the checked rows. Page_Load checks the admin right, then binds the filter and the first page
 * only on the first request. The pager, the filter and delete handlers all rebind through
 * BindList. At render time, a client script is added that lets the header checkbox toggle every
 * row checkbox.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.UICode;
using System.Text;
using Minedor.BusRule;

public class admin_loglist : AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected  System.Web.UI.WebControls.Label lblMsg;

    protected  System.Web.UI.WebControls.DropDownList drp_logTypes;

    protected  System.Web.UI.WebControls.GridView GridView1;

    protected  Minedor.WebCtrlLib.WebPPager WebPPager1;
    protected  Minedor.WebCtrlLib.WebButton btnDelete;
    protected  System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check runs on every request, postbacks included, before any data is bound.
        checkadminRight("loglist");
        if (!IsPostBack)
        {
            InitData();

        }
    }
    private void InitData()
    {
        BindOther();
        BindList();
    }
    private void BindOther()
    {
        drp_logTypes.DataSource = DictionaryRul.GetLogTypesDictionaryList();
        drp_logTypes.DataBind();
        // The entry inserted at index 0 has value -1, and BindList passes that value as the type
        // filter, so it must parse as an int.
        drp_logTypes.Items.Insert(0, new ListItem("所有日志", "-1"));
    }

    private void BindList()
    {

        int count = 0;
        // The total record count comes back through count, and the pager uses it to know how many
        // pages exist.
        GridView1.DataSource = LogFac.GetListbyPage(WebPPager1.PageIndex, 20, int.Parse(drp_logTypes.SelectedValue), out count);
        GridView1.DataBind();
        WebPPager1.RecordCount = count;
    }

    protected string GetLogType(object id)
    {
        string result = DictionaryRul.GetLogTypesDictionaryByValue(id.ToString()).KeyName;
        // An empty string is returned instead of null, so the grid cell renders blank.
        if (result == null) result = "";
        return result;
    }

    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void drp_logTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The page is reset to 1, because the old page index may be beyond the end of the newly
        // filtered list.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        LogRul del = new LogRul();
        // Only rows on the current grid page are checked. The DataKeys entry at the same index
        // holds the id for that row.
        for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
        {
            GridViewRow row = GridView1.Rows[rowIndex];
            CheckBox chk = (CheckBox)row.FindControl("ChkSel");
            if (chk.Checked)
            {
                string id = GridView1.DataKeys[rowIndex].Value.ToString();
                // Deletion stops at the first failure, and rows deleted before it stay deleted.
                // The list is then rebound from page 1.
                if (!del.DeleteEntity(int.Parse(id)))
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
        if (GridView1.Rows.Count ==0) return;
        // Controls[0] is the grid's inner table, so the header row can be found among its rows.
        foreach (GridViewRow Row in GridView1.Controls[0].Controls)
        {
            if (Row.RowType == DataControlRowType.Header)
            {
                CheckBox chkAll = (CheckBox)Row.FindControl("chkAll");
                StringBuilder sb = new StringBuilder("<script language='javascript'> \n");

                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");

                sb.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // One line is emitted for each data row, setting that row's chkSel checkbox by
                    // its ClientID to match the header checkbox.
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                sb.Append("</script> \n");
                RegClientScript("checkStatus", sb.ToString());

                //add the attribute to checkbox for call the client side method 
                chkAll.Attributes.Add("onclick", "checkStatus()");
                // Only one header row is expected, so the loop stops once the script is
                // registered.
                return;
            }
        }
    }
}
