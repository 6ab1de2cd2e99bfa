/*
 * Lists user favourites, filtered by the user name text, in a paged DataList and deletes the
 * checked items. binddata passes the name, page size and page index to User_FavFac.GetList and
 * stores the returned count in the pager. Search, delete and page changes each set the page index
 * before rebinding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Common;

public partial class admin_fav_mng : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("fav_mng");
        if (!IsPostBack)
        {
            binddata();
        }
    }

    void binddata()
    {
        int rowcount =0 ;
        // On first load the name box is empty, and that text is passed through unchanged.
        DataList1.DataSource = User_FavFac.GetList(txt_username.Text, WebPPager1.PageSize, WebPPager1.PageIndex, out rowcount);
        DataList1.DataBind();
        WebPPager1.RecordCount = rowcount;
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        foreach (DataListItem li in DataList1.Items)
        {
            if (((CheckBox)li.FindControl("chksell")).Checked)
            {
                // Each item's record id is read from the text of its Label1; Int32.Parse throws if
                // that text is not an integer.
                new User_FavRul().DeleteEntity(Int32.Parse(((Label)li.FindControl("Label1")).Text));
            }
        }
        label_msg.Text = "删除成功";
        // Deleted items may empty the current page, so binding restarts at page 1.
        WebPPager1.PageIndex = 1;
        binddata();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        WebPPager1.PageIndex = 1;
        binddata();
    }
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        binddata();

    }
}
