/*
 * Shows system alerts in GridView1 a page at a time with no filters, after checking the
 * "sysalertmng" right; the pager's page-change event reloads BindList, and the add button goes to
 * the detail page.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_sysalertlist : AdminPage
{
    #region  页面载入
    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("sysalertmng");

        if (!IsPostBack)   //在非回发情况下执行初始化
            this.BindList();
    }
    #endregion



    private void BindList()
    {

        int intPageSize;
        int intPageIndex;

        intPageSize = WebPPager1.PageSize;
        intPageIndex = WebPPager1.PageIndex;

        int intRecordCount = 0;
        // The total alert count returns through intRecordCount and sets the pager before the grid
        // binds.
        this.GridView1.DataSource = SysalertFac.Getlist(intPageSize, intPageIndex, out intRecordCount);
        this.WebPPager1.RecordCount = intRecordCount;
        this.GridView1.DataBind();
    }


    #region WebPPager1_PageIndexChanged 翻页事件
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        this.BindList();
    }
    #endregion


    protected void btnAdd_Click(object sender, EventArgs e)
    {
        //新建
        Response.Redirect("sysalertdetail.aspx", true);
    }



}
