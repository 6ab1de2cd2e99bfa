/*
 * Admin page for editing the site-wide settings held in the inherited config object. On the first
 * request Page_Load binds the role list and then copies every config value into the controls. It
 * binds the list first so the saved default role can be selected. btn_submit copies the controls
 * back, turns the numeric texts into integers, saves through UpdateSysConfig and, on success,
 * clears the cached "config" entry. Button1 sends a test mail using the SMTP values currently
 * typed in the form and shows the outcome in lbmailstate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class admin_sys_paramter : AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteName;
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteURL;
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteLogo;
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteMeta;
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteDescription;
    protected  System.Web.UI.WebControls.TextBox txt_WebSiteCopyright;
    protected  System.Web.UI.WebControls.TextBox txtHtmlPath;
    protected  System.Web.UI.WebControls.TextBox txtRefrushDefaultTime;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator12;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator12;
    protected  System.Web.UI.WebControls.CheckBox chkOpenPresent;
    protected  System.Web.UI.WebControls.CheckBox chkViewUserIP;
    protected  System.Web.UI.WebControls.CheckBox chk_AutoRegFinish;
    protected  System.Web.UI.WebControls.CheckBox chkEmailReg;
    protected  System.Web.UI.WebControls.CheckBox chk_AllowReg;
    protected  System.Web.UI.WebControls.CheckBox chk_HasLoginNumber;
    protected  System.Web.UI.WebControls.CheckBox chkEmailgetPwd;
    protected  System.Web.UI.WebControls.DropDownList drp_DefaultUserRole;
    protected  System.Web.UI.WebControls.TextBox txt_PauseRegPage;
    /// <summary>
    /// A rich-text editor that holds the registration text. Page_Load sets its BasePath on every
    /// request.
    /// </summary>
    protected  FredCK.FCKeditorV2.FCKeditor txt_RegText;
    protected  System.Web.UI.WebControls.TextBox txt_UploadSize;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator1;
    protected  System.Web.UI.WebControls.TextBox txt_UploadType;
    protected  System.Web.UI.WebControls.CheckBox chkOpenUploadFile;
    protected  System.Web.UI.WebControls.CheckBox chkIAskAutoPost;
    protected  System.Web.UI.WebControls.CheckBox chkIAskAnswerAutoPost;
    protected  System.Web.UI.WebControls.TextBox txtIaskMaxDay;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator2;
    /// <summary>
    /// No code here fills this list. binddata only selects an item that already exists in it, and
    /// btn_submit parses whatever item is selected.
    /// </summary>
    protected  System.Web.UI.WebControls.DropDownList drpEmailSendPowerUser;
    protected  System.Web.UI.WebControls.CheckBox chkMailSendAnswer;
    protected  System.Web.UI.WebControls.CheckBox chkMailSendTimeOut;
    protected  System.Web.UI.WebControls.CheckBox chkusecharsplit;
    protected  System.Web.UI.WebControls.TextBox txtPointReg;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator9;
    protected  System.Web.UI.WebControls.TextBox txtPointLogin;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator10;
    protected  System.Web.UI.WebControls.TextBox txtPointAddAnswer;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator4;
    protected  System.Web.UI.WebControls.TextBox txtPointCancelAsk;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator5;
    protected  System.Web.UI.WebControls.TextBox txtPointPrase;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator6;
    protected  System.Web.UI.WebControls.TextBox txtPointShare;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator7;
    protected  System.Web.UI.WebControls.TextBox txtPointIntro;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator3;
    protected  System.Web.UI.WebControls.TextBox txtPointAskMin;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator11;
    protected  System.Web.UI.WebControls.TextBox txtPointanonymous;
    protected  System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator8;
    protected  System.Web.UI.WebControls.TextBox txtEmailFrom;
    protected  System.Web.UI.WebControls.TextBox txtEmailSmtp;
    protected  System.Web.UI.WebControls.TextBox txtEmailSmtpPort;
    protected  System.Web.UI.WebControls.RangeValidator RangeValidator18;
    protected  System.Web.UI.WebControls.TextBox txtEmailUserName;
    protected  System.Web.UI.WebControls.TextBox txtEmailPassword;
    protected  System.Web.UI.WebControls.Button Button1;
    protected  System.Web.UI.WebControls.Label lbmailstate;
    protected  System.Web.UI.WebControls.TextBox txt_UserNameShift;
    protected  System.Web.UI.WebControls.TextBox txt_UserTextShift;
    protected  System.Web.UI.WebControls.Button btn_submit;
    protected  System.Web.UI.WebControls.Label label_msg;
    protected  System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("sys_paramter");
        // The path is rebuilt on every request, postbacks included. For example, if setuppath were
        // "ask/", the path would be "/ask/FckEditorv2/".
        txt_RegText.BasePath = "/" + setuppath + "FckEditorv2/";
        if (!webValidate())
        {
        }
        if (!IsPostBack)
        {
            // initdata must run before binddata: binddata sets drp_DefaultUserRole.SelectedValue,
            // and that value has to match an item the list already holds.
            initdata();
            binddata();

        }
    }
    private void initdata()
    {
        // Each role shows its Name and carries its RoleID as the value. That value is what
        // binddata selects and what btn_submit parses.
        drp_DefaultUserRole.DataSource = Minedor.BusFacade.User_RoleFac.GetList();
        drp_DefaultUserRole.DataTextField = "Name";
        drp_DefaultUserRole.DataValueField = "RoleID";
        drp_DefaultUserRole.DataBind();
    }
    private void binddata()
    {
        #region  加载设置
        // Integer settings are shown with ToString, and btn_submit parses them back with
        // int.Parse. The round trip works as long as the user enters plain integers.
        txt_PauseRegPage.Text = config.PauseRegPage;
        txt_RegText.Value = config.RegText;
        txt_UploadSize.Text = config.UploadSize.ToString();
        txt_UploadType.Text = config.UploadType;
        txt_UserNameShift.Text = config.UserNameShift;
        txt_UserTextShift.Text = config.UserTextShift;
        txt_WebSiteCopyright.Text = config.WebSiteCopyright;
        txt_WebSiteDescription.Text = config.WebSiteDescription;
        txt_WebSiteLogo.Text = config.WebSiteLogo;
        txt_WebSiteMeta.Text = config.WebSiteMeta;
        txt_WebSiteName.Text = config.WebSiteName;
        txt_WebSiteURL.Text = config.WebSiteURL;
        txtIaskMaxDay.Text = config.IaskMaxDay.ToString();
        txtPointAskMin.Text = config.PointAskMin.ToString();
        txtPointIntro.Text = config.PointIntro.ToString();
        txtPointLogin.Text = config.PointLogin.ToString();
        txtPointReg.Text = config.PointReg.ToString();
        chkIAskAutoPost.Checked = config.IAskAutoPost;
        txtHtmlPath.Text = config.HtmlPath;
        chkOpenUploadFile.Checked = config.OpenUploadFile;
        chkViewUserIP.Checked = config.ViewUserIP;
        // If the stored role's RoleID is not among the bound items, the SelectedValue setter
        // throws ArgumentOutOfRangeException.
        drp_DefaultUserRole.SelectedValue = config.DefaultUserRole.RoleID.ToString();
        chk_AllowReg.Checked = config.AllowReg;
        chk_AutoRegFinish.Checked = config.AutoRegFinish;
        chkMailSendAnswer.Checked = config.MailSendAnswer;
        chkMailSendTimeOut.Checked = config.MailSendTimeOut;
        chk_HasLoginNumber.Checked = config.HasLoginNumber;
        chkEmailgetPwd.Checked = config.EmailGetPwd;
        chkEmailReg.Checked = config.EmailReg;
        chkusecharsplit.Checked = config.UseCharSplit;
        txtEmailFrom.Text = config.EmailFrom;
        txtEmailPassword.Text = config.EmailPassword;
        txtEmailSmtp.Text = config.EmailSmtp;
        txtEmailSmtpPort.Text = config.EmailSmtpPort.ToString();
        txtEmailUserName.Text = config.EmailUserName;
        chkIAskAnswerAutoPost.Checked = config.IAskAnswerAutoPost;
        txtPointAddAnswer.Text = config.PointAddAnswer.ToString();
        txtPointCancelAsk.Text = config.PointCancelAsk.ToString();
        txtPointPrase.Text = config.PointPrase.ToString();
        txtPointShare.Text = config.PointShare.ToString();
        txtPointanonymous.Text = config.Pointanonymous.ToString() ;
        chkOpenPresent.Checked = config.OpenPresent;
        txtRefrushDefaultTime.Text = config.RefrushDefaultTime.ToString();
        // Unlike the role list, this is guarded by FindByValue. An unknown stored value leaves the
        // list's default selection in place instead of throwing.
        if (drpEmailSendPowerUser.Items.FindByValue(config.EmailSendPowerUser.ToString()) != null)
        {
            drpEmailSendPowerUser.Items.FindByValue(config.EmailSendPowerUser.ToString()).Selected = true;
        }
        #endregion
    }

    protected void btn_submit_Click(object sender, EventArgs e)
    {
        #region 提交参数
        // Each assignment changes the config object in place before anything is saved. If an
        // int.Parse further down throws, the earlier assignments stay applied to that object, and
        // UpdateSysConfig is never called.
        config.PauseRegPage = txt_PauseRegPage.Text;
        config.ViewUserIP = chkViewUserIP.Checked;
        config.RegText = txt_RegText.Value;
        // int.Parse throws FormatException on empty or non-numeric text. The same holds for every
        // int.Parse in this method.
        config.UploadSize = int.Parse(txt_UploadSize.Text);
        config.UploadType = txt_UploadType.Text;
        config.UserNameShift = txt_UserNameShift.Text;
        config.UserTextShift = txt_UserTextShift.Text;
        config.WebSiteCopyright = txt_WebSiteCopyright.Text;
        config.WebSiteDescription = txt_WebSiteDescription.Text;
        config.WebSiteLogo = txt_WebSiteLogo.Text;
        config.WebSiteMeta = txt_WebSiteMeta.Text;
        config.WebSiteName = txt_WebSiteName.Text;
        config.WebSiteURL = txt_WebSiteURL.Text;
        // Only the role ID is posted back, so the full role entity is fetched again by that ID
        // before it is stored on config.
        config.DefaultUserRole = Minedor.BusFacade.User_RoleFac.GetEntity(int.Parse(drp_DefaultUserRole.SelectedValue));
        config.AllowReg = chk_AllowReg.Checked;
        config.IAskAutoPost = chkIAskAutoPost.Checked;
        config.AutoRegFinish = chk_AutoRegFinish.Checked;
        config.HasLoginNumber = chk_HasLoginNumber.Checked;
        config.EmailGetPwd = chkEmailgetPwd.Checked;
        config.EmailReg = chkEmailReg.Checked;
        config.EmailFrom = txtEmailFrom.Text;
        config.EmailPassword = txtEmailPassword.Text;
        config.EmailSmtp = txtEmailSmtp.Text;
        config.EmailSmtpPort = int.Parse(txtEmailSmtpPort.Text);
        config.EmailUserName = txtEmailUserName.Text;
        config.MailSendAnswer = chkMailSendAnswer.Checked;
        config.MailSendTimeOut = chkMailSendTimeOut.Checked;
        // The HTML path is made to end in a slash, and the text box is updated so the user sees
        // the stored form. For example, "html" becomes "html/", "html/" is unchanged, and an empty
        // box becomes "/".
        if (!txtHtmlPath.Text.EndsWith("/")) txtHtmlPath.Text = txtHtmlPath.Text + "/";
        config.HtmlPath = txtHtmlPath.Text;
        config.OpenUploadFile = chkOpenUploadFile.Checked;
        config.IaskMaxDay = int.Parse(txtIaskMaxDay.Text);
        config.PointAskMin = int.Parse(txtPointAskMin.Text);
        config.PointIntro = int.Parse(txtPointIntro.Text);
        config.PointLogin = int.Parse(txtPointLogin.Text);
        config.PointReg = int.Parse(txtPointReg.Text);
        config.IAskAnswerAutoPost = chkIAskAnswerAutoPost.Checked;
        config.PointAddAnswer = int.Parse(txtPointAddAnswer.Text);
        config.PointCancelAsk = int.Parse(txtPointCancelAsk.Text);
        config.PointPrase = int.Parse(txtPointPrase.Text);
        config.PointShare = int.Parse(txtPointShare.Text);
        config.Pointanonymous = int.Parse(txtPointanonymous.Text);
        // The selected item's value must parse as an integer. This works only if the list's items
        // were given numeric values.
        config.EmailSendPowerUser = int.Parse(drpEmailSendPowerUser.SelectedValue);
        config.OpenPresent = chkOpenPresent.Checked;
        config.UseCharSplit = chkusecharsplit.Checked;
        config.RefrushDefaultTime = int.Parse(txtRefrushDefaultTime.Text);
        #endregion
        // The bool returned by UpdateSysConfig alone decides which message is shown. The cache is
        // cleared only when it returns true.
        if (config.UpdateSysConfig())
        {
            // Removing the "config" entry from DataCache stops code that reads through that cache
            // from serving the values it held before this save.
            Minedor.ClassLibrary.DataCache.Remove("config");
            label_msg.Text = "更新成功";
            // The client-side alert is registered only on success. A failure shows only the label
            // text.
            RegClientAlert("更新成功");
        }
        else
        {
            label_msg.Text = "更新失败";
        }
    }

    /// <summary>
    /// Sends a test mail with the SMTP host, port, credentials and address typed in the form, so
    /// unsaved settings can be tried before submitting.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            string body = "测试邮件信息,测试成功";
            string subject = "邮件发送测试";
            System.Net.Mail.SmtpClient sc = new System.Net.Mail.SmtpClient();
            // SSL is switched off, so the server and port entered must accept a plain connection.
            sc.EnableSsl = false;
            sc.Host = txtEmailSmtp.Text;
            // A non-numeric port throws here. The catch below reports it like any other failure.
            sc.Port = int.Parse(txtEmailSmtpPort.Text);
            sc.Credentials = new System.Net.NetworkCredential(txtEmailUserName.Text, txtEmailPassword.Text);
            System.Net.Mail.MailMessage m = new System.Net.Mail.MailMessage();
            m.From = new System.Net.Mail.MailAddress(txtEmailFrom.Text);
            // The message is sent to the From address itself, so the mailbox being configured is
            // the one that should receive it.
            m.To.Add(txtEmailFrom.Text);
            m.Subject = subject;
            m.IsBodyHtml = true;
            // Body and subject are both encoded as GB2312, the same encoding used for the Chinese
            // subject and body text.
            m.BodyEncoding = System.Text.Encoding.GetEncoding("GB2312") ;
            m.SubjectEncoding = System.Text.Encoding.GetEncoding("GB2312");
            // Sender comes from the saved config.EmailFrom, while From and To come from the text
            // box. The two differ whenever the address has been edited but not yet saved.
            m.Sender = new System.Net.Mail.MailAddress(config.EmailFrom);
            m.Body = body;
            sc.Send(m);
            lbmailstate.Text = "邮件已发送.请检查您的发送邮箱是否已收到邮件";
        }
        catch (System.Exception ex)
        {
            // Any exception, whether from parsing, an invalid address or the SMTP exchange, ends
            // the test, and its message is shown in place of the success text.
            lbmailstate.Text = ex.Message;
        }
    }
}
