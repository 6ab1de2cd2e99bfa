/*
 * Admin page for paging through the User_Msg table. BindList assembles a WHERE string from the
 * filter boxes and passes it to commFacade.GetRecordFromPage. A "uid" query value pre-fills the
 * username filter on first load. The delete button removes ticked rows by integer key through
 * User_MsgRul and stops at the first failure. PreRender adds the select-all checkbox script.
 */
using System;
using System.Data;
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

public partial class admin_usermsglist : AdminPage
{
    /// <summary>
    /// Read on every request, but only copied into the username box on first load.
    /// </summary>
    private string uid="";
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("msg_mng");
        if (Request.QueryString["uid"] != null) uid = Request.QueryString["uid"].ToString();
        if (!IsPostBack) InitData();
    }
    private void InitData()
    {
        lblInfo.Text = "用户消息管理";
        // Filled before BindList so the first page is already filtered by that username.
        txtUsername.Text = uid;
        BindOther();
        BindList();
    }
    private void BindOther()
    {
        // "255" marks "no filter": BindList adds no IsBrowsered clause when it is selected.
        drpIsBrowsered.Items.Add(new ListItem("-不限-", "255"));
        drpIsBrowsered.Items.Add(new ListItem("已浏览", "1"));
        drpIsBrowsered.Items.Add(new ListItem("未浏览", "0"));
    }
    private void BindList()
    {
        int p = WebPPager1.PageSize;
        int currentPage = WebPPager1.PageIndex;
        int RecordCount = 0;
        // Starting with " 1=1" lets every condition be appended with " And" without checking
        // whether it is the first.
        string strWhere = " 1=1";
        int idValue;
        int goodsIdValue;

        // Added only when the text parses as an int: "12" appends " And [ID] = 12", while "abc" is
        // ignored and adds no clause.
        if (txtID.Text.Trim() != "" && int.TryParse(txtID.Text.Trim(), out idValue)) strWhere += " And [ID] = " + idValue + "";
        if (txtGoodsID.Text.Trim() != "" && int.TryParse(txtGoodsID.Text.Trim(), out goodsIdValue)) strWhere += " And [GoodsID] = " + goodsIdValue + "";
        // Single quotes are doubled inside the quoted LIKE pattern, so O'Neil becomes '%O''Neil%'.
        if (txtUsername.Text.Trim() != "") strWhere += " And [Username] Like '%" + txtUsername.Text.Trim().Replace("'", "''") + "%'";
        if (txtUsernameFrom.Text.Trim() != "") strWhere += " And [UsernameFrom] Like '%" + txtUsernameFrom.Text.Trim().Replace("'", "''") + "%'";
        // The value is 1 or 0 from BindOther and is appended unquoted as a number.
        if (drpIsBrowsered.SelectedValue != "255") strWhere += " And [IsBrowsered] = " + drpIsBrowsered.SelectedValue + "";
        // Arguments are the table, the "ID" key column, the page size, the page index, a flag and
        // the filter; RecordCount returns the total number of matching rows for the pager.
        DataTable dt = commFacade.GetRecordFromPage("User_Msg", "ID", p, currentPage, true, strWhere, out RecordCount);
        WebPPager1.RecordCount = RecordCount;
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        WebPPager1.PageIndex = 1;
        BindList();
    }

    /// <summary>
    /// Each ticked row's key is parsed as an int for DeleteEntity; the loop stops at the first
    /// false result and reports that key.
    /// </summary>
    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_MsgRul objRul = new User_MsgRul();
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
        WebPPager1.PageIndex = 1;
        BindList();
        // Set after the rebind so it is the message left showing.
        lblMsg.Text = "删除成功";
    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // No data rows means no script is registered.
        if (GridView1.Rows.Count == 0) return;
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
                    // One assignment is written per row on the current page, using the prefixed
                    // ClientID of each row's checkbox.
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
