/*
 * Lists member grades one page at a time for the admin area and deletes the checked rows. BindList
 * asks commFacade for one page of User_Grade keyed by GradeID, using the pager's size and index,
 * and passes the record count back to the pager. Paging and deletion both rebind through BindList.
 * At render time GridView1_PreRender emits a script that makes the header check box toggle every
 * row check box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System.Text;
using Minedor.UICode;
/// <summary>
/// 功能：会员等级列表
/// </summary>
public partial class admin_usergradelist :AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("usergradelist");
        if (!IsPostBack)
            InitData();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        lblInfo.Text = "会员等级列表管理";
        BindList();
    }

    /// <summary>
    /// 绑定列表
    /// </summary>
    private void BindList()
    {
        int pageSize = WebPPager1.PageSize;
        int pageIndex = WebPPager1.PageIndex;
        int count;
        // count receives the record count, which the pager needs to size its page links.
        DataTable dt = commFacade.GetRecordFromPage("User_Grade", "GradeID", pageSize, pageIndex, true, "", out count);
        WebPPager1.RecordCount = count;
        this.GridView1.DataSource = dt.DefaultView;
        this.GridView1.DataBind();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("usergradedetail.aspx", true);
    }
    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_GradeRul usergraderul = new User_GradeRul();
        // Rows and DataKeys share indexes, so key i is the id of the record shown in row i.
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow gv = GridView1.Rows[i];
            CheckBox cbx = (CheckBox)gv.FindControl("ChkSel");
            if (cbx.Checked)
            {
                string id = GridView1.DataKeys[i].Value.ToString();
                // Stops at the first failed delete. Earlier deletions in this loop stay done,
                // later checked rows are not tried, and the list returns to page 1 with the
                // failing id in the message.
                if (!usergraderul.DeleteEntity(int.Parse(id)))
                {
                    lblMsg.Text = "删除会员等级" + id + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        // Returns to page 1, because the current page may no longer exist once there are fewer
        // records.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除会员等级成功";
    } 

    /// <summary>
    /// 加入事件
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // With no data rows no script is registered.
        if (GridView1.Rows.Count == 0) return;

        // Controls[0] is the grid's inner table, whose children include the header row that Rows
        // does not hold.
        foreach (GridViewRow gvr in GridView1.Controls[0].Controls)
        {
            if (gvr.RowType == DataControlRowType.Header)
            {
                CheckBox cbxAll = (CheckBox)gvr.FindControl("chkAll");
                StringBuilder sb = new StringBuilder();
                sb.Append("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + cbxAll.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // Writes one assignment per row on the current page, using that row check
                    // box's client id, so the script only reaches rows that are rendered.
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                
                sb.Append("</script> \n");
                RegClientScript("checkStatus", sb.ToString());
                // Clicking the header box runs the script, which copies its checked state to every
                // listed row box.
                cbxAll.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }
}
