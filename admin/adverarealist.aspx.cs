/*
 * Lists ad positions from the AdverArea table a page at a time, filtered by a title substring,
 * after checking the "advmng" right on each request. BindList is the one path that queries and
 * fills GridView1 and the pager. Search, paging and delete all set WebPPager1.PageIndex first and
 * then call it, so the pager's index is the state they share. Delete walks the checked rows and
 * stops at the first failure. PreRender emits a script that lets the header checkbox tick or clear
 * every row checkbox.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using Minedor.BusFacade;
using Minedor.Entity;
using System.Text;
using Minedor.WebCtrlLib;
using Minedor.BusRule;

public partial class admin_adverarealist : AdminPage
{
    #region  页面载入
    protected void Page_Load(object sender, EventArgs e)
    {

        //------------------基本判断--------------------------
        this.checkadminRight("advmng");

        // Binding only on the first request keeps a postback from rebinding the grid before the
        // click handlers read its checkboxes.
        if (!IsPostBack)   //在非回发情况下执行初始化
            this.InitData();
    }


    private void InitData()
    {
        lblInfo.Text = "广告位管理";

        this.BindList();
    }
    #endregion



    private void BindList()
    {
        int intPageSize;
        int intPageIndex;
        int intRecordCount;

        intPageSize = WebPPager1.PageSize;
        intPageIndex = WebPPager1.PageIndex;

        // An always-true start lets every filter be appended as " And ..." without tracking which
        // comes first; with an empty title box all rows match.
        string strWhere = " 1=1 ";
        //--------------增加查询条件--------------------------
        //[AdverAreaTitle] 广告位名称

        if (txtAdverText.Text.Trim() != "")
        {
            strWhere = strWhere + " And [AdverAreaTitle] Like '%" + commFacade.CheckSqlStr(txtAdverText.Text.Trim()) + "%'";
        }

        // The total count of matching rows comes back through intRecordCount and is handed to the
        // pager.
        DataTable dtTemp = commFacade.GetRecordFromPage("AdverArea", "AdverAreaID", intPageSize, intPageIndex, true, strWhere, //使用的表名，关键字段，页面尺寸，当前页数，升序
       out intRecordCount);
        this.WebPPager1.RecordCount = intRecordCount;
        this.GridView1.DataSource = dtTemp.DefaultView;
        this.GridView1.DataBind();

    }




    #region WebPPager1_PageIndexChanged 翻页事件
    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        WebPPager1.PageIndex = e.NewPageIndex;
        this.BindList();
    }
    #endregion



    protected void btnSearch_Click(object sender, EventArgs e)
    {
        this.WebPPager1.PageIndex = 1;
        this.BindList();
    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        //新建

        Response.Redirect("AdverAreaDetail.aspx", true);
    }

    protected void btnDelete_Click1(object sender, EventArgs e)
    {
        AdverAreaRul objRul = new AdverAreaRul();


        // Rows[i] and DataKeys[i] share an index, so the key read below belongs to the same
        // visible row.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)
        {
            GridViewRow gr = this.GridView1.Rows[i];
            CheckBox ck = (CheckBox)gr.FindControl("ChkSel");
            if (ck.Checked)
            {
                //删除该条记录
                string strId = this.GridView1.DataKeys[i].Value.ToString();


                // On the first failed delete the loop stops: rows deleted before it stay deleted,
                // later checked rows are not tried, and the list reloads from page 1 with the
                // failing id in the message.
                if (!objRul.DeleteEntity(strId))
                {
                    this.WebPPager1.PageIndex = 1;
                    lblMsg.Text = "删除" + strId + "失败，操作终止";
                    this.BindList();
                    return;
                }

            }

        }
        this.WebPPager1.PageIndex = 1;
        BindList();
        lblMsg.Text = "删除成功";

    }
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // With no data rows there are no row checkboxes to drive, so no script is registered and
        // the header box gets no handler.
        if (this.GridView1.Rows.Count == 0)
        { return; }

        // Iterate through the GridViewRow objects in the Rows collection.
        foreach (System.Web.UI.WebControls.GridViewRow gr in this.GridView1.Controls[0].Controls)
        {
            // Check the RowType property to determine if the row is the header row.
            if (gr.RowType == DataControlRowType.Header)
            {
                // Find the desired check box control in the header cell.
                CheckBox cbAll = (CheckBox)gr.FindControl("chkAll");
                // The script names each checkbox by its ClientID, so it is built after the rows
                // exist; with three rows it holds the header lookup and three assignments copying
                // its checked state to each row's chkSel.
                StringBuilder sb = new StringBuilder("<script language='javascript'> \n");
                sb.Append("    function checkStatus() { \n");
                sb.Append("        var bAll = true; \n");
                sb.Append("        bAll = document.all('" + cbAll.ClientID + "').checked; \n");
                //遍历gridview中的checkbox选择框，checked，从而实现批量处理
                for (int i = 0; i < this.GridView1.Rows.Count; i++)
                {
                    sb.Append("        document.all('" + this.GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                sb.Append("    } \n");
                sb.Append("</script> \n");
                //将sb中的function checkStatus()放到页面的最后加载
                RegClientScript("checkStatus", sb.ToString());
                //执行js function checkStatus()
                cbAll.Attributes.Add("onclick", "checkStatus()");
                return;
            }
        }
    }


}
