/*
 * Admin page that creates or edits one user share record. On first load it fills the category
 * dropdown. Without an "id" value it prefills the current username and time; with one it copies
 * the stored record into the controls. Button2 saves an uploaded file under upload/ and puts its
 * relative path in the share-file box. Button1 reads every control back into a Usershare and
 * inserts or updates it, using the same "id" test.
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
using Minedor.ClassLibrary;
using System.Data.SqlClient;
public partial class admin_usersharedetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // checkadminRight runs with "usersharemng" on every request, postbacks included, before
        // any control is touched.
        this.checkadminRight("usersharemng");
        // The editor base path is rebuilt on each request from setuppath; for example, setuppath
        // "site/" gives "/site/FckEditorv2/".
        this.txtShareComment.BasePath = "/" + this.setuppath + "FckEditorv2/";
        // Controls are filled only on the first request, so posted values are not overwritten
        // before the click handlers read them.
        if (!IsPostBack)
        {
            initdata();
        }

    }
    void initdata()
    {
        // The dropdown is bound before the record is applied, so FindByValue below has items to
        // search.
        RBind.BindDropDownList(drpiaskcatlist, Iask_CatFac.GetTreeListForDrpListIask(), "IaskCatName", "IaskCatID");


        if (Request["id"] == null)
        {
            lb_title.Text = "添加用户分享";
            txtUserName.Text = username;
            txtShareTime.Text = DateTime.Now.ToString();
        }
        else
        {
            Usershare u = UsershareFac.GetEntity(Int32.Parse(Request.QueryString["id"]));
            lb_title.Text = "修改用户分享";
            txtShareComment.Value = u.ShareComment;
            txtShareTime.Text = u.ShareTime.ToString();
            txtShareTitle.Text = u.ShareTitle;
            txtUserName.Text = u.UserName;
            txtShareFile.Text = u.ShareFile;
            this.txtDownloadcount.Text = u.Downloadcount.ToString();
            txtDownLoadPoint.Text = u.Downloadpoint.ToString();
            txtViewCount.Text = u.ViewCount.ToString();
            txtVoteNo.Text = u.VoteNo.ToString();
            txtVoteYes.Text = u.VoteYes.ToString();
            chkAdminIntro.Checked = u.AdminIntro;
            chkIsAudit.Checked = u.IsAudit;
            // The stored category is selected only if it is still in the list, because setting
            // SelectedValue to a missing value throws.
            if (drpiaskcatlist.Items.FindByValue(u.IaskCat) != null)
            {
                drpiaskcatlist.SelectedValue = u.IaskCat;
            }
            Button1.Text = "修改内容";
        }

    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        try
        {
            DateTime dt = DateTime.Now;
            // The file name is 14 digits from year to second plus the extension; for example,
            // "My.PDF" gives extension ".PDF", trimmed and lowercased to "pdf".
            String shortfilename = dt.ToString("yyyyMMddHHmmss");
            string ext = System.IO.Path.GetExtension(fileupload.PostedFile.FileName).Trim('.', ' ').ToLower();
            if (!IsSafeUploadExtension(ext))
            {
                upload_msg.Text = "上传失败";
                return;
            }
            string filename = "~/upload/" + shortfilename + "." + ext;
            fileupload.PostedFile.SaveAs(Server.MapPath(filename));
            upload_msg.Text = "上传成功";
            // The path has no "~/" prefix, and it is stored on the record only when Button1 is
            // later clicked.
            txtShareFile.Text = "upload/" + shortfilename + "." + ext;
        }
        catch (Exception ex)
        {
            upload_msg.Text = "上传失败" + ex.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        Usershare u;
        // The presence of "id" picks update over insert, and the same test chooses the save call
        // at the end.
        if (Request["id"] == null)
        {
            u = new Usershare();
        }
        else
        {
            u = UsershareFac.GetEntity(Int32.Parse(Request.QueryString["id"]));
        }
        u.ShareComment = txtShareComment.Value;
        // Every parse here throws on empty or malformed text, so nothing is saved unless all these
        // boxes hold valid values.
        u.ShareTime = DateTime.Parse(txtShareTime.Text);
        u.ShareTitle = txtShareTitle.Text;
        u.UserName = txtUserName.Text;
        u.ShareFile = txtShareFile.Text;
        u.Downloadcount = Int32.Parse(this.txtDownloadcount.Text);
        u.Downloadpoint = Int32.Parse(txtDownLoadPoint.Text);
        u.ViewCount = Int32.Parse(txtViewCount.Text);
        u.VoteNo = Int32.Parse(txtVoteNo.Text);
        u.VoteYes = Int32.Parse(txtVoteYes.Text);
        u.AdminIntro = chkAdminIntro.Checked;
        u.IsAudit = chkIsAudit.Checked;
        u.IaskCat = drpiaskcatlist.SelectedValue;
        if (Request["id"] == null)
        {
            UsershareRul e0 = new UsershareRul();
            e0.InsertEntity(u);
            lblMsg.Text = "添加成功";
        }
        else
        {
            UsershareRul e1 = new UsershareRul();
            e1.UpdateEntity(u);
            lblMsg.Text = "修改成功";
        }
    }
}
