/*
 * Copies site user accounts into the forum user store on an admin page that first checks the
 * "dvbbsmng" right and the OpenBBS setting. Admins can import checked rows from a paged,
 * filterable grid, or start a batch import of every user. The batch runs one grid page per
 * request. A client-side timer reloads the page with the next page index and the running count in
 * the query string, and finishes by redirecting to act=over, which shows the total. Checked rows
 * can also be deleted through User_MstRul.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Text;
using System.Data;
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.UICode;
using Minedor.WebCtrlLib;
using Minedor.Entity;
using Minedor.ClassLibrary;

public partial class admin_goaskusertrans : AdminPage, IRequiresSessionState
{
    protected void Page_Load(object sender, System.EventArgs e)
    {

        checkadminRight("dvbbsmng");
        if (!config.OpenBBS)
        {
            lblMsg.Text = "未开通论坛整合功能";
            return;
        }
        // The act query value is only read on the first GET, not on postbacks. The users value is
        // HTML-encoded because it comes straight from the query string.
        if (!IsPostBack)
        {
            if (Request["act"] == "pooluser")
            {
                polluser();
            }
            else if (Request["act"] == "over")
            {
                lblMsg.Text = "导入结束,已导入用户:" + HttpUtility.HtmlEncode(Request["users"]);
            }
            else
            {
                BindList();

            }

        }
    }

    /// <summary>
    /// BindList sets PageIndex again from the pageindex request value, so that value, or 1 when it
    /// is absent, decides the page that gets bound.
    /// </summary>
    protected void WebPPager1_PageIndexChanged(object src,
       Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {

        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();

    }

    protected void polluser()
    {

        // A first call without parameters starts at page 1 with a count of 0. int.Parse throws
        // when either value is not numeric.
        int pageindex = 1;
        int users = 0;
        if (Request["pageindex"] != null && Request["pageindex"] != "")
        {
            pageindex = int.Parse(Request["pageindex"]);
        }
        if (Request["users"] != null && Request["users"] != "")
        {
            users = int.Parse(Request["users"]);
        }
        WebPPager1.PageIndex = pageindex;

        int intTotalRecords = 0;
        // The empty filter lists every user, one PageSize page at a time. Setting RecordCount lets
        // the pager derive the PageCount used in the stop check below.
        DataTable list = User_MstFac.GetListByUserName("", WebPPager1.PageSize, pageindex, out intTotalRecords);
        GridView1.DataSource = list;
        GridView1.DataBind();
        WebPPager1.RecordCount = intTotalRecords;

        BBsRul bll = new BBsRul();

        foreach (DataRow row in list.Rows)
        {


            // Usernames already known to the forum are skipped. users counts each row passed to
            // InsertUser, whatever InsertUser returns.
            DataTable dt = BBSFac.GetDvUser(row["username"].ToString());
            if (dt.Rows.Count > 0)
            {
                continue;
            }


            BBsRul.InsertUser(
                row["username"].ToString(),
                row["LoginPwd"].ToString(),
                row["mail"].ToString(),
                row["Question"].ToString(),
                row["Answer"].ToString());



            users++;
        }

        // The batch stops only once pageindex exceeds PageCount + 1. Until then, each request
        // schedules the next page.
        if (pageindex > WebPPager1.PageCount + 1)
        {
            Response.Redirect("goaskusertrans.aspx?act=over&users=" + users.ToString());
        }
        else
        {
            lblMsg.Text = "正在导入中...";
            // The script reloads this page after 1000 ms with pageindex + 1 and the running total.
            // The query string is the only state carried between batch steps.
            RegClientScript("<script>setTimeout('goTotopFrame();',1000);function goTotopFrame (){window.location='goaskusertrans.aspx?act=pooluser&pageindex=" + (pageindex + 1).ToString() + "&users=" + users + "';}</script>");
        }

    }
    protected void btnSel_Click(object sender, System.EventArgs e)
    {
        WebPPager1.PageIndex = 1;
        BindList();
    }
    /// <summary>
    /// Rows are deleted by the username in DataKeys. Processing stops at the first failure, and
    /// deletions made before it remain.
    /// </summary>
    protected void btnDelete_Click1(object sender, System.EventArgs e)
    {
        User_MstRul bll = new User_MstRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox ck = (CheckBox)row.FindControl("ChkSel");
            if (ck.Checked == true)
            {
                string strUsername = GridView1.DataKeys[i].Value.ToString();
                if (!bll.DeleteEntity(strUsername))
                {
                    lblMsg.Text = "删除用户" + strUsername + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除选中用户成功";
    }

    /// <summary>
    /// The page comes from the pageindex request value, not from the pager, and the name filter
    /// comes from txtUsername.
    /// </summary>
    private void BindList()
    {
        int intTotalRecords = 0;
        int currentPageIndex = 1;
        if (Request["pageindex"] != null && Request["pageindex"] != "")
        {
            currentPageIndex = int.Parse(Request["pageindex"]);
        }
        WebPPager1.PageIndex = currentPageIndex;
        GridView1.DataSource = User_MstFac.GetListByUserName(txtUsername.Text, WebPPager1.PageSize, WebPPager1.PageIndex, out intTotalRecords);
        GridView1.DataBind();
        WebPPager1.RecordCount = intTotalRecords;
    }

    /// <summary>
    /// The header checkbox gets a checkStatus script that copies its checked state to every row's
    /// chkSel box. The method returns early when the grid has no rows, and the loop breaks after
    /// the header row.
    /// </summary>
    protected void GridView1_PreRender(object sender, System.EventArgs e)
    {
        if (GridView1.Rows.Count == 0)
            return;
        foreach (GridViewRow row in GridView1.Controls[0].Controls)
        {
            if (row.RowType == DataControlRowType.Header)
            {
                CheckBox chkAll = (CheckBox)row.FindControl("chkAll");
                StringBuilder str = new StringBuilder("<script language='javascript'> \n");
                str.Append("    function checkStatus() { \n");
                str.Append("        var bAll = true; \n");


                str.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");

                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    str.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                str.Append("    } \n");
                str.Append("</script> \n");

                RegClientScript("checkStatus", str.ToString());
                chkAll.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }

    /// <summary>
    /// For each checked row, a user missing from the site goes to strnot and a user already in the
    /// forum goes to strUserExists. Otherwise the user is inserted, and count rises only when
    /// InsertUser returns true.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strUserExists = "";
        string strnot = "";
        int count = 0;
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox ck = (CheckBox)row.FindControl("ChkSel");
            if (ck.Checked == true)
            {

                string strUsername = GridView1.DataKeys[i].Value.ToString();
                User_Mst user = User_MstFac.GetEntity(strUsername);
                if (user.IsEmpty)
                {
                    strnot += "," + strUsername;
                    continue;
                }

                if (BBSFac.GetDvUser(strUsername).Rows.Count > 0)
                {
                    strUserExists += "," + strUsername;
                    continue;
                }



                if (BBsRul.InsertUser(user.Username, user.LoginPwd, user.Mail, user.Question, user.Answer))
                {
                    count++;
                }

                if (strUserExists != "")
                    lblMsg.Text += " 已存在的用户:" + strUserExists;
                if (strnot != "")
                    lblMsg.Text += "爱问中没有以下用户数据:" + strnot;
            }
        }
        BindList();
        // This assignment replaces any earlier text, then the comma-prefixed lists are appended.
        // For example, if selected user a already exists in the forum, the list reads ",a".
        lblMsg.Text = "数据导入完成,导入用户" + count.ToString();
        if (strUserExists != "")
            lblMsg.Text += " 已存在的用户:" + strUserExists;
        if (strnot != "")
            lblMsg.Text += "爱问中没有以下用户数据:" + strnot;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Starts the batch at page 1. users is omitted, so the count begins at 0.
        Response.Redirect("goaskusertrans.aspx?act=pooluser&pageindex=1");
    }
}
