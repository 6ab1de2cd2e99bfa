/*
 * Creates or edits an ad-area record after checking the caller's rights. Page_Load reads the
 * optional id from the query string on every request, and InitData fills the form from the stored
 * entity only on the first load, so edits made on postback are not overwritten. Button1_Click
 * saves an uploaded file and appends its path, or an img tag for image types, to the remark text.
 * Post then stores the title and that text as the entity's default text.
 */
using Minedor.BusFacade;
using Minedor.BusRule;
using Minedor.ClassLibrary.RData;
using Minedor.Entity;
using Minedor.WebCtrlLib;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class admin_adverareadetail : AdminPage
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Label lblInfo;
    protected Label lblMsg;
    protected WebTextBox txtAdverID;
    protected WebTextBox txtAdverText;
    protected WebTextBox txtRemark;
    protected FileUpload upload;
    protected System.Web.UI.WebControls.Button Button1;
    protected WebButton btnPost;
    protected HtmlForm form1;

    /// <summary>
    /// An empty value means a new record. Page_Load sets it before any click handler runs, so
    /// InitData and Post both see the requested id.
    /// </summary>
    private string id = "";

    protected void btnPost_Click(object sender, EventArgs e)
    {
        this.Post();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.upload.FileName != "")
        {
            // Takes the text after the last dot and lowercases it. A name with no dot yields the
            // whole name, since LastIndexOf gives -1 and adding 1 makes 0; for example "photo.JPG"
            // gives "jpg".
            string lower = this.upload.FileName.Substring(this.upload.FileName.LastIndexOf(".") + 1).ToLower();
            if (lower.Length == 0 || !IsSafeUploadExtension(lower))
            {
                this.lblMsg.Text = "不允许上传该类型的文件";
                return;
            }
            // Joins a site-relative path under the setup folder's upload directory, named with the
            // date-time string and the checked extension.
            string[] textArray1 = new string[] { "/", base.setuppath, "upload/", RString.GetDateTimeLongString(), ".", lower };
            string str2 = string.Concat(textArray1);
            try
            {
                this.upload.SaveAs(base.Server.MapPath(str2));
                // Only these four extensions are embedded as images; any other accepted type is
                // appended as a bare path.
                if (((lower == "jpg") || (lower == "gif")) || ((lower == "bmp") || (lower == "png")))
                {
                    this.txtRemark.Text = this.txtRemark.Text + "<img src='" + str2 + "'/>";
                }
                else
                {
                    this.txtRemark.Text = this.txtRemark.Text + str2;
                }
            }
            catch (Exception exception)
            {
                // A failed save leaves the remark text unchanged and shows the exception message.
                this.lblMsg.Text = exception.Message;
            }
        }
    }

    private void InitData()
    {
        if (this.id != "")
        {
            AdverArea entity = AdverAreaFac.GetEntity(this.id);
            this.txtAdverID.Text = entity.AdverAreaID;
            this.txtAdverText.Text = entity.AdverAreaTitle;
            this.txtRemark.Text = entity.AdverDefaultText;
            this.lblInfo.Text = "编辑广告位：" + entity.AdverAreaTitle;
            this.btnPost.Text = "编辑";
        }
        else
        {
            // Post never reads txtAdverID, so this placeholder is never saved.
            this.txtAdverID.Text = "系统自动生成";
            this.lblInfo.Text = "新增广告";
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("advmng");
        if (base.Request.QueryString["id"] != null)
        {
            this.id = base.Request.QueryString["id"];
        }
        if (!Page.IsPostBack)
        {
            this.InitData();
        }
    }

    private void Post()
    {
        string msg = "";
        AdverArea entity = new AdverArea();
        if (this.id != "")
        {
            entity = AdverAreaFac.GetEntity(this.id);
        }
        entity.AdverAreaTitle = this.txtAdverText.Text.Trim();
        entity.AdverDefaultText = this.txtRemark.Text.Trim();
        AdverAreaRul rul = new AdverAreaRul();
        // Insert or update is chosen by the entity's IsEmpty flag, not by whether an id was given.
        if (entity.IsEmpty)
        {
            if (rul.InsertEntity(entity))
            {
                msg = "添加成功";
            }
            else
            {
                msg = "添加失败";
            }
        }
        else if (rul.UpdateEntity(entity))
        {
            msg = "编辑成功";
        }
        else
        {
            msg = "编辑失败";
        }
        this.lblMsg.Text = msg;
        // Registers a confirm dialog under the key "result" that returns to adverarealist.aspx on
        // OK. The result message is placed inside a single-quoted JavaScript string.
        base.RegClientScript("result", "<script language='javascript'>if(confirm('" + msg + "，点击“确认”返回列表；点击“取消”，继续操作！')){window.location='adverarealist.aspx';}</script>");
    }
}
