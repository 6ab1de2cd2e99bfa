/*
 * Admin page that lists non-deleted, non-admin users in a paged grid filtered by role, audit
 * state, sex, forbidden flag, exact username and registration date range. Every request first
 * passes checkadminRight for "userlist". The first load fills the role and audit-state filters and
 * binds; later events set the pager page and call BindList, which rebuilds the where string from
 * the current filter controls. Checked rows can be deleted or passed to adminintro in batch, and
 * PreRender wires a header checkbox that sets every row checkbox.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Websharp.Data;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;

public partial class admin_userlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check runs on postbacks too, before any binding or event handler.
        this.checkadminRight("userlist");
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        lblInfo.Text = "用户管理";
        BindOther();
        BindList();
    }

    private void BindList()
    {
        int pageSize = this.WebPPager1.PageSize;   //获取pagesize
        int pageIndex = this.WebPPager1.PageIndex;  //获取pageindex
        int rowCount = 0; //记录总数
        // Deleted and admin accounts are always left out, whatever the filters say.
        string where = "[IsDelete]=0 And [IsAdmin]=0";
        
        // "-10" is the value of the inserted "any" item; anything else is parsed as a number, so a
        // non-numeric value throws here.
        if (this.drpRoleID.SelectedValue != "-10")
            where += " And [RoleID]=" + short.Parse(this.drpRoleID.SelectedValue);      
        if (this.drpAuditState.SelectedValue != "-10")
            where += " And [AuditState]=" + int.Parse(this.drpAuditState.SelectedValue);
        if (this.drpSex.SelectedValue != "-10")
            where += " And [Sex]=" + short.Parse(this.drpSex.SelectedValue);
        if (this.drpIsForbidden.SelectedValue != "-10")
            where += " And [IsForbidden]=" + this.drpIsForbidden.SelectedValue;
        if (this.txtUsername.Text.Trim() != "")
            where += " And [Username]='" + this.txtUsername.Text.Trim().Replace("'", "''") + "'";
        // An empty box or "0" means no lower bound; a given day is widened to 00:00 so that whole
        // day is included.
        if (this.txtRegTimeMin.Text != null && this.txtRegTimeMin.Text.Trim() != "" && this.txtRegTimeMin.Text.Trim() != "0")
            where += " And [RegTime] >= #" + DateTime.Parse(this.txtRegTimeMin.Text.Trim() + " 00:00") + "#";
        // The upper bound is set to 23:59, so min and max on the same day cover that whole day.
        if (this.txtRegTimeMax.Text != null && this.txtRegTimeMax.Text.Trim() != "" && this.txtRegTimeMax.Text.Trim() != "0")
            where += " And [RegTime] <= #" + DateTime.Parse(this.txtRegTimeMax.Text.Trim() + " 23:59") + "#";   
           DataTable dt = commFacade.GetRecordFromPage("User_Mst", "UserID", pageSize, pageIndex, true, where, out rowCount);  //分页获取数据
        //设置控件数据源，刷新数据
        this.WebPPager1.RecordCount = rowCount;
        this.GridView1.DataSource = dt.DefaultView;
        //绑定数据
        this.GridView1.DataBind();
    }

    private void BindOther()
    {
        //审核状态
        RBind.BindDropDownList(this.drpAuditState, DictionaryRul.GetAuditStateTypeDictionaryList(), "KeyName", "KeyValue");
        // The "any" item carries "-10", the sentinel that BindList treats as no filter.
        this.drpAuditState.Items.Insert(0, new ListItem("不限", "-10"));
        //用户角色
        DataTable dt = User_RoleFac.GetList();
        RBind.BindDropDownList(this.drpRoleID, dt, "Name", "RoleID");
        this.drpRoleID.Items.Insert(0, new ListItem("不限", "-10"));
    }

    protected string ReturnAuditState(object authState)
    {
        // Called per row; looks up the display name for the stored audit-state value.
        return DictionaryRul.GetAuditStateTypeDictionaryByValue(authState.ToString()).KeyName;
    }

    protected string ReturnRole(object roleID)
    {
        // The role ID must parse as int; one role lookup is made per bound row.
        return User_RoleFac.GetEntity(int.Parse(roleID.ToString())).Name;
    }



    #region   事件 

    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        // Only the page changes; the filters are read again from the controls by BindList.
        this.WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Passing true ends the current response right after the redirect.
        Response.Redirect("userdetail.aspx",true);
    }

    protected void btnSel_Click(object sender, EventArgs e)
    {
        // New filter values can change the page count, so the search restarts at page 1.
        this.WebPPager1.PageIndex = 1;
        BindList();
    }

    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        #region MyRegion
        User_MstRul ur = new User_MstRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)//遍历所有记录
        {
            GridViewRow gvr = GridView1.Rows[i];   //当前记录
            CheckBox cb = (CheckBox)gvr.FindControl("ChkSel");
            if (cb.Checked == true)//当前记录被选中
            {
                // The grid has a single data key, the user ID, read through Value rather than
                // Values.
                string id = this.GridView1.DataKeys[i].Value.ToString();
                // Stops at the first failed delete; users deleted earlier in the loop stay
                // deleted.
                if (!ur.DeleteEntity(id))
                {
                    this.lblMsg.Text = "删除用户" + id + "失败";
                    this.WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        this.WebPPager1.PageIndex = 1;
        this.BindList();
        this.lblMsg.Text = "删除选中用户成功";
        
        #endregion


    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0)
            return;
        // Controls[0] holds all rows including the header, which GridView1.Rows does not contain.
        foreach (GridViewRow gr in this.GridView1.Controls[0].Controls)
        {
            if (gr.RowType == DataControlRowType.Header)//绑定表头
            {
                CheckBox allchk = (CheckBox)gr.FindControl("chkAll");
                StringBuilder js = new StringBuilder("<script language='javascript'> \n");
                js.Append("    function checkStatus() { \n");
                js.Append("        var bAll = true; \n");
                js.Append("        bAll = document.all('" + allchk.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // Each row checkbox is addressed by its rendered ClientID, so the script sets
                    // exactly the boxes on this page.
                    js.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                js.Append("    } \n");
                js.Append("</script> \n");
                RegClientScript("checkStatus", js.ToString());
                allchk.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }
    /// <summary>
    /// Applies adminintro to each checked user on the current page, which the messages call
    /// recommending.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        User_MstRul ur = new User_MstRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)//遍历所有记录
        {
            GridViewRow gvr = GridView1.Rows[i];   //当前记录
            
            CheckBox cb = (CheckBox)gvr.FindControl("ChkSel");
            if (cb.Checked == true)//当前记录被选中
            {
                string id = this.GridView1.DataKeys[i].Value.ToString();
                // The first failure stops the loop and reports that user's ID; users handled
                // before it keep the change.
                if (!ur.adminintro(id))
                {
                    this.lblMsg.Text = "推荐用户" + id + "失败";
                    this.WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        // Returns to page 1 and rebinds so the grid shows the current state after the batch.
        this.WebPPager1.PageIndex = 1;
        this.BindList();
        this.lblMsg.Text = "推荐选中用户成功";




    }
    #endregion

}
