/*
 * Lists user favourites whose IsDelete flag is 0, with an optional filter by ID and by username,
 * plus paging and bulk deletion. BindList builds a SQL WHERE fragment from the search boxes and
 * passes it, with the table name User_Fav and the column ID, to commFacade.GetRecordFromPage.
 * Search, paging and deletion all rebind through BindList. On the first load, a uid query-string
 * value is copied into the username box, so the list starts filtered to that name.
 */
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.WebCtrlLib;
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 用户收藏
/// </summary>
public class admin_userfavlist : AdminPage
{
    protected Label lblInfo;
    protected Label lblMsg;
    protected WebTextBox txtID;
    protected WebTextBox txtUsername;
    protected Button btnSearch;
    protected GridView GridView1;
    protected WebPPager WebPPager1;
    protected WebButton btnDelete;
    protected HtmlForm form1;

    /// <summary>
    /// Read from the query string on every request, but used only on the first load, where it seeds
    /// the username filter.
    /// </summary>
    string uid = "";

    void BindList()
    {
        int pageSize = this.WebPPager1.PageSize;
        int pageIndex = this.WebPPager1.PageIndex;
        int recordCount = 0;
        // Every query starts from rows with IsDelete equal to 0, and each further condition is
        // appended with And.
        string whe = " [IsDelete]=0 ";
        if (this.txtID.Text.Trim() != "")
        {
            int idValue;
            // The TryParse result is ignored, so non-numeric input becomes 0. For example, "12a"
            // produces [ID] = 0.
            int.TryParse(this.txtID.Text.Trim(), out idValue);
            whe += " And [ID] = " + idValue + "";
        }
        if (this.txtUsername.Text.Trim() != "")
            whe += " And [Username] Like '%" + this.txtUsername.Text.Trim().Replace("'", "''") + "%'";

        // recordCount returns the number of matching rows for the pager, and the table's default
        // view is bound.
        DataTable dt = commFacade.GetRecordFromPage("User_Fav", "ID", pageSize, pageIndex, true, whe, out recordCount);

        this.WebPPager1.RecordCount = recordCount;
        this.GridView1.DataSource = dt.DefaultView;
        this.GridView1.DataBind();
    }

    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        User_FavRul rul = new User_FavRul();
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow row = this.GridView1.Rows[i];
            CheckBox box = (CheckBox)row.FindControl("ChkSel");
            if (box.Checked)
            {
                string id = this.GridView1.DataKeys[i].Value.ToString();
                // The data key is parsed back to an int for User_FavRul. The first failed delete
                // ends the loop, and rows before it are already removed.
                if (!rul.DeleteEntity(int.Parse(id)))
                {
                    this.WebPPager1.PageIndex = 1;
                    this.lblMsg.Text = "删除" + id + "失败，操作终止";
                    this.BindList();
                    return;
                }
            }
        }
        this.WebPPager1.PageIndex = 1;
        this.BindList();
        this.lblMsg.Text = "删除成功";
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        // A new search starts from page 1, so the index cannot point past the end of the filtered
        // result.
        this.WebPPager1.PageIndex = 1;
        this.BindList();
    }

    private void BindOther()
    {

    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (this.GridView1.Rows.Count != 0)
        {
            // Controls[0] exposes the header row, which Rows excludes. The script built below
            // copies the header box's state to the chkSel box on each row of this page.
            foreach (GridViewRow row in this.GridView1.Controls[0].Controls)
            {
                if (row.RowType == DataControlRowType.Header)
                {
                    CheckBox box = (CheckBox)row.FindControl("chkAll");
                    StringBuilder builder = new StringBuilder("<script language='javascript'> \n");
                    builder.Append("    function checkStatus() { \n");
                    builder.Append("        var bAll = true; \n");
                    builder.Append("        bAll = document.all('" + box.ClientID + "').checked; \n");
                    for (int i = 0; i < this.GridView1.Rows.Count; i++)
                    {
                        builder.Append("        document.all('" + this.GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                    }
                    builder.Append("    } \n");
                    builder.Append("</script> \n");
                    base.RegClientScript("checkStatus", builder.ToString());
                    box.Attributes.Add("onclick", "checkStatus()");
                    break;
                }
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("fav_mng");
        if (this.Request.QueryString["uid"] != null)
            uid = this.Request.QueryString["uid"].ToString();
        if (!Page.IsPostBack)
            InitData();
    }

    void InitData()
    {
        this.lblInfo.Text = "用户收藏管理";
        // Seeding the filter before the first bind means the initial list already shows only
        // favourites matching uid.
        this.txtUsername.Text = uid;
        BindOther();
        BindList();
    }

    protected void WebPPager1_PageIndexChanged(object src, PageIndexChangedEventArgs e)
    {
        // BindList reads the index from the pager, so it is stored before rebinding.
        this.WebPPager1.PageIndex = e.NewPageIndex;
        this.BindList();
    }
}
