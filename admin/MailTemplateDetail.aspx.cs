/*
 * Adds or edits a mail template. Without an "id" request value it creates a new template whose ID
 * the admin types in. With one, it loads that template into the form and later updates it.
 * Page_Load checks the "mailtemplatemng" right and sets the editor path on every request, but
 * fills the form only on first load. Button1_Click fetches or creates the entity, copies the title
 * and content into it, and inserts or updates it through MailTemplateRul.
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

using FredCK.FCKeditorV2;
using Minedor.Entity;

public partial class admin_mailtemplatedetail : AdminPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("mailtemplatemng");
        // The editor path is built from setuppath; for example, setuppath "site/" gives
        // "/site/FckEditorv2/". It is set on postbacks too.
        txt_content.BasePath = "/"+this.setuppath + "FckEditorv2/";
        if (!IsPostBack)
        {
            initdata();
        }

    }
  
    void initdata()
    {
        // The ID box can be edited only when adding, so an existing template keeps its ID.
        txtMailID.Enabled = Request["id"] == null;
        if (Request["id"] == null)
        {
            lb_title.Text = "添加邮件模板";
        }
        else
        {
            MailTemplate en;
            en = MailTemplateFac.GetEntity(Request["id"]);
            lb_title.Text = "修改邮件模板";
            txt_content.Value = en.MailContent;
            txt_title.Text = en.MailTitle;
            txtMailID.Text = en.MailID;
            Button1.Text = "修改内容";
        }
    }
    
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only the title is required; empty content is accepted.
        if (txt_title.Text.Trim() == "")
        { lblMsg.Text = "请填写标题"; return; }
        MailTemplate en;
        // For an edit the stored entity is fetched again, so fields not on this form keep their
        // stored values.
        if (Request["id"] == null)
            en = new MailTemplate();
        else
            en = MailTemplateFac.GetEntity(Request["id"]);

        en.MailContent = txt_content.Value;
        en.MailTitle = txt_title.Text;
        if (Request["id"] == null)
        {
            // MailID is copied only on insert. A failed insert is reported as a possible duplicate
            // ID.
            en.MailID = txtMailID.Text;
            if (new MailTemplateRul().InsertEntity(en))
            {
                lblMsg.Text = lb_title.Text + "成功";
            }
            else
            {
                lblMsg.Text = lb_title.Text +"失败:可能原因.ID已存在.不能重复"; 
            }
        }
        else
        {
            if (new MailTemplateRul().UpdateEntity(en))
            {
                lblMsg.Text = lb_title.Text + "成功";
            }
            else
            {
                lblMsg.Text =lb_title.Text +"失败"; 
            }
        }
    }
}
