/*
 * Lists task categories in a grid and lets an administrator delete one or recount the tasks in
 * every category. The grid is bound from Iask_CatFac.GetTreeList on first load and rebound after a
 * successful delete. A delete is refused while the category still has child categories or task
 * content. The recount walks every category row, calls UpdateAskNum with each id, and then reloads
 * the page in the browser.
 */
using System;
using System.Data;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.BusRule;

public partial class admin_TaskCatList : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("classcat_add");
        if (!Page.IsPostBack)
        {
            InitData();
        }
    }

    private void InitData()
    {
        lblInfo.Text = "分类管理";
        BindList();
    }

    private void BindList()
    {
        GridView1.DataSource = Minedor.BusFacade.Iask_CatFac.GetTreeList();
        GridView1.DataBind();
    }



    protected string Tempname(object tempid)
    {
        // The template id arrives as an object from the data row; int.Parse throws if its text is
        // not numeric.
        return TemplateFac.GetEntity(int.Parse(tempid.ToString())).TepName;
    } 
    protected void GridView1_RowCommand(object sender, System.Web.UI.WebControls.GridViewCommandEventArgs e)
    {
        if (e.CommandName == "del")
        {
            // The command argument is the category id. Child categories are checked before
            // content, so a category with both reports the child-category message.
            if (Minedor.BusFacade.Iask_CatFac.GetListByParID(e.CommandArgument.ToString()).Rows.Count > 0)
            {
                lblMsg.Text = "删除失败.该类下有子类.请先删除子类";
            }
            else if (Minedor.BusFacade.IAskContentFac.GetListByType(e.CommandArgument.ToString()).Rows.Count > 0)
            {
                lblMsg.Text = "删除失败.该类下有悬赏任务.请先删除悬赏任务";
            }
            else
            {
                Iask_CatRul catrul = new Iask_CatRul();
                if (catrul.DeleteEntity(e.CommandArgument.ToString()))
                {
                    lblMsg.Text = "删除成功";
                    BindList();
                }
                else
                {
                    lblMsg.Text = "删除失败,您可以手动的维护数据表来实现删除";
                }
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Iask_CatRul catrul = new Iask_CatRul();
        foreach (DataRow dr in Minedor.BusFacade.Iask_CatFac.GetList().Rows)
        {
            catrul.UpdateAskNum(dr["IaskCatID"].ToString());
        }
        // Assigning window.location to itself reloads the page so the grid shows the recalculated
        // counts.
        Response.Write("<script>alert('已重新计算');window.location=window.location;</script>");
    }
}
