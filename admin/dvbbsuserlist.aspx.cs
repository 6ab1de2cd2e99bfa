/*
 * Lists forum users in a paged grid and lets an admin delete them or copy them into site user
 * accounts. Page_Load runs a rights check and the integration flag, then on a first load
 * dispatches on the "act" query value. Bulk import runs as a chain of GET requests. Each request
 * imports one forum page, then a client script loads the next page, carrying the running import
 * count in the query string. Selected import and delete read the checked grid rows and take each
 * username from DataKeys. PreRender emits a script so the header checkbox toggles every row
 * checkbox.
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

public partial class admin_dvbbsuserlist : AdminPage, IRequiresSessionState
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The rights check with key "dvbbsmng" runs before anything else, including the
        // disabled-integration message.
        checkadminRight("dvbbsmng");
        // When forum integration is off, nothing is bound and only the message shows.
        if (!config.OpenBBS)
        {
            lblMsg.Text = "未开通论坛整合功能";
            return;
        }
        // Postbacks skip this dispatch, because the button and pager handlers bind the grid
        // themselves.
        if (!IsPostBack)
        {
            // "pooluser" imports one page, "over" shows the final count carried in "users", and
            // any other value just lists users.
            if (Request["act"] == "pooluser")
            {
                polluser();
            }
            else if (Request["act"] == "over")
            {
                // The count comes from the query string, so it is HTML-encoded before display.
                lblMsg.Text = "导入结束,已导入用户:" + HttpUtility.HtmlEncode(Request["users"]);
            }
            else
            {
                BindList();

            }

        }
    }

    protected void WebPPager1_PageIndexChanged(object src,
       Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {

        // The new index is stored first because BindList reads it back on postback, unless
        // pageindex is in the query string.
        WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }

    /// <summary>
    /// One step of the paged bulk import. pageindex and users default to 1 and 0, and a non-numeric
    /// query value makes int.Parse throw.
    /// </summary>
    protected void polluser()
    {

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
        // The empty filter selects all forum users, whatever is typed in the search box.
        DataTable list = BBSFac.GetList(pageindex, WebPPager1.PageSize, "", out intTotalRecords);
        
        GridView1.DataSource = list;
        GridView1.DataBind();
        // RecordCount is set here so that PageCount, tested below, reflects the total.
        WebPPager1.RecordCount = intTotalRecords;

        User_MstRul rul = new User_MstRul();
        User_Point upoint = new User_Point();
        foreach (DataRow row in list.Rows)
        {
            // Usernames that already exist as site users are skipped and not counted.
            if (User_MstFac.GetEntity(row["username"].ToString()).IsEmpty == false)
            {
                continue;
            }
            User_Mst user = new User_Mst();
            user.Username = row["username"].ToString();
            user.LoginPwd = row["UserPassword"].ToString();
            user.Mail = row["UserEmail"].ToString();
            user.Question = row["UserQuesion"].ToString();
            user.Answer = row["UserAnswer"].ToString();
            // New accounts get the registration points, wait for audit, are neither deleted nor
            // forbidden, and take the default role.
            user.EPoint = config.PointReg;
            user.IsDelete = 0;
            user.AuditState = (short)UserStatus.WaitAudit;
            user.IsForbidden = false;
            user.RoleID = config.DefaultUserRole.RoleID;
            // A failed insert writes a message and the loop goes on, so a later failure overwrites
            // it.
            if (!Convert.ToBoolean(rul.InsertEntity(user)))
            {
                lblMsg.Text = "导入用户" + user.Username + "失败";
                continue;
            }
            upoint.CreateTime = System.DateTime.Now;
            upoint.Point = config.PointReg;
            upoint.Remark = "注册送分";
            (new User_PointRul()).InsertEntity(upoint);
            // users counts only successful inserts and builds up across requests through the query
            // string.
            users++;

        }

        // Finishing takes one extra request. With PageCount 3, requests 1, 2 and 3 each schedule
        // the next page, and request 4 redirects to act=over with the total.
        if (pageindex > WebPPager1.PageCount)
        {
            Response.Redirect("dvbbsuserlist.aspx?act=over&users=" + users.ToString());
        }
        else
        {
            lblMsg.Text = "正在导入中...";
            // After one second the browser loads pageindex+1 with the running count, so each page
            // imports in its own request.
            RegClientScript("<script>setTimeout('goTotopFrame();',1000);function goTotopFrame (){window.location='dvbbsuserlist.aspx?act=pooluser&pageindex=" + (pageindex + 1).ToString() + "&users=" + users + "';}</script>");
        }

    }
    protected void btnSel_Click(object sender, System.EventArgs e)
    {
        // A new search starts from the first page.
        WebPPager1.PageIndex = 1;
        BindList();
    }
    /// <summary>
    /// Deletes checked forum users through BBsRul. It stops at the first failure, and users deleted
    /// before that stay deleted.
    /// </summary>
    protected void btnDelete_Click1(object sender, System.EventArgs e)
    {
        Minedor.BusRule.BBsRul bll = new Minedor.BusRule.BBsRul();
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox ck = (CheckBox)row.FindControl("ChkSel");
            if (ck.Checked == true)
            {
                // DataKeys index i lines up with Rows index i, and the key holds the username.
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
        // Rebinds from page 1 so the grid shows the remaining rows.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除选中用户成功";
    }

    private void BindList()
    {
        int intTotalRecords = 0;
        // The index is page 1 on a first load and the pager's current index on postback, and a
        // pageindex query value overrides both.
        int currentPageIndex = IsPostBack ? WebPPager1.PageIndex : 1;
        if (Request["pageindex"] != null && Request["pageindex"] != "")
        {
            currentPageIndex = int.Parse(Request["pageindex"]);
        }
        WebPPager1.PageIndex = currentPageIndex;
        // Text in the search box filters the list.
        GridView1.DataSource = BBSFac.GetList(WebPPager1.PageIndex, WebPPager1.PageSize, txtUsername.Text, out intTotalRecords);
        GridView1.DataBind();
        WebPPager1.RecordCount = intTotalRecords;

    }

    protected void GridView1_PreRender(object sender, System.EventArgs e)
    {
        // With no rows there is no header checkbox to wire.
        if (GridView1.Rows.Count == 0)
            return;
        // Controls[0] is the grid's inner table, and its rows are walked to find the header row.
        foreach (GridViewRow row in GridView1.Controls[0].Controls)
        {
            if (row.RowType == DataControlRowType.Header)
            {
                CheckBox chkAll = (CheckBox)row.FindControl("chkAll");

                StringBuilder str = new StringBuilder("<script language='javascript'> \n");
                str.Append("    function checkStatus() { \n");
                str.Append("        var bAll = true; \n");


                // The generated function copies the header checkbox state to each row checkbox,
                // looked up by its ClientID as rendered on this request.
                str.Append("        bAll = document.all('" + chkAll.ClientID + "').checked; \n");

                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    str.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                str.Append("    } \n");
                str.Append("</script> \n");

                RegClientScript("checkStatus", str.ToString());
                // Clicking the header checkbox runs the generated function.
                chkAll.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }

    /// <summary>
    /// Imports checked forum users one at a time, loading each full record with GetDvUser. Names
    /// missing from the forum or already present as site users are gathered as comma-prefixed
    /// lists, such as ",a,b".
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        string strUserExists = "";
        string strnot = "";
        for (int i = 0; i < GridView1.Rows.Count; i++)
        {
            GridViewRow row = GridView1.Rows[i];
            CheckBox ck = (CheckBox)row.FindControl("ChkSel");
            if (ck.Checked == true)
            {

                string strUsername = GridView1.DataKeys[i].Value.ToString();
                DataTable dt = BBSFac.GetDvUser(strUsername);
                if (dt.Rows.Count == 0)
                {
                    
                    strnot += "," + strUsername;
                    continue;
                }
                if (User_MstFac.GetEntity(strUsername).IsEmpty == false)
                {
                    strUserExists += "," + strUsername;
                    continue;
                }

                User_MstRul rul = new User_MstRul();
                User_Mst user = new User_Mst();
                user.Username = dt.Rows[0]["username"].ToString();
                user.LoginPwd = dt.Rows[0]["UserPassword"].ToString();
                user.Mail = dt.Rows[0]["UserEmail"].ToString();
                user.Question = dt.Rows[0]["UserQuesion"].ToString();
                user.Answer = dt.Rows[0]["UserAnswer"].ToString();
                user.EPoint = config.PointReg;
                user.IsDelete = 0;
                user.AuditState = (short)UserStatus.WaitAudit;
                user.IsForbidden = false;
                user.RoleID = config.DefaultUserRole.RoleID;
                // The first failed insert rebinds page 1 and returns, and users imported before it
                // stay imported.
                if (!Convert.ToBoolean(rul.InsertEntity(user)))
                {
                    lblMsg.Text = "导入用户" + strUsername + "失败";
                    WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
                User_Point upoint = new User_Point();
                upoint.CreateTime = System.DateTime.Now;
                upoint.Point = config.PointReg;
                upoint.Remark = "注册送分";
                (new User_PointRul()).InsertEntity(upoint);
                if (strUserExists != "")
                    lblMsg.Text += " 已存在的用户:" + strUserExists;
                if (strnot != "")
                    lblMsg.Text += "论坛中没有以下用户数据:" + strnot;
            }
        }
        // The final message replaces any text written inside the loop.
        WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "数据导入完成";
        if (strUserExists != "")
            lblMsg.Text += " 已存在的用户:" + strUserExists;
        if (strnot != "")
            lblMsg.Text += "论坛中没有以下用户数据:" + strnot;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Starts bulk import at page 1 as a GET, which Page_Load's first-load branch hands to
        // polluser.
        Response.Redirect("dvbbsuserlist.aspx?act=pooluser&pageindex=1");
    }
}
