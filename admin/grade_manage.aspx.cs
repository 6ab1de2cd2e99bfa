/*
 * Lists member grades from the User_grade table one page at a time, after checking the
 * usergradelist admin right. BindList fetches the page WebPPager1 points at, keyed on gradeID, and
 * gives the total back to the pager so its links match. Add goes to add_grade.aspx, and delete
 * removes each checked row by the ID in its second cell. At pre-render a script is registered that
 * ties the header check-all box to the row boxes.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.ClassLibrary;
using Minedor.WebCtrlLib;
using Minedor.Common;

public partial class admin_grade_manage : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("usergradelist");
        if (!IsPostBack) { InitData(); 
        }

    }
    void InitData() { 
         lblInfo.Text ="会员等级列表";
        BindList(); 
    }

    private void BindList()
    {
        int pageSize = WebPPager1.PageSize;
        int pageIndex = WebPPager1.PageIndex;
        int rowCount = 0;
        DataTable dtb = commFacade.GetRecordFromPage("User_grade", "gradeID", pageSize, pageIndex, true, "", out rowCount);
        WebPPager1.RecordCount = rowCount;
        GridView1.DataSource = dtb.DefaultView;
        GridView1.DataBind();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("add_grade.aspx", true);
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        User_RightRul rightRul = new User_RightRul();
        foreach (GridViewRow gvr in GridView1.Rows)
        {
            CheckBox chk = (CheckBox)gvr.FindControl("ChkSel");
            if (chk.Checked)
            {
                // Cells[1] is read as the grade ID, so the grid's second column must hold that ID
                // as plain bound text.
                string id = gvr.Cells[1].Text;
                // The loop stops at the first failed delete, so rows deleted before it stay
                // deleted; the list is then rebound from page 1 and the failing ID is shown.
                if (!rightRul.DeleteEntity(id))
                {
                    lblMsg.Text = "删除" + id + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";

    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0) return;
        // Controls[0] is the grid's inner table, whose rows include the header row that Rows
        // leaves out, so this is how the chkAll box is reached.
        foreach (GridViewRow gvr in GridView1.Controls[0].Controls)
        {
            if (gvr.RowType == DataControlRowType.Header)
            {
                CheckBox chkall = (CheckBox)gvr.FindControl("chkAll");
                StringBuilder strB = new StringBuilder("<script language='javascript'> \n");
                strB.Append("    function checkStatus() { \n");
                strB.Append("        var bAll = true; \n");
                strB.Append("        bAll = document.all('" + chkall.ClientID + "').checked; \n");
                // One line is written per data row on the current page, so check-all only sets the
                // boxes that are shown.
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    strB.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");

                }
                strB.Append("    } \n");
                strB.Append("</script> \n");
                RegClientScript("checkStatus", strB.ToString());
                chkall.Attributes.Add("onclick", "checkStatus()");
                break;

            }
        }
    }
}
