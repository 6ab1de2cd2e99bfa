/*
 * Admin page for adding or editing a system alert, in add mode when the "id" query value is
 * missing and in edit mode otherwise. Page_Load checks the "sysalertmng" right and sets the editor
 * path on every request, but fills the form only on the first load. Button1_Click builds the
 * entity from the form, then inserts or updates it through SysalertRul.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.UICode;


public partial class admin_sysalertdetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("sysalertmng");
        // This runs outside the IsPostBack check, so the editor path is set on postbacks too.
        txt_content.BasePath = "/" + setuppath + "FckEditorv2/";
        if (!IsPostBack)
        {
            initdata();
        }
    }

    private void initdata()
    {
        if (Request["id"] == null)
        {
            lb_title.Text = "添加系统消息";
        }
        else
        {
            Sysalert sa = SysalertFac.GetEntity(int.Parse(Request["id"]));
            lb_title.Text = "修改系统消息";
            txt_content.Value = sa.InfoContent;
            txt_url.Text = sa.Redirect;
            txt_title.Text = sa.InfoTitle;
            txtinfoid.Text = sa.InfoID.ToString();
            // The ID box is locked in edit mode because the click handler reads it only when
            // adding.
            txtinfoid.Enabled = false;
            Button1.Text = "修改内容";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (txt_title.Text.Trim() == "")
        {
            lblMsg.Text = "请填写标题";
        }
        else
        {
            Sysalert sa;
            if (Request["id"] == null)
            {
                sa = new Sysalert();
            }
            else
            {
                // Loading the stored entity keeps any fields the form does not set when the update
                // runs.
                sa = SysalertFac.GetEntity(int.Parse(Request["id"]));
            }
            sa.InfoContent = txt_content.Value;
            sa.Redirect = txt_url.Text;
            sa.InfoTitle = txt_title.Text;
            if (Request["id"] == null)
            {
                // When adding, the admin types the ID. A false result from InsertEntity is shown
                // as a likely duplicate ID.
                sa.InfoID = int.Parse(txtinfoid.Text);
                if (new SysalertRul().InsertEntity(sa))
                {
                    // The message starts with the heading that initdata set, so it reads as an add
                    // or edit result.
                    lblMsg.Text = lb_title.Text + "成功";
                }
                else
                {
                    lblMsg.Text = lb_title.Text + "失败:可能原因.ID已存在.不能重复";
                }
            }
            else
            {
                if (new SysalertRul().UpdateEntity(sa))
                {
                    lblMsg.Text = lb_title.Text + "成功";
                }
                else
                {
                    lblMsg.Text = lb_title.Text + "失败";
                }
            }
        }
    }
}
