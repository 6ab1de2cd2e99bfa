/*
 * Lists article categories in a GridView and lets an admin add, rename and delete them in place.
 * Each change goes through Article_CatRul and, on success, rebinds the grid from
 * Article_CatFac.GetList, which also applies any edit mode set through EditIndex. The handlers
 * read the category key from the text of cell 0 and the new name from the TextBox in cell 1, so
 * they depend on the grid's column order.
 */
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.Entity;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_articlecatlist : AdminPage
{
    protected Label lblMsg;
    protected GridView GridView1;
    protected TextBox txt_ArtCatName;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Button1_Click(object sender, EventArgs e)
    {
        Article_Cat entity = new Article_Cat();
        // The name is stored as typed, with no trimming or empty check here.
        entity.ArtCatName = this.txt_ArtCatName.Text;
        Article_CatRul rul = new Article_CatRul();
        if (rul.InsertEntity(entity))
        {
            this.lblMsg.Text = "添加成功";
            this.binddata();
        }
        else
        {
            this.lblMsg.Text = "添加失败";
        }
    }

    private void binddata()
    {
        this.GridView1.DataSource = Article_CatFac.GetList();
        this.GridView1.DataBind();
    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        foreach (GridViewRow row in this.GridView1.Rows)
        {
            base.Trace.Write(row.Cells[2].Text);
            // Rows whose third cell shows this marker text have the controls in their fourth and
            // fifth cells disabled.
            if (row.Cells[2].Text == "是")
            {
                row.Cells[3].Enabled = false;
                row.Cells[4].Enabled = false;
            }
        }
    }

    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // Setting -1 leaves edit mode. The rebind is needed because the grid's DataSource is not
        // kept across postbacks.
        this.GridView1.EditIndex = -1;
        this.binddata();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Article_CatRul rul = new Article_CatRul();
        if (rul.DeleteEntity(this.GridView1.Rows[e.RowIndex].Cells[0].Text))
        {
            this.lblMsg.Text = "删除成功";
            this.binddata();
        }
        else
        {
            // Every false return from DeleteEntity reaches this message, which asks the admin to
            // delete the category's articles first.
            this.lblMsg.Text = "删除失败,请先删除该类下所有文章内容";
        }
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.GridView1.EditIndex = e.NewEditIndex;
        this.binddata();
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        Article_Cat entity = Article_CatFac.GetEntity(this.GridView1.Rows[e.RowIndex].Cells[0].Text);
        // In edit mode, cell 1 holds a generated TextBox as its first control, and the cast relies
        // on that.
        entity.ArtCatName = ((TextBox) this.GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text;
        Article_CatRul rul = new Article_CatRul();
        if (rul.UpdateEntity(entity))
        {
            this.lblMsg.Text = "修改成功";
            this.GridView1.EditIndex = -1;
            this.binddata();
        }
        else
        {
            this.lblMsg.Text = "修改失败";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("articlecat_mng");
        if (!base.IsPostBack)
        {
            this.binddata();
        }
    }
}
