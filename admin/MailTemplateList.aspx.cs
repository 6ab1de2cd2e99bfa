/*
 * Lists mail templates a page at a time. Page_Load first calls checkadminRight with
 * "mailtemplatemng", then binds only on the initial request, so postbacks keep the grid from view
 * state. BindList reads the page size and index from the pager and fetches that page along with
 * the total record count. It then hands the count back to the pager before binding the grid.
 */
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 邮件模板列表管理
/// </summary>
public class admin_MailTemplateList : AdminPage
{
    protected Label lblMsg;
    protected GridView GridView1;
    protected WebPPager WebPPager1;
    protected Button btnAdd;
    protected HtmlForm form1;

    private void BindList()
    {
        int pageSize = this.WebPPager1.PageSize;
        int pageIndex = this.WebPPager1.PageIndex;
        int recordCount = 0;
        this.GridView1.DataSource = MailTemplateFac.Getlist(pageSize, pageIndex, out recordCount);
        this.WebPPager1.RecordCount = recordCount;
        this.GridView1.DataBind();
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        base.Response.Redirect("mailtemplatedetail.aspx", true);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("mailtemplatemng");
        if (!Page.IsPostBack)
            this.BindList();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        // The index must be stored before BindList, because BindList reads the page number back
        // from the pager.
        this.WebPPager1.PageIndex = e.NewPageIndex;
        this.BindList();
    }
}
