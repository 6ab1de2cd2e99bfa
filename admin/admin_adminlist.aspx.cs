/*
 * Lists administrator accounts that are not marked deleted in a paged grid, filtered by role,
 * forbidden flag, exact username and exact real name. Every request first checks the "adminlist"
 * right; on first load the role dropdown is filled before the list is bound, because the filter
 * reads its selected value. Bulk delete walks the checked grid rows, stops at the first failure
 * and rebinds from page one. At render, a header checkbox is wired to a generated script that
 * copies its state to every row checkbox.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using Minedor.ClassLibrary;

public partial class admin_adminlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check runs on postbacks too, so every button handler is covered by it.
        base.checkadminRight("adminlist");
        if (!Page.IsPostBack)
        {
            // InitData must come first: BindList parses drpRoleID.SelectedValue, which only holds
            // the "-10" default once BindOther has inserted it.
            InitData();
            BindList();
        }
    }
    #region 数据初始化
    private void InitData()
    {
        lblInfo.Text = "管理员管理";
        BindOther();
    }
    private void BindList()
    {
        int pageSize = WebPPager1.PageSize;
        int pageIndex = WebPPager1.PageIndex;
        int recordCount = 0;
        // "-10" means no filter in both dropdowns. For example, role 3 and username O'Neil add "
        // And [RoleID]=3 And [Username]='O''Neil'", with the single quote doubled.
        string strWhere = "[IsDelete]=0 And [IsAdmin]=True";
        // Int16.Parse throws if a role value is not a number or is out of the Int16 range.
        if (drpRoleID.SelectedValue != "-10") strWhere += " And [RoleID]=" + Int16.Parse(drpRoleID.SelectedValue);
        if (drpIsForbidden.SelectedValue != "-10") strWhere += " And [IsForbidden]=" + drpIsForbidden.SelectedValue;
        if (txtUsername.Text.Trim() != "") strWhere += " And [Username]='" + txtUsername.Text.Trim().Replace("'", "''") + "'";
        if (txtRealname.Text.Trim() != "") strWhere += " And [Realname]='" + txtRealname.Text.Trim().Replace("'", "''") + "'";
        // Returns only the requested page of User_Mst, sorted by username, and puts the total
        // number of matching rows in recordCount so the pager can count its pages.
        DataTable dt = commFacade.GetRecordFromPage("User_Mst", "username", pageSize, pageIndex, true, strWhere, out recordCount);
        WebPPager1.RecordCount = recordCount;
        this.GridView1.DataSource = dt.DefaultView;
        this.GridView1.DataBind();
    }
    private void BindOther()
    {
        DataTable dt = User_RoleFac.GetList();
        RBind.BindDropDownList(drpRoleID, dt, "Name", "RoleID");
        // Inserted after binding so that it sits at index 0 and is the default selection.
        drpRoleID.Items.Insert(0, new System.Web.UI.WebControls.ListItem("不限", "-10"));
    }
    #endregion  数据初始化
    protected string ReturnAuditState(object status)
    {
        return DictionaryRul.GetAuditStateTypeDictionaryByValue(status.ToString()).KeyName;
    }
    protected string ReturnRole(object roleID)
    {
        // Makes one entity lookup per call, and the value must parse as an Int32.
        return User_RoleFac.GetEntity(Int32.Parse(roleID.ToString())).Name;

    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("userdetail.aspx", true);

    }
    #region 查询
    protected void btnSel_Click(object sender, EventArgs e)
    {
        // Goes back to page 1 because the new filters may leave fewer pages than the current
        // index.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    #endregion  查询
    protected void btnDelete_Click1(object sender, EventArgs e)
    {

        User_MstRul mgr = new User_MstRul();


        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
                // DataKeys[i] lines up with Rows[i], so the key belongs to the checked row.
                string k = this.GridView1.DataKeys[i].Value.ToString();
                // Stops at the first failure; rows already deleted in this loop stay deleted, and
                // the rebind removes them from the grid.
                if (!mgr.DeleteEntity(k))
                {
                    this.lblMsg.Text = "删除管理员" + k + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        this.lblMsg.Text = "删除选中管理员成功";
    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // An empty grid renders no header, so there is nothing to wire.
        if (GridView1.Rows.Count == 0) return;
        // Controls[0] is the grid's inner table, whose children include the header row; Rows only
        // holds data rows.
        foreach (GridViewRow row in GridView1.Controls[0].Controls)
        {
            if (row.RowType == DataControlRowType.Header)
            {
                CheckBox chkAll = (CheckBox)row.FindControl("chkAll");
                StringBuilder sb = new StringBuilder("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");
                for (int k = 0; k < GridView1.Rows.Count; k++)
                {
                    // Client IDs are taken at render time, so the script matches the rows bound by
                    // this request.
                    sb.Append("        document.all('" + (GridView1.Rows[k].Cells[0].FindControl("chkSel")).ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                sb.Append("</script> \n");
                this.RegClientScript("checkStatus", sb.ToString());
                chkAll.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }
}
