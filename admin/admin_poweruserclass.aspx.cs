/*
 * Admin list of power user classes, with checked-row deletion and a button that opens the detail
 * page. The grid is bound on first load and again after a delete. A delete stops at the first
 * failure. PreRender adds the same header select-all script that the order list uses.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Text;

public partial class admin_poweruserclass : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right named "powerusermng" is checked on every request.
        checkadminRight("powerusermng");
        if (!IsPostBack)
            BindList();
    }
    private void BindList()
    {

        // GetList takes no arguments, so the list is neither paged nor filtered.
        GridView1.DataSource = IAskPowerUserClassFac.GetList();
        GridView1.DataBind();
    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0)
            return;
        //找到控件，这个方法很好-
        foreach (GridViewRow r in GridView1.Controls[0].Controls)
        //获得一个标头的wsgridrow(http://msdn2.microsoft.com/en-us/library/system.web.ui.webcontrols.datacontrolrowtype.aspx)
        {
            if (r.RowType == DataControlRowType.Header)
            {

                CheckBox headerchkbox = (CheckBox)r.FindControl("chkAll");
                StringBuilder chkall = new StringBuilder("<script language='javascript'> \n");
                chkall.Append("    function checkStatus() { \n");
                chkall.Append("        var bAll = true; \n");
                chkall.Append("        bAll = document.all('" + headerchkbox.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {

                    chkall.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                chkall.Append("    } \n");

                chkall.Append("</script> \n");
                base.RegClientScript("checkStatus", chkall.ToString());

                headerchkbox.Attributes.Add("onclick", "checkStatus()");
                return;

            }  //record if start with header
        }

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        IAskPowerUserClassRul r = new IAskPowerUserClassRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox chk = (CheckBox)row.FindControl("ChkSel");
            if (chk.Checked)
            {
                // The data key is parsed as an int, so a key that is not numeric throws a
                // FormatException here.
                int id = int.Parse(GridView1.DataKeys[i].Value.ToString());
                if (!r.DeleteEntity(id))
                {
                    // On failure, rows already deleted stay deleted and the rest are skipped.
                    lblMsg.Text = "删除" + id + "失败，操作终止";
                    BindList();
                    return;
                }
            }
        }
        // On success the grid is rebound without a message.
        BindList();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The detail page is opened with no id, so the list itself passes no record to it.
        Response.Redirect("poweruserclass_detail.aspx");
    }
}
