/*
 * Lists user messages in DataList1 filtered by sender, title and a deletion-state dropdown, after
 * checking the "msg_mng" right. binddata is the single load path; search and delete reset
 * WebPPager1 to page 1 before calling it, and paging sets the new index first. Delete reads each
 * checked item's id from its Label1 text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using System.Data.SqlClient;
using Minedor.BusRule;

public partial class admin_msg_mng : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //------------------基本判断--------------------------
        this.checkadminRight("msg_mng");
        if (!this.IsPostBack)
        {
            binddata();
        }
    }

    #region 绑定数据
    /// <summary>
    /// 绑定数据
    /// </summary>
    private void binddata()
    {
        int rowscount = 0;
        // The dropdown value goes through int.Parse, so it must be an integer; the filter boxes
        // are passed as typed, and the total count returns through rowscount for the pager.
        DataList1.DataSource = User_MsgFac.GetList(txt_from.Text, txt_title.Text, int.Parse(drp_isdelete.SelectedValue), this.WebPPager1.PageSize, this.WebPPager1.PageIndex, out rowscount);
        DataList1.DataBind();
        WebPPager1.RecordCount = rowscount;
    }
    #endregion

    #region 翻页
    /// <summary>
    /// 翻页
    /// </summary>
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        this.WebPPager1.PageIndex = e.NewPageIndex;
        this.binddata();
    }
    #endregion

    #region 按条件查询
    /// <summary>
    /// 按条件查询
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        WebPPager1.PageIndex = 1;
        this.binddata();
    }

    #endregion

    #region 管理员删除
    /// <summary>
    /// 管理员删除
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        foreach (DataListItem rows in DataList1.Items)
        {
            if (((CheckBox)rows.FindControl("chksell")).Checked == true)
            {

                // The loop goes on through every checked item; the message below is set once after
                // it.
                User_MsgRul rul = new User_MsgRul();
                rul.DeleteEntity(int.Parse(((Label)rows.FindControl("Label1")).Text));
            }

        }
        label_msg.Text = "删除成功";
        WebPPager1.PageIndex = 1;
        this.binddata();
    }
    #endregion
}
