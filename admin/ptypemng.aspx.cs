/*
 * Manages Shop_ptype names in one GridView with inline edit and delete, plus a text box for adding
 * a new name. Each handler that changes data or the edit row rebinds from Shop_ptypeFac.GetList,
 * so the grid shows the stored rows. A failed insert, delete or update only sets a message and
 * leaves the grid as it was. Delete and update both pick their row by the text of the first cell
 * and pass that text to the business layer.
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

public class admin_ptypemng : AdminPage
{
    protected GridView GridView1;
    protected TextBox txt_ptypename;
    protected Button Button1;
    protected Label label_msg;
    protected HtmlForm form1;

    protected void Button1_Click(object sender, EventArgs e)
    {
        Shop_ptype entity = new Shop_ptype();
        entity.Ptypename = this.txt_ptypename.Text;
        Shop_ptypeRul rul = new Shop_ptypeRul();
        if (rul.InsertEntity(entity))
        {
            this.label_msg.Text = "添加成功";
            this.binddata();
        }
        else
        {
            this.label_msg.Text = "添加失败";
        }
    }

    private void binddata()
    {
        this.GridView1.DataSource = Shop_ptypeFac.GetList();
        this.GridView1.DataBind();
    }

    protected void GridView1_PreRender(object sender, EventArgs e)
    {
    }

    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        // A manually bound grid shows a new EditIndex only after DataBind, so each change to the
        // edit state is followed by a rebind.
        this.GridView1.EditIndex = -1;
        this.binddata();
    }

    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        Shop_ptypeRul rul = new Shop_ptypeRul();
        if (rul.DeleteEntity(this.GridView1.Rows[e.RowIndex].Cells[0].Text))
        {
            this.label_msg.Text = "删除成功";
            this.binddata();
        }
        else
        {
            this.label_msg.Text = "删除失败";
        }
    }

    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.GridView1.EditIndex = e.NewEditIndex;
        this.binddata();
    }

    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {   
        Shop_ptype entity = Shop_ptypeFac.GetEntity(this.GridView1.Rows[e.RowIndex].Cells[0].Text);
        // In edit mode the second cell holds a TextBox as its first control, and that box carries
        // the new name. The cast depends on the column rendering that way.
        entity.Ptypename = ((TextBox)this.GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text;
        Shop_ptypeRul rul = new Shop_ptypeRul();
        if (rul.UpdateEntity(entity))
        {
            this.label_msg.Text = "修改成功";
            this.GridView1.EditIndex = -1;
            this.binddata();
        }
        else
        {
            this.label_msg.Text = "修改失败";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("Present_mng");
        if (!Page.IsPostBack)
        {
            this.binddata();
        }
    }
}
