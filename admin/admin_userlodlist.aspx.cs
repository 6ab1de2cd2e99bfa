/*
 * Shows one page at a time of complaint records from the User_Lod table, after a "userlodlist"
 * rights check. A "uid" query value prefills the username filter on first load. BindList turns the
 * ID, username, loded-username and audit-state filters into a SQL where clause and fetches the
 * page through commFacade.GetRecordFromPage. Paging and searching both call BindList again.
 * Checked rows can be deleted in a batch, and PreRender emits a script that lets the header
 * checkbox set every row checkbox.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusRule;
using Minedor.ClassLibrary;
using Minedor.BusFacade;
using System.Text;

public partial class admin_userlodlist : AdminPage
{
    /// <summary>
    /// Stays empty unless "uid" is in the query string, and is read only by InitData on first load.
    /// </summary>
    private string uid = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("userlodlist");
        if (Request.QueryString["uid"] != null)
            uid = Request.QueryString["uid"].ToString();
        if (!IsPostBack)
            InitData();
    }
    private void InitData()
    {
        lblInfo.Text = "投诉管理";

        txtUsername.Text = uid;


        BindOther();
        BindList();
    }
    private void BindOther()
    {
        //审核状态
        DataTable dt = DictionaryRul.GetLodStateDictionaryList();
        RBind.BindDropDownList(drpAuditState, dt, "KeyName", "KeyValue");
        // "-10" is a sentinel for "no filter", and BindList skips the state condition when it is
        // selected.
        drpAuditState.Items.Insert(0, new ListItem("-不限-", "-10"));
    }
    private void BindList()
    {
        int pageSize = WebPPager1.PageSize;
        int pageIndex = WebPPager1.PageIndex;
        int total = 0;
        // Only rows that are not deleted are listed, and each filter below is appended with "And".
        string where = " [IsDelete]=0";
        if (txtID.Text.Trim() != "")
        {
            int idValue;
            // A non-numeric ID adds "1=0", so the query returns nothing instead of ignoring the
            // filter. For example, "abc" gives " [IsDelete]=0 And 1=0".
            if (int.TryParse(txtID.Text.Trim(), out idValue))
                where += " And [ID] = " + idValue;
            else
                where += " And 1=0";
        }
        if (txtUsername.Text.Trim() != "")
            where += " And [Username] Like '%" + txtUsername.Text.Trim().Replace("'", "''") + "%'";
        if (txtUsernameLoded.Text.Trim() != "")
            where += " And [UsernameLoded] Like '%" + txtUsernameLoded.Text.Trim().Replace("'", "''") + "%'";
        if (drpAuditState.SelectedValue != "-10")
        {
            int auditState;
            if (int.TryParse(drpAuditState.SelectedValue, out auditState))
                where += " And [AuditState] = " + auditState;
            else
                where += " And 1=0";
        }

        // total receives the full count of matching rows, which the pager needs to work out how
        // many pages there are.
        DataTable dt = commFacade.GetRecordFromPage("User_Lod", "ID", pageSize, pageIndex, true, where, out total);
        WebPPager1.RecordCount = total;
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
    }
    protected string ReturnAuditState(object auditState)
    {
        // The raw state value is converted to a string and mapped to its dictionary KeyName for
        // display.
        return DictionaryRul.GetLodStateDictionaryByValue(auditState.ToString()).KeyName;
    }

    #region 用户 增删改
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();

    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // The search goes back to page 1, because new filters may leave fewer pages than the
        // current index.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    /// <summary>
    /// Deletes checked rows in grid order by their DataKeys value. It stops at the first failure,
    /// and rows deleted before that stay deleted. Either way, the list returns to page 1.
    /// </summary>
    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_LodRul r = new User_LodRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox chk = (CheckBox)row.FindControl("ChkSel");
            if (chk.Checked)
            {
                string id = GridView1.DataKeys[i].Value.ToString();
                if (!r.DeleteEntity(int.Parse(id)))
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
        // With no data rows there are no row checkboxes to wire, so no script is emitted.
        if (GridView1.Rows.Count == 0)
            return;
        //找到控件，这个方法很好-
        foreach (GridViewRow r in GridView1.Controls[0].Controls)
        //获得一个标头的wsgridrow(http://msdn2.microsoft.com/en-us/library/system.web.ui.webcontrols.datacontrolrowtype.aspx)
        {
            if (r.RowType == DataControlRowType.Header)
            {

                CheckBox headerchkbox = (CheckBox)r.FindControl("chkAll");
                StringBuilder chkall = new StringBuilder("<script language='javascript'> \n");
                chkall.Append("    function checkStatus() { \n");
                chkall.Append("        var bAll = true; \n");
                chkall.Append("        bAll = document.all('" + headerchkbox.ClientID + "').checked; \n");
                // One assignment is written per row on the current page, using each checkbox's
                // rendered ClientID.
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {

                    chkall.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                chkall.Append("    } \n");

                chkall.Append("</script> \n");
                base.RegClientScript("checkStatus", chkall.ToString());

                headerchkbox.Attributes.Add("onclick", "checkStatus()");
                // Only the header row needs handling, so the loop ends once it is found.
                return;

            }  //record if start with header
        }

    }



    #endregion

}
