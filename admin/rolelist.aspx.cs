/*
 * Manages member groups for admins with the rolelist right: pages through User_Role records via
 * commFacade.GetRecordFromPage, links to roledetail.aspx for adding, and deletes ticked groups.
 * Each page change or delete rebinds through BindList, and the header checkbox gets the same
 * generated select-all script as the other admin lists.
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
using System.Text;
using Minedor.WebCtrlLib;

public partial class admin_rolelist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("rolelist");
        if (!IsPostBack)
            InitData();
    }
    void InitData()
    {
        lblInfo.Text = "会员组管理";
        BindList();
    }
    void BindList()
    {
        int pagesize = WebPPager1.PageSize;
        int pageindex = WebPPager1.PageIndex;
        int iResultCount = 0;
        // The total record count comes back through iResultCount and is set on the pager before
        // the page of rows is bound.
        DataTable dt = commFacade.GetRecordFromPage("User_Role", "RoleID", pagesize, pageindex, true, "", out iResultCount);
        WebPPager1.RecordCount = iResultCount;
        GridView1.DataSource = dt.DefaultView;
        GridView1.DataBind();
    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Passing true ends the response right after the redirect, so nothing else on this page
        // runs.
        Response.Redirect("roledetail.aspx", true);
    }
    protected void btnDelete_Click1(object sender, EventArgs e)
    {

        User_RoleRul r = new User_RoleRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                // A group that still has members is refused before any delete is tried; the loop
                // stops there, groups ticked earlier stay deleted, and the message asks for the
                // members to be removed or moved out first.
                if (User_MstFac.GetListbyRole(ss).Rows.Count > 0)
                {
                    lblMsg.Text = "删除用户组" + ss + "失败,该用户组内有会员.请先删除或移出属于该组的会员";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
                // The key must parse as an integer here; a failed delete also stops the loop and
                // reloads from page 1.
                if (r.DeleteEntity(Int32.Parse(ss)) == false)
                {
                    lblMsg.Text = "删除用户组" + ss + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        // The success message is set only when every ticked group was deleted, after the list has
        // been rebound.
        lblMsg.Text = "删除成功";

    }
    protected void GridView1_PreRender(object sender,EventArgs e)
    {
        if (this.GridView1.Rows.Count == 0) return;
        // The grid's inner table is walked because Rows holds only data rows, and the header
        // checkbox lives in the header row.
        foreach (GridViewRow row in GridView1.Controls[0].Controls)
        {           //遍历GridView1的所有GridViewRow
            if (row.RowType == DataControlRowType.Header)
            {   //当GridViewRow为标题行时
                CheckBox chkAll = (CheckBox)row.FindControl("chkAll");
                //取所有GridViewRow里的CheckBox(即FindControl("chkAll"))

                StringBuilder sb = new StringBuilder("<script language='javascript'> \n");
                //拼客户端javaScript代码串
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                // The script embeds the header checkbox's client id and one assignment per data
                // row, so it covers only the rows on the current page.
                sb.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");
                //标题行中的CheckBox控件服务器端生成HTML元素的ID值为GridView1再根据GridView1_ClientID生成自己的ID值
                
                for (int i = 0; i < GridView1.Rows.Count; i++)
                    sb.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                    //循环产生的客户端javaScript代码，就象手动写在页面里的一样

                sb.Append("    } \n");
                sb.Append("</script> \n");
                RegClientScript("checkStatus", sb.ToString());

                chkAll.Attributes.Add("onclick", "checkStatus()");
                //给标题行的CheckBox添加JS事件。

                return;
            }
        }

    }
}
