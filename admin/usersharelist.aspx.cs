/*
 * Lists user shares for admins with the usersharemng right, filtered by search text, audit state,
 * a checkbox, user name and category, and applies delete, recommend or audit to the rows the admin
 * ticks. The category dropdown is filled once from Iask_CatFac, with an any-category entry added
 * at the top. Every search, paging event and row action funnels into BindList; the three row
 * actions share one loop that stops at the first failure and then reloads page 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.WebCtrlLib;
using Minedor.ClassLibrary;
public partial class admin_usersharelist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("usersharemng");
        if (!IsPostBack)
            InitData();
    }
    void InitData()
    {
        RBind.BindDropDownList(drpiaskcatlist, Iask_CatFac.GetTreeListForDrpListIask(), "IaskCatName", "IaskCatID");
        // The entry is inserted after binding so that it sits at index 0 and is chosen by default,
        // sending an empty category value to GetList.
        drpiaskcatlist.Items.Insert(0, new ListItem("不限类别", ""));
        BindList();
    }
    void BindList()
    {
        int iResultCount = 0;
        // drpisaudit's value must parse as an integer; the category goes through as the selected
        // value string, which is empty for the any-category entry.
        GridView1.DataSource = UsershareFac.GetList(txtsearchkey.Text, WebPPager1.PageSize, WebPPager1.PageIndex, int.Parse(drpisaudit.SelectedValue), CheckBox1.Checked, txtUsername.Text, drpiaskcatlist.SelectedValue, out iResultCount);
        GridView1.DataBind();
        WebPPager1.RecordCount = iResultCount;

    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnSel_Click(object sender, EventArgs e)
    {
        // A new search returns to page 1 so the index stays within the smaller result.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (this.GridView1.Rows.Count == 0) return;
        // The grid's inner table is walked because Rows holds only data rows, and the header row
        // is needed.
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
                // One assignment per data row is emitted after this line, so the generated script
                // only reaches checkboxes on the current page.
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
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        UsershareRul r = new UsershareRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                // Keys are parsed to int for UsershareRul; a failed delete stops the loop, earlier
                // rows stay deleted, and the message names the key.
                if (r.DeleteEntity(Int32.Parse(ss)) == false)
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + ss + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void WebButton2_Click(object sender, EventArgs e)
    {
        UsershareRul r = new UsershareRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                // Same loop as delete, but each ticked key goes to AdminIntro; a failure reports
                // the key and stops further rows.
                if (r.AdminIntro(Int32.Parse(ss)) == false)
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "推荐" + ss + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("usersharedetail.aspx");
    }
    protected void WebButton1_Click(object sender, EventArgs e)
    {
        UsershareRul r = new UsershareRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                // Same loop again with Audit; rows before a failing key stay audited and later
                // ones are skipped.
                if (r.Audit(Int32.Parse(ss)) == false)
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "审核" + ss + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
    }
}
