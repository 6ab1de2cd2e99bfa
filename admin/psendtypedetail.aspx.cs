/*
 * Adds or edits one delivery method, choosing the mode by whether the query string carries
 * sendtypeid. On the first load, BindList fills the name, money and detail boxes from the stored
 * record and switches the title and button to edit wording; without sendtypeid it sets only the
 * add title. Button1_Click makes a new entity or reloads the stored one, then copies the three
 * boxes into it. It then inserts or updates, and shows the title text followed by a success or
 * failure word.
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

public class admin_psendtypedetail : AdminPage
{
    protected Label lb_title;
    protected Label lblMsg;
    protected TextBox txtsendtype;
    protected TextBox txt_money;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected RangeValidator RangeValidator1;
    protected TextBox txt_content;
    protected Button Button1;
    protected HtmlForm form1;

    private void BindList()
    {
        if (base.Request["sendtypeid"] != null)
        {
            Shop_sendtype entity = Shop_sendtypeFac.GetEntity(int.Parse(base.Request["sendtypeid"]));
            this.txt_content.Text = entity.Psenddetail;
            this.txt_money.Text = entity.Psendmoney.ToString();
            this.txtsendtype.Text = entity.Sendtype;
            this.lb_title.Text = "修改配送方式";
            this.Button1.Text = "提交修改";
        }
        else
        {
            this.lb_title.Text = "添加配送方式";
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        Shop_sendtype entity;
        if (base.Request["sendtypeid"] == null)
        {
            entity = new Shop_sendtype();
        }
        else
        {
            // Reloading the stored entity keeps any fields this form does not edit, so the update
            // leaves them as they were.
            entity = Shop_sendtypeFac.GetEntity(int.Parse(base.Request["sendtypeid"]));
        }
        entity.Sendtype = this.txtsendtype.Text;
        entity.Psendmoney = double.Parse(this.txt_money.Text);
        entity.Psenddetail = this.txt_content.Text;            
        if (base.Request["sendtypeid"] == null)
        {
            Shop_sendtypeRul rul = new Shop_sendtypeRul();
            if (rul.InsertEntity(entity))
            {
                // The message reuses lb_title. It holds the add or edit wording only because
                // BindList set it on the first load and the label's view state carries that text
                // across the postback.
                this.lblMsg.Text = this.lb_title.Text + "成功";
            }
            else
            {
                this.lblMsg.Text = this.lb_title.Text + "失败";
            }
        }
        else
        {
            Shop_sendtypeRul rul2 = new Shop_sendtypeRul();
            if (rul2.UpdateEntity(entity))
            {
                this.lblMsg.Text = this.lb_title.Text + "成功";
            }
            else
            {
                this.lblMsg.Text = this.lb_title.Text + "失败";
            }
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("Present_mng");
        if (!Page.IsPostBack)
        {
            this.BindList();
        }
    }
}
