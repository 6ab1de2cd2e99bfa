/*
 * Shows one shop order, picked by the "aid" request value, and lets an admin edit it. BindList
 * copies the order header into the form fields and its line items into GridView1. It also gets the
 * item money and point sums through out parameters, keeps them in the page fields and shows them
 * in text boxes. Saving the header sets the order total to the item sum plus shipping. Updating a
 * grid row saves the item, then rewrites the order totals from freshly computed sums and reloads
 * the page. Another button deducts the order's point total from the user's point records and
 * balance.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;

public partial class admin_porderdetail : Minedor.UICode.AdminPage
{
    /// <summary>
    /// Both sums start at zero on every request. BindList fills them from the item list, and
    /// Button1_Click fills them from the text boxes, before later steps in the same request use
    /// them.
    /// </summary>
    float summoney = 0;int sumpoint = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("Order_mng");
        // The state list is bound only on the first request, and before BindList, so that the
        // order's state can be selected from its items.
        if (!IsPostBack)
        {
            this.drpporderstate.DataSource = Minedor.BusRule.DictionaryRul.GetOrderStateDictionaryList();
            this.drpporderstate.DataBind();
            BindList();
        }
    }

    private void BindList()
    {
        // With no "aid" the user is sent back to the order list, and Redirect ends the response so
        // the lookup below is not reached.
        if (Request["aid"] == null)
            Response.Redirect("porderlist.aspx");
        Shop_porder c = Shop_porderFac.GetEntity(Request["aid"]);
        this.txtaddress.Text = c.Address;
        this.txtaddtime.Text = c.Addtime.ToString();
        this.txtcomment.Text = c.Comment;
        this.txtmoneysum.Text = c.Moneysum.ToString();
        this.txtpointsum.Text = c.Pointsum.ToString();
        this.drpporderstate.SelectedValue = c.Orderstate.ToString();
        this.txtporderid.Text = c.Porderid;
        this.txtpostcode.Text = c.Postcode;
        this.txtrealname.Text = c.Realname;
        this.txtsendmoney.Text = c.Sendmoney.ToString();
        this.lblsendmoney.Text = c.Sendmoney.ToString();
        this.txtsendtype.Text = c.Sendtype;
        this.txttel.Text = c.Tel;
        this.txtusername.Text = c.Username;
        // GetList returns the line items and also sets summoney and sumpoint, which RowUpdating
        // relies on after it calls BindList.
        GridView1.DataSource = Shop_pordertailFac.GetList(c.Porderid,out summoney,out sumpoint);
        txtsummoney.Text = summoney.ToString();
        txtsumpoint.Text = sumpoint.ToString();
        GridView1.DataBind();
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The totals come from the displayed sums, not from a new query. For example, an item sum
        // of 120.5 and shipping of 10 give a Moneysum of 130.5.
        summoney = float.Parse(txtsummoney.Text);
        sumpoint = int.Parse(txtsumpoint.Text);
        Shop_porder c= Shop_porderFac.GetEntity(Request["aid"]);
        c.Address = this.txtaddress.Text ;
        c.Addtime = DateTime.Parse(txtaddtime.Text);
        c.Comment = this.txtcomment.Text;
        c.Orderstate  = int.Parse(this.drpporderstate.SelectedValue);
        c.Postcode = this.txtpostcode.Text;
        c.Realname = this.txtrealname.Text;
        c.Sendmoney = double.Parse(this.txtsendmoney.Text );

        c.Moneysum = summoney + c.Sendmoney;
        c.Pointsum = sumpoint;

        c.Sendtype = this.txtsendtype.Text;
        c.Tel = this.txttel.Text;
        c.Username = this.txtusername.Text;

        new Shop_porderRul().UpdateEntity(c);
        lblMsg.Text = "更新定单成功";
        BindList();
    }
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        // Setting EditIndex and then rebinding makes the grid render that row with edit controls.
        this.GridView1.EditIndex = e.NewEditIndex;
        BindList();
    }
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        GridView1.EditIndex = -1;
        BindList();
    }
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        // The grid's column layout is relied on: cell 0 holds the item id, cell 2 the point box,
        // cell 3 the quantity box and cell 4 the state drop-down.
        int id  = int.Parse(GridView1.Rows[e.RowIndex].Cells[0].Text);
        Shop_pordertail c = Shop_pordertailFac.GetEntity (id);
        c.Num = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[3].Controls[0]).Text);
        c.Point = int.Parse(((TextBox)GridView1.Rows[e.RowIndex].Cells[2].Controls[0]).Text);
        c.Pdetailstate = int.Parse(((DropDownList)GridView1.Rows[e.RowIndex].Cells[4].FindControl("DropDownList1")).SelectedValue);
        if (new Shop_pordertailRul().UpdateEntity(c)) {
            // Rebinding first recomputes summoney and sumpoint from the just-saved items, so the
            // order totals written below include the change. The redirect then reloads the page
            // out of edit mode. If the item update returns false, nothing else happens.
            BindList();

            Shop_porder entity = Shop_porderFac.GetEntity(Request["aid"]);
            entity.Pointsum = sumpoint;
            entity.Moneysum = summoney + entity.Sendmoney;
            
            new Shop_porderRul().UpdateEntity(entity);
            Response.Redirect(Request.Url.ToString());
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write("<script>alert('未开通现金购买方式');</script>");

    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // This local sumpoint hides the field and is taken from the order's displayed point total.
        // The balance check runs first. A total of 0 passes it whenever the balance is at least 0,
        // and is then rejected by the second check.
        int sumpoint = int.Parse( this.txtpointsum.Text);
        if (User_PointFac.countUserPoint(this.txtusername.Text) < sumpoint)
        {
            Response.Write("<script>alert('用户积分不足.无法在帐户中扣除');</script>");
        }
        else if (!(sumpoint > 0))
        {
            Response.Write("<script>alert('无法扣除小于0的金额');</script>");
        }
        else
        {
            // With a total of 200 and a balance of 500, a point record of -200 is inserted and the
            // user's EPoint is lowered by 200.
            User_Point point = new User_Point();
            point.Remark = "购买礼品";
            point.CreateTime = System.DateTime.Now;
            point.Point = -sumpoint;
            point.ChangeLeavl = 1;
            point.Username = this.txtusername.Text;
            new User_PointRul().InsertEntity(point);

            User_Mst mst = User_MstFac.GetEntity(point.Username);
            mst.EPoint = mst.EPoint - sumpoint;
            new User_MstRul().UpdateEntity(mst);
            Shop_porder sporder= Shop_porderFac.GetEntity(Request["aid"]);
            // The deduction is noted at the end of the order comment, on a new line with the
            // amount, a tab and the current time.
            sporder.Comment = sporder.Comment + "\n扣除用户积分" + sumpoint + "\t" + System.DateTime.Now;
            new Shop_porderRul().UpdateEntity(sporder);
            this.lblMsg.Text = "已扣除用户积分";
            BindList();
        }

    }
}
