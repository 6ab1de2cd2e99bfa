/*
 * Lists answers in a paged grid for admins holding the answermng right, filtered by the id query
 * value, the chkadminintro box, the drpdel dropdown and a user name, and acts on the rows the
 * admin ticks. Every filter change, page change or row action ends in BindList, which reloads the
 * current page from IAskAnswerFac and updates the pager's total. A pre-render step writes client
 * script so that the header checkbox ticks or clears every row checkbox on the page at once.
 */
using System;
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
public partial class admin_iaskanswerlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right is checked on every request, postbacks included, before any data is loaded.
        this.checkadminRight("answermng");
        if (!IsPostBack)
            InitData();
    }
    void InitData()
    {
        // The query-string id is copied into the iaskid box only on first load, so later postbacks
        // keep filtering by it through that box.
        if (Request["id"] != null )
		{
			iaskid.Text = Request["id"];
		}
        BindList();
    }
    void BindList()
    {
        int iResultCount = 0;
        int chk = -1 ;
        if(chkadminintro.Checked)
            chk = 1;
        string askid="";
        if (iaskid.Text != "")
            askid = iaskid.Text;
        // drpdel's value must parse as an integer or int.Parse throws; the total match count comes
        // back through iResultCount and is handed to the pager.
        GridView1.DataSource = IAskAnswerFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, chk, int.Parse(drpdel.SelectedValue),
            txtUsername.Text,askid, out iResultCount);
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
        // A new search returns to page 1, so the index cannot point past the end of a smaller
        // result.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (this.GridView1.Rows.Count == 0) return;
        // The grid's inner table is walked because the Rows collection holds only data rows, and
        // the header row is needed here.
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
        IAskAnswerRul r = new IAskAnswerRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                // DataKeys is indexed in the same order as Rows, so j gives the key of the ticked
                // row.
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                // The loop stops at the first failure: rows already handled stay deleted, and the
                // list reloads from page 1 with a message naming the failed key.
                if (r.DeleteEntity(ss) == false)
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
    /// <summary>
    /// Same loop as the delete button, but each ticked key goes to DeleteEntityRule, with the same
    /// stop-on-first-failure behaviour.
    /// </summary>
    protected void WebButton1_Click(object sender, EventArgs e)
    {
        IAskAnswerRul r = new IAskAnswerRul();
        for (int j = 0; j < GridView1.Rows.Count; j++)
        {
            GridViewRow row = GridView1.Rows[j];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked == true)
            {
                string ss = this.GridView1.DataKeys[j].Value.ToString();
                if (r.DeleteEntityRule(ss) == false)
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

}
