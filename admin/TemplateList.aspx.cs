/*
 * Admin page that lists templates of the type chosen in DropDownList1 and lets the user add, edit
 * and delete them in GridView1. Page_Load checks the "template_mng" right on every request but
 * binds only on the first load. After that, each handler that changes the data or the edit state
 * rebinds through InitData. An update with the default box ticked goes through SetDefault instead
 * of UpdateEntity.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Minedor.UICode;
using Minedor.Common;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.ClassLibrary;

public partial class admin_templatelist : AdminPage
{
  
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("template_mng");
        if (!IsPostBack)
        {
            InitData();
        }

    }

    void InitData()
    {
        // The selected type value must parse as an integer, or int.Parse throws.
        GridView1.DataSource = TemplateFac.GetListbyType(int.Parse(DropDownList1.SelectedValue));
        GridView1.DataBind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        InitData();
    }
    protected void btnPost_Click(object sender, EventArgs e)
    {

        Minedor.Entity.Template en = new Minedor.Entity.Template();
        en.TepName = txt_tempname.Text;
        en.TepUrl = txt_url.Text;
        // The new template's type comes from drp_type, independent of the filter list, so it may
        // not appear in the current view.
        en.Type = short.Parse(drp_type.SelectedValue);
        if (new TemplateRul().InsertEntity(en))
        {
            lblMsg.Text = "添加成功";
            InitData();
        }
        else
        { lblMsg.Text = "添加失败"; }
    }

    /// <summary>
    /// Maps type 0 and 1 to their display labels; any other value shows an empty string.
    /// </summary>
    protected string GetTempType(object typeid)
    {
        if (typeid.ToString() == "0")
            return "风格目录";
        if (typeid.ToString() == "1")
            return "类别列表模板";

        return "";
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Rebinding after changing EditIndex makes the grid render the row in its new mode.
        GridView1.EditIndex = e.NewEditIndex;
        InitData();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        InitData();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // The template id is read from the text of the row's first cell and must parse as an
        // integer.
        if (new TemplateRul().DeleteEntity(int.Parse(GridView1.Rows[e.RowIndex].Cells[0].Text)))
        {
            lblMsg.Text = "删除成功";
            InitData();
        }
        else
        {
            lblMsg.Text = "删除失败";
        }
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // Loads the stored entity first, so fields not edited in the grid keep their saved values.
        Minedor.Entity.Template en = TemplateFac.GetEntity(int.Parse(GridView1.Rows[e.RowIndex].Cells[0].Text));

        // The name comes from the cell's first control, while url and default are looked up by
        // control ID.
        en.TepName = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text;
        en.TepUrl = ((TextBox)GridView1.Rows[e.RowIndex].Cells[2].FindControl("txtTepUrl")).Text;
        en.IsDefault = ((CheckBox)GridView1.Rows[e.RowIndex].Cells[4].FindControl("chkIsDefault")).Checked;
        if (en.IsDefault)
        {
            // Edit mode is cleared only on success, so a failed update leaves the row open for
            // correction.
            if (new TemplateRul().SetDefault(en))
            {
                lblMsg.Text = "更新成功";
                GridView1.EditIndex = -1;
                InitData();
            }
            else
            {
                lblMsg.Text = "更新失败";
            }
        }
        else
            if (new TemplateRul().UpdateEntity(en))
            {
                lblMsg.Text = "更新成功";
                GridView1.EditIndex = -1;
                InitData();
            }
            else
            {
                lblMsg.Text = "更新失败";
            }

    }
}
