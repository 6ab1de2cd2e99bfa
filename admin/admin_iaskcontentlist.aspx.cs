/*
 * Admin page for question content: it lists items in a paged grid, filtered by title, user, state,
 * deletion flag, category, overdue, hidden and recommended. Actions run on checked rows: deleting
 * through two different rule methods, recommending, removing each item's generated static HTML
 * file, and refreshing detail pages by sending a request for each one. A further action refreshes
 * every item that matches the current filters, checked or not. Handlers that change data rebind
 * from page 1, and PreRender adds the same select-all script used on other admin pages.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.UICode;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using Minedor.ClassLibrary;
using Minedor.Common;
using System.Text;
using FredCK.FCKeditorV2;
using System.IO;

public partial class admin_iaskcontentlist : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.checkadminRight("askmng");

        // The dropdowns and the list are bound only on first load; postbacks keep their state
        // through ViewState.
        if (!Page.IsPostBack) InitData();
    }
    #region 数据初始化
    private void InitData()
    {
        BindOther();
        BindList();
    }
    #endregion
    #region 绑定
    private void BindOther()
    {
        //类别
        RBind.BindDropDownList(drpAskCat,Iask_CatFac.GetTreeListForDrpListIask(),"IaskCatName", "IaskCatID");
        // An empty value means no category filter, and the state dropdown below works the same
        // way.
        drpAskCat.Items.Insert(0, new ListItem("所有类别", ""));
        //状态
        DataTable dt = DictionaryRul.GetIAskContentStatuDictionaryList();
        RBind.BindDropDownList(drpAskState, dt, "KeyName", "KeyValue");
        drpAskState.Items.Insert(0, new ListItem("不限", ""));
    }
    private void BindList()
    {
        int recordCount = 0;
        int useroverday = 0;
        // -1 leaves hidden items unfiltered and becomes 1 only when the box is checked;
        // useroverday stays 0 unless overdue is checked, and then it becomes config.IaskMaxDay.
        int isoverhidden = -1;
        if (chkisoverhidden.Checked) isoverhidden = 1;
        if (chkoverdue.Checked) useroverday = config.IaskMaxDay;
        // drpdel.SelectedValue must parse as an int, or int.Parse throws.
        GridView1.DataSource = IAskContentFac.GetList(txttitle.Text, WebPPager1.PageSize, WebPPager1.PageIndex, txtUsername.Text, drpAskState.SelectedValue, int.Parse(drpdel.SelectedValue), drpAskCat.SelectedValue, "", isoverhidden, "", "", chkadminintro.Checked, true, useroverday, out recordCount);
        GridView1.DataBind();
        // The pager is given the total count taken from the out parameter, not the page's row
        // count.
        WebPPager1.RecordCount = recordCount;


    }
    #endregion
    #region 翻页
    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    #endregion
    #region 查询
    protected void btnSel_Click(object sender, EventArgs e)
    {
        WebPPager1.PageIndex = 1;
        BindList();
    }
    #endregion
    #region 列表控制
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // Without data rows there is no header row to attach the script to.
        if (GridView1.Rows.Count == 0) return;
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

    #endregion


    protected void btnDelete_Click(object sender, EventArgs e)
    {
        IAskContentRul mgr = new IAskContentRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
                string k = this.GridView1.DataKeys[i].Value.ToString();
                // Stops at the first failed key; keys deleted earlier in the loop are not
                // restored.
                if (!mgr.DeleteEntity(k))
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + k + "失败，操作终止";
                    BindList();

                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
    }
    protected void WebButton1_Click(object sender, EventArgs e)
    {
        IAskContentRul mgr = new IAskContentRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
                string k = this.GridView1.DataKeys[i].Value.ToString();
                // Uses the same loop and failure handling as btnDelete_Click, but calls
                // DeleteEntityRule instead of DeleteEntity.
                if (!mgr.DeleteEntityRule(k))
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + k + "失败，操作终止";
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
        IAskContentRul mgr = new IAskContentRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
                string k = this.GridView1.DataKeys[i].Value.ToString();
                // Runs AdminIntro for each checked key and stops at the first failure.
                if (!mgr.AdminIntro(k))
                {
                    WebPPager1.PageIndex = 1;
                    lblMsg.Text = "推荐" + k + "失败，操作终止";
                    BindList();

                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
    }
    /// <summary>
    /// Deletes the static HTML file of each checked item. The file path is built from
    /// config.HtmlPath, the item's AskTime month and its id. For example, HtmlPath "html",
    /// setuppath "site/" and id 42 give "/site/html/&lt;yyyyMM&gt;/q42.html" under the site root.
    /// </summary>
    protected void WebButton3_Click(object sender, EventArgs e)
    {
        //删除静态页面
        int i = 0;
        IAskContentRul mgr = new IAskContentRul();
        string path="";
        
        for (int j = 0; j < this.GridView1.Rows.Count; j++)
        {
            GridViewRow row = this.GridView1.Rows[j];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
                string id = this.GridView1.DataKeys[j].Value.ToString();
                IAskContent model= IAskContentFac.GetEntity(id);

               //static file path
                if (!config.HtmlPath.EndsWith("/")) config.HtmlPath += "/";
                try
                {
                    path = config.HtmlPath + model.AskTime.ToString("yyyyMM") + "/";
                }
                catch
                {
                    path = "html/" ;
                }
                path = setuppath + path;
                
                // A missing file is skipped without a message and is not counted.
                if (File.Exists(Server.MapPath("/" + path + "q" + id + ".html")))
                {
                    try
                    {
                        File.Delete(Server.MapPath("/" + path + "q" + id + ".html"));
                        i++;
                    }
                    catch
                    {
                        lblMsg.Text = "删除文件 /" + path + "q" + id + ".html 失败";
                        return;
                    }
                }
                
             }
        }
        // i counts only the files that were actually deleted, not the checked rows.
        lblMsg.Text = "删除"+i.ToString()+"条记录成功";
    }
    protected void WebButton4_Click(object sender, EventArgs e)
    {
        lblMsg.Text = "";
        for (int j = 0; j < this.GridView1.Rows.Count; j++)
        {
            GridViewRow row = this.GridView1.Rows[j];
            CheckBox chkSel = (CheckBox)row.FindControl("ChkSel");
            if (chkSel.Checked)
            {
               
                string id = this.GridView1.DataKeys[j].Value.ToString();
                // The second data key value; rows where it is "0" are not refreshed.
                string accountid = this.GridView1.DataKeys[j].Values[1].ToString();
                if (accountid != "0")
                {
                    // Requests the item's detail page with act=refresh. Failed ids build up in
                    // lblMsg, and the loop goes on to the next row.
                    if (!RequestHandle.sendrequest("/" + this.setuppath + "iaskdetail.aspx?id=" + id + "&act=refresh"))
                    {
                        lblMsg.Text += id + "刷新失败,";
                    }
                }
                
          
            }
        }

    }
    protected void WebButton5_Click(object sender, EventArgs e)
    {
        lblMsg.Text = "";
        int useroverday = 0;
        int isoverhidden = -1;
        if (chkisoverhidden.Checked) isoverhidden = 1;
        if (chkoverdue.Checked) useroverday = config.IaskMaxDay;
        // Reads the rows that match the current filters through GetListNoPage. Column 0 is used as
        // the id and column 1 as the account id, by position.
        DataTable dt = IAskContentFac.GetListNoPage(txttitle.Text, WebPPager1.PageSize, WebPPager1.PageIndex, txtUsername.Text, drpAskState.SelectedValue, int.Parse(drpdel.SelectedValue), drpAskCat.SelectedValue, "", isoverhidden, "", "", chkadminintro.Checked, true, useroverday);
        // Goes through every returned row, with no check of the grid checkboxes.
        for (int j = 0; j < dt.Rows.Count; j++)
        {
              string id = dt.Rows[j][0].ToString();
                string accountid = dt.Rows[j][1].ToString();

                if (accountid != "0")
                {
                    if (!RequestHandle.sendrequest("/" + this.setuppath + "iaskdetail.aspx?id=" + id + "&act=refresh"))
                    {
                        lblMsg.Text += id + "刷新失败,";
                    }
                }
        }
    }

    
}
