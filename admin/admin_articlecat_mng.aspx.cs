/*
 * Lets an administrator list, add, rename and delete article categories in GridView1 after an
 * "articlecat_mng" rights check. Each action calls Article_CatFac or Article_CatRul and then
 * rebinds the grid from Article_CatFac.GetList. Cell 0 of a row holds the text key used to fetch,
 * update and delete a category, and cell 1 holds the name. PreRender then disables cells 3 and 4
 * of any row whose cell 2 reads "是".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusRule;
using Minedor.Entity;
using Minedor.BusFacade;


public partial class admin_articlecat_mng : AdminPage {
    /// <summary>
    /// The rights check runs on every request. Binding happens only on the first load, so postbacks
    /// keep the grid's view state until a handler rebinds it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        checkadminRight("articlecat_mng");
        if (!IsPostBack) {
            binddata();
        }
    }

    private void binddata() {
        GridView1.DataSource = Minedor.BusFacade.Article_CatFac.GetList();
        GridView1.DataBind();
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e) {
        // The grid must be rebound after EditIndex changes before the row is rendered with its
        // edit controls.
        GridView1.EditIndex = e.NewEditIndex;
        binddata();
    }

    /// <summary>
    /// Runs after the event handlers have rebound the grid, so it sees the final text in each row.
    /// </summary>
    protected void GridView1_PreRender(object sender, EventArgs e) {
        foreach (GridViewRow r in GridView1.Rows) {
            Trace.Write(r.Cells[2].Text);
            if (r.Cells[2].Text == "是") {
                r.Cells[3].Enabled = false;
                r.Cells[4].Enabled = false;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e) {
        Article_Cat o = new Article_Cat();
        o.ArtCatName = txt_ArtCatName.Text;
        Article_CatRul u = new Article_CatRul();
        if (u.InsertEntity(o)) {
            label_msg.Text = "添加成功";
            binddata();
        }
        else {
            label_msg.Text = "添加失败";
        }
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e) {
        // An EditIndex of -1 means no row is in edit mode.
        GridView1.EditIndex = -1;
        binddata();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e) {
        // In edit mode, cell 1's first control is cast to TextBox. If the update fails, EditIndex
        // is left unchanged, so the row stays editable.
        Article_Cat o = Article_CatFac.GetEntity(GridView1.Rows[e.RowIndex].Cells[0].Text);
        o.ArtCatName = ((TextBox) GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text;
        Article_CatRul u = new Article_CatRul();
        if (u.UpdateEntity(o)) {
            label_msg.Text = "修改成功";
            GridView1.EditIndex = -1;
            binddata();
        }
        else {
            label_msg.Text = "修改失败";
        }
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e) {
        Article_CatRul u = new Article_CatRul();
        if (u.DeleteEntity(GridView1.Rows[e.RowIndex].Cells[0].Text)) {
            label_msg.Text = "删除成功";
            binddata();
        }
        else {
            // A failed delete is reported as the category still holding articles.
            label_msg.Text = "删除失败,请先删除该类下所有文章内容";
        }
    }
}
