/*
 * Admin form for adding or editing one friendly link, chosen by the id query value. The first load
 * fills the audit dropdown and, for an existing link, the fields. Posting validates the text and
 * URL, copies the fields onto the entity loaded for that id, and inserts or updates it. An image
 * upload fills the logo box.
 */
using System;

using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_linksdetail : Minedor.UICode.AdminPage
{
    /// <summary>
    /// Stays 0 when the query has no id, which InitData treats as adding a new link.
    /// </summary>
    private int id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["id"] != null)
            id = int.Parse(Request.QueryString["id"].ToString());

        // Binding only on the first load keeps the two audit items from being added again on each
        // postback.
        if (!Page.IsPostBack)
            InitData();
    }

    private void InitData()
    {
        BindOther();
        txtLinkID.Enabled = false;
        if (id != 0)
        {
            Links entity = LinksFac.GetEntity(id);
            txtLinkID.Text = entity.LinkID.ToString();
            txtLinkText.Text = entity.LinkText;
            txtLinkURL.Text = entity.LinkURL;
            // bool.ToString gives "True" or "False", which matches the item values added in
            // BindOther.
            drpIsAudit.Items.FindByValue(entity.IsAudit.ToString()).Selected = true;
            txtlogourl.Text = entity.Logo;

            lblInfo.Text = "编辑友情链接：" + entity.LinkText;
            btnPost.Text = "编辑";
        }
        else
        {
            txtLinkID.Text = "系统自动生成";
            lblInfo.Text = "新增友情链接";
        }
    }

    private void BindOther()
    {
        drpIsAudit.Items.Add(new System.Web.UI.WebControls.ListItem("审核", "True"));
        drpIsAudit.Items.Add(new System.Web.UI.WebControls.ListItem("未审核", "False"));

        imgUpload.MaxFileSize = config.UploadSize;
    }

    protected void btnPost_Click(object sender, EventArgs e)
    {
        Post();
    }

    private void Post()
    {
        if (txtLinkText.Text.Trim() == "")
        {
            RegClientAlert("请输入连接的文字");
            return;
        }

        if (txtLinkURL.Text.Trim() == "")
        {
            RegClientAlert("请输入连接的地址");
            return;
        }

        Links entity = LinksFac.GetEntity(id);
        entity.LinkText = txtLinkText.Text.Trim();
        entity.LinkURL = txtLinkURL.Text.Trim(); ;
        entity.IsAudit = bool.Parse(drpIsAudit.SelectedValue);
        entity.Logo = txtlogourl.Text;

        LinksRul rul = new LinksRul();

        string msg = "";
        // When the entity loaded for the id is empty, it is stamped with the current time and
        // inserted; otherwise the existing link is updated.
        if (entity.IsEmpty)
        {
            entity.AddTime = DateTime.Now;
            if (rul.InsertEntity(entity))
                msg = "添加成功";
            else
                msg = "添加失败";
        }
        else
        {
            if (rul.UpdateEntity(entity))
                msg = "编辑成功";
            else
                msg = "编辑失败";
        }

        lblMsg.Text = msg;
        // The result text goes into a confirm box; OK navigates to linkslist.aspx, and Cancel
        // stays on the form.
        RegClientScript("result", "<script language='javascript'>if(confirm('" + msg + "，点击“确认”返回列表；点击“取消”，继续操作！')){window.location='linkslist.aspx';}</script>");
    }
    protected void imgUpload_Uploaded(object sender, EventArgs e)
    {
        txtlogourl.Text = this.imgUpload.UrlInfoBigImage;
    }
}
