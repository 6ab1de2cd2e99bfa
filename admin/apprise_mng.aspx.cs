/*
 * Pages through appraisal records in a DataList, filtered by username, content id and type, and
 * deletes the ticked ones. binddata is the single path for filling the list: it reads the filters
 * from the form controls and the page from the pager, fetches one page, and hands the total from
 * the out parameter to the pager. On first load the id query value prefills the content filter.
 */
using System;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.ClassLibrary;
using System.Web.UI.WebControls;

public partial class admin_apprise_mng : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("apprise_mng");
        if (!Page.IsPostBack)
        {
            if (Request["id"] != null)
            {
                this.txtIAskContentID.Text = Request["id"];
            }
            binddata();
        }
    }

    private void binddata()
    {
        int count = 0;

        // An empty id is passed when the content filter box is blank.
        string iaskid = "";

        if (txtIAskContentID.Text != "")
            iaskid = txtIAskContentID.Text;

        DataList1.DataSource = IAskAppFac.GetList(WebPPager1.PageSize, WebPPager1.PageIndex, txtusername.Text, iaskid, int.Parse(drpAppType.SelectedValue), out count);
        DataList1.DataBind();

        WebPPager1.RecordCount = count;
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        IAskAppRul rul = new IAskAppRul();
        foreach (DataListItem dli in DataList1.Items)
        {
            if (((CheckBox)dli.FindControl("chksell")).Checked)
            {
                // Label1 in each item holds the record id used for the delete.
                rul.DeleteEntity(int.Parse(((Label)dli.FindControl("Label1")).Text));
            }
        }
        label_msg.Text = "删除成功";

        WebPPager1.PageIndex = 1;
        binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search restarts the pager at index 0.
        WebPPager1.PageIndex = 0;
        binddata();
    }
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        // The pager only reports the new index, so the list must be rebound here.
        WebPPager1.PageIndex = e.NewPageIndex;
        binddata();
    }
}
