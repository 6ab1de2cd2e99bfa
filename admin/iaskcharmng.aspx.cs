/*
 * Lists, searches, adds and deletes IaskChar entries for an admin with the charmng right. Each
 * action ends in InitData, which rebinds the checkbox list from the current keyword box and pager
 * state, so the last typed filter persists across paging and edits.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.WebCtrlLib;

public partial class admin_iaskcharmng : AdminPage
{
    /// <summary>
    /// 管理过滤字符
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("charmng");
        if (!IsPostBack) InitData();
    }
    private void InitData()
    {
        string wheresql = "";
        // An empty keyword leaves the where clause empty; otherwise single quotes are doubled, so
        // a keyword a'b becomes IaskCharText like '%a''b%'.
        if (txtkeyword.Text.Trim() != "") wheresql = "IaskCharText like '%" + txtkeyword.Text.Trim().Replace("'", "''") + "%'";
        int rcount = 0;

        chklstChar.DataSource = commFacade.GetRecordFromPage("IaskChar", "IaskCharText",
            WebPPager1.PageSize, WebPPager1.PageIndex, false, wheresql, out rcount);
        chklstChar.DataBind();

        // The total count from the query lets the pager work out its number of pages.
        WebPPager1.RecordCount = rcount;

    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Back to page 1, since the new filter may have fewer pages than the current index.
        WebPPager1.PageIndex = 1;
        InitData();

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        IAskChareRul  iac = new IAskChareRul();

        foreach (ListItem item in chklstChar.Items)
        {
            if (item.Selected)
            {
                // Rows are deleted by their displayed text.
                iac.DeleteEntity(item.Text);
            }
        }
        lblMsg.Text = "删除成功";
        InitData();
    }
    protected void btnPost_Click(object sender, EventArgs e)
    {
        if (txtAddchar.Text.Trim() == "")
        {
            lblMsg.Text = "请输入关键字";
        }
        else
        {
            try
            {
                IAskChareRul iac = new IAskChareRul();
                iac.InsertEntity(txtAddchar.Text);
                lblMsg.Text = "添加成功";
                InitData();
            }
            catch
            {
                lblMsg.Text = "添加失败.可能已存在该关键字";
            }
        }
    }
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        InitData();
    }
}
