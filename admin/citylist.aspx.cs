/*
 * Admin page for listing, adding, editing and deleting cities, each tied to a province. Page_Load
 * reads an optional pid from the query string and, on first load, fills both province drop-downs
 * and binds the paged grid. Later events rebuild the grid through BindList, which always reads the
 * drpProvinceList filter and the pager's current page. Inline row editing, the add form and batch
 * delete each call Area_CityRul and then rebind, and PreRender adds a select-all script to the
 * header checkbox.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Websharp.Data;
using Minedor.BusFacade;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;

public partial class admin_citylist : AdminPage
{
    /// <summary>
    /// Province ID from the query string, used only to preselect both drop-downs on first load; it
    /// stays empty when pid is absent.
    /// </summary>
    private string pid = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The query string is read on every request, but pid only matters inside IntiData, which
        // runs only when the page is not posted back.
        if (Request.QueryString["pid"] != null)
            pid = Request.QueryString["pid"].ToString();
        if (!IsPostBack)
        {
            IntiData();
        }
    }

    private void IntiData()
    {
        // BindOther must run before BindList because BindList reads drpProvinceList.SelectedValue
        // as its filter.
        BindOther();
        BindList();
    }

    private void BindOther()
    {
        //显示省份
        DataTable dt = Area_ProvinceFac.GetList();
        RBind.BindDropDownList(this.drpProvince, dt, "ProvinceChineseName", "Province_ID");
        this.drpProvince.Items.Insert(0, new ListItem("选择省份", ""));
        // An empty pid matches the inserted placeholder item, whose value is also empty, so the
        // form starts with no province chosen.
        this.drpProvince.SelectedValue = pid;

        // The same province table fills the list filter, so the add form and the grid filter start
        // on the same province.
        RBind.BindDropDownList(this.drpProvinceList, dt, "ProvinceChineseName", "Province_ID");
        this.drpProvinceList.Items.Insert(0, new ListItem("选择省份", ""));
        this.drpProvinceList.SelectedValue = pid;
    }


    private void BindList()
    {
        int pageSize = this.WebPPager1.PageSize;   //获取pagesize
        int pageIndex = this.WebPPager1.PageIndex;  //获取pageindex
        int rowCount = 0; //记录总数
        // The constant true condition lets every later filter be appended with a leading And; for
        // province 5 the string becomes " 0=0 And [Province_ID]='5'".
        string where = " 0=0";

        // Single quotes are doubled so the value stays inside the quoted literal, e.g. a'b becomes
        // a''b.
        if (this.drpProvinceList.SelectedValue != "")
            where += " And [Province_ID]='" + this.drpProvinceList.SelectedValue.Replace("'", "''") + "'";
        DataTable dt = commFacade.GetRecordFromPage("Area_City", "City_ID", pageSize, pageIndex, false, where, out rowCount);  //分页获取数据
        //设置控件数据源，刷新数据
        this.GridView1.DataSource = dt.DefaultView;
        // The pager receives the total row count from the paged query so it can work out how many
        // pages to offer.
        this.WebPPager1.RecordCount = rowCount;
        //绑定数据
        this.GridView1.DataBind();
    }


    protected string ReturnProvince(object provinceID)
    {
        // Runs once per bound row, so each row costs one province lookup.
        return Area_ProvinceFac.GetEntity(provinceID.ToString()).ProvinceChineseName;
    }


    protected void WebPPager1_PageIndexChanged(object src, Minedor.WebCtrlLib.PageIndexChangedEventArgs e)
    {
        // Leaving edit mode before paging keeps a row index from the old page from opening a
        // different row on the new page.
        GridView1.EditIndex = -1;
        this.WebPPager1.PageIndex = e.NewPageIndex;
        BindList();
    }

    protected void drpProvinceList_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridView1.EditIndex = -1;
        // A new filter can produce fewer pages, so paging restarts at the first page.
        this.WebPPager1.PageIndex = 1;
        BindList();
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.GridView1.EditIndex = e.NewEditIndex;
        // The row must be rebound in edit mode first; drpProvince1 only exists in the edit
        // template.
        BindList();
        DataTable dt = Area_ProvinceFac.GetList();
        DropDownList provinceSelect = (DropDownList)GridView1.Rows[e.NewEditIndex].FindControl("drpProvince1");
        RBind.BindDropDownList(provinceSelect, dt, "ProvinceChineseName", "Province_ID");
        // The second data key is matched against Province_ID values, so the row's current province
        // is preselected.
        provinceSelect.SelectedValue = GridView1.DataKeys[e.NewEditIndex].Values[1].ToString();
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The first data key is the city ID; the stored entity is loaded so that only province and
        // name are overwritten.
        Area_City ac = Area_CityFac.GetEntity(GridView1.DataKeys[e.RowIndex].Values[0].ToString());
        DropDownList provinceSelect = (DropDownList)GridView1.Rows[e.RowIndex].FindControl("drpProvince1");
        ac.Province_ID = provinceSelect.SelectedValue;
        ac.CityChineseName = ((TextBox)GridView1.Rows[e.RowIndex].FindControl("txtCity1")).Text.Trim();
        Area_CityRul ar = new Area_CityRul();
        //更新
        if (ar.UpdateEntity(ac))
        {
            this.lblMsg.Text = "修改成功";
            GridView1.EditIndex = -1;
            BindList();
        }
        else
        {
            // On failure EditIndex is left as it is, so the row stays in edit mode with the user's
            // input.
            this.lblMsg.Text = "修改失败";
        }
    }

    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        BindList();
    }



    protected void btnPost_Click(object sender, EventArgs e)
    {
        Post();
    }

    private void Post()
    {
        // Province is checked before the name, so only the first missing field is reported.
        if (drpProvince.SelectedValue == "")
        {
            RegClientAlert("未选择省份");
        }
        else if (txtCity.Text == "")
        {
            RegClientAlert("城市名称名称不能为空");
        }
        else
        {
            Area_City ac = new Area_City();
            ac.CityChineseName = this.txtCity.Text.Trim();
            ac.Province_ID = drpProvince.SelectedValue;
            Area_CityRul ar = new Area_CityRul();
            string msg = "";
            if (ar.InsertEntity(ac))
            {
                msg = "添加成功";
                // Switching the list filter to the new city's province before rebinding makes the
                // grid show that province.
                this.drpProvinceList.SelectedValue = this.drpProvince.SelectedValue;
                this.txtCity.Text = "";
                BindList();
            }
            else
                msg = "添加失败";
            this.lblMsg.Text = msg;
        }
    }

    //删除一组城市
    protected void btnDelete_Click(object sender, EventArgs e)
    {

        Area_CityRul ar = new Area_CityRul();
        // Only rows on the current page are visited; checked rows on other pages are not seen.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)//遍历当前页所有记录
        {
            GridViewRow gvr = GridView1.Rows[i];   //当前记录
            CheckBox cb = (CheckBox)gvr.FindControl("ChkSel");
            if (cb.Checked == true)//当前记录被选中
            {
                string id = this.GridView1.DataKeys[i].Values[0].ToString();
                // Deletion stops at the first failure; rows already deleted earlier in the loop
                // stay deleted.
                if (!ar.DeleteEntity(id))
                {
                    this.lblMsg.Text = "删除" + id + "失败，操作终止";
                    this.GridView1.EditIndex = -1;
                    this.WebPPager1.PageIndex = 1;
                    BindList();
                    return;
                }
            }
        }
        // After deleting, the page count may shrink, so the grid returns to page 1.
        this.WebPPager1.PageIndex = 1;
        BindList();
        this.lblMsg.Text = "删除成功";
    }

    //全选列
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        // With no data rows there is nothing to toggle, so no script is emitted.
        if (GridView1.Rows.Count == 0)
            return;
        // Controls[0] is the grid's inner table, whose children are all rows including the header,
        // which GridView1.Rows leaves out.
        foreach (GridViewRow gr in this.GridView1.Controls[0].Controls)
        {
            if (gr.RowType == DataControlRowType.Header)//绑定表头
            {
                CheckBox allchk = (CheckBox)gr.FindControl("chkAll");
                System.Text.StringBuilder js = new System.Text.StringBuilder("<script language='javascript'> \n");
                js.Append("    function checkStatus() { \n");
                js.Append("        var bAll = true; \n");
                js.Append("        bAll = document.all('" + allchk.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // One line per data row, using each checkbox's rendered ClientID so the script
                    // reaches the right element.
                    js.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                js.Append("    } \n");
                js.Append("</script> \n");
                // Registered under the key checkStatus through the page base; the header
                // checkbox's onclick then calls that function.
                RegClientScript("checkStatus", js.ToString());
                allchk.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }
}
