/*
 * Manages the items of one sub-topic, identified by the id request value. It lists them in a grid,
 * inserts new ones, deletes checked rows and edits title, link and sort value in place. Each path
 * that changes data rebinds the grid from the store, and EditIndex decides which row is in edit
 * mode. Before rendering, a script is built that ties the header checkbox to every row checkbox.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Minedor.BusRule;
using Minedor.UICode;
using Minedor.BusFacade;
using System.Text;
using Minedor.Entity;
public partial class admin_subtopic_item : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("ArtList_mng");
        if (!IsPostBack)
        {
            InitData();
        }

    }

    private void InitData()
    {
        BindList();
    }



    private void BindList()
    {
        // Request["id"] searches query string, form, cookies and server variables in turn, so
        // postbacks still see the id from the URL.
        GridView1.DataSource = Minedor.BusFacade.IAsk_SubTopicItemFac.GetList("", Request["id"]);
        GridView1.DataBind();
    }






    /// <summary>
    /// 全选列;运用javascript.checkbox
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_PreRender(object sender, EventArgs e)
    {
        if (GridView1.Rows.Count == 0)
            return;
        // Controls[0] is the grid's inner table; the loop stops at its header row.
        foreach (GridViewRow gr in this.GridView1.Controls[0].Controls)
        {
            if (gr.RowType == DataControlRowType.Header)//绑定表头
            {
                CheckBox allchk = (CheckBox)gr.FindControl("chkAll");
                StringBuilder js = new StringBuilder("<script language='javascript'> \n");
                js.Append("    function checkStatus() { \n");
                js.Append("        var bAll = true; \n");
                js.Append("        bAll = document.all('" + allchk.ClientID + "').checked; \n");
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    // One line is emitted per data row. Ticking the header box sets every row box
                    // on the current page to the same state.
                    js.Append("        document.all('" + GridView1.Rows[i].Cells[0].FindControl("chkSel").ClientID + "').checked = bAll; \n");
                }
                js.Append("    } \n");
                js.Append("</script> \n");
                RegClientScript("checkStatus", js.ToString());
                allchk.Attributes.Add("onclick", "checkStatus()");
                break;
            }
        }
    }

    protected void WebButton1_Click(object sender, EventArgs e)
    {
        Minedor.Entity.IAsk_SubTopicItem sa = new Minedor.Entity.IAsk_SubTopicItem();
        int sortId;
        // Non-numeric input such as "abc" shows the message and returns before anything is
        // inserted.
        if (!int.TryParse(txtsort.Text, out sortId))
        {
            lblMsg.Text = "排序值必须为数字";
            return;
        }
        sa.SortID = sortId;
        sa.SubTopicAskLink = txtLink.Text;
        sa.SubTopicAskTitle = txtTitle.Text;
        sa.SubTopicId =Request["id"];
        new Minedor.BusRule.IAsk_SubTopicItemItemRul().InsertEntity(sa);
        BindList();
        

    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Minedor.BusRule.IAsk_SubTopicItemItemRul ar = new Minedor.BusRule.IAsk_SubTopicItemItemRul();
        // Only rows on the current page are scanned, and DataKeys[i] gives the record key for
        // Rows[i] by matching index.
        for (int i = 0; i < this.GridView1.Rows.Count; i++)//遍历当前页所有记录
        {
            GridViewRow gvr = GridView1.Rows[i];   //当前记录
            CheckBox cb = (CheckBox)gvr.FindControl("ChkSel");
            if (cb.Checked == true)//当前记录被选中
            {
                string id = this.GridView1.DataKeys[i].Value.ToString();
                // The first failed delete stops the loop. Rows deleted before it stay deleted, and
                // the rebind shows what remains.
                if (!ar.DeleteEntity(int.Parse(id)))
                {
                    lblMsg.Text = "删除" + id + "失败，操作终止";
                    BindList();
                     
                    return;
                }
            }
        }
        BindList();
       
        lblMsg.Text = "删除成功";
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        GridView1.EditIndex = e.NewEditIndex;
        this.BindList();
        

    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        this.BindList();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // Reloading the entity by its data key keeps the fields that are not edited here.
        Minedor.Entity.IAsk_SubTopicItem  sa = Minedor.BusFacade.IAsk_SubTopicItemFac.GetEntity( int.Parse(GridView1.DataKeys[e.RowIndex].Value.ToString()));

        // Title and link boxes come from the third cell, while the sort value is read from the
        // first control of the fourth cell.
        sa.SubTopicAskLink =((TextBox) GridView1.Rows[e.RowIndex].Cells[2].FindControl("txtlink")).Text;
        sa.SubTopicAskTitle =((TextBox) GridView1.Rows[e.RowIndex].Cells[2].FindControl("txttitle")).Text;





        int sortId;
        if (!int.TryParse(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].Controls[0]).Text, out sortId))
        {
            lblMsg.Text = "排序值必须为数字";
            // Cancelling keeps the row in edit mode so the value can be corrected.
            e.Cancel = true;
            return;
        }
        sa.SortID = sortId;
        new Minedor.BusRule.IAsk_SubTopicItemItemRul().UpdateEntity(sa);
        GridView1.EditIndex = -1;
        this.BindList();
    }
}
