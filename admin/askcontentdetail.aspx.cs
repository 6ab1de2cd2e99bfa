/*
 * Admin page for creating or editing one question record. On first load it fills the category and
 * status lists, then either clears the form for a new entry or loads the record named by the id
 * parameter. Saving copies every form field onto the entity, inserts or updates it, and asks the
 * site to refresh the question's static page. A new record can also trigger an invitation email to
 * the named expert user, and a separate button resends that email for an existing record.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Minedor.BusFacade;
using Minedor.Entity;
using FredCK.FCKeditorV2;
using System.Net.Mail;
using Minedor.ClassLibrary;
using System.Text;
using Minedor.UICode;
using Minedor.BusRule;
using System.Net;
using Minedor.Common;

public partial class admin_askcontentdetail : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The "askmng" right is checked before any binding or saving on every request, postbacks
        // included.
        base.checkadminRight("askmng");

        // The editor base paths are rebuilt on every request because they are not restored from
        // postback data; with setuppath "site/" this gives "/site/FckEditorv2/".
        this.txtBestAnswer.BasePath = "/" + setuppath + "FckEditorv2/";
        this.txtAskContent.BasePath = "/" + setuppath + "FckEditorv2/";
        this.txtComment.BasePath = "/" + setuppath + "FckEditorv2/";
        // Binding only on the first load keeps postback values from being overwritten by stored
        // data before the click handlers read them.
        if (!IsPostBack) this.InitData();
    }

    #region 初始化数据
    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {


        // The lists must be bound before BindList, because BindList can only select a category or
        // status that already exists as a list item.
        this.BindOther();
        this.BindList();
    }

    #endregion

    private void BindOther()
    {

        RBind.BindDropDownList(drpAskCat, Iask_CatFac.GetTreeListForDrpListIask(), "IaskCatName", "IaskCatID");

        DataTable dtTemp = DictionaryRul.GetIAskContentStatuDictionaryList();
        RBind.BindDropDownList(drpAskState, dtTemp, "KeyName", "KeyValue");

    }

    private void BindList()
    {
        // With no id the page is in add mode, and the resend button is hidden because there is no
        // saved record to point the email link at.
        if (Request["id"] == null)
        {
            lb_title.Text = "添加提问信息";
            this.Button2.Visible = false;
        }
        else
        {
            //取实体类
            IAskContent entity;
            entity = IAskContentFac.GetEntity(Request.QueryString["id"]);

            //基本信息

            lb_title.Text = "修改提问信息";

            #region 控件绑定

            this.txtAnswerUserName.Text = entity.AnswerUserName;
            this.txtAskContent.Value = entity.AskContent;
            // Setting SelectedValue to a value missing from the list throws, so a stored category
            // or status that no longer exists leaves the default selection.
            if (drpAskCat.Items.FindByValue(entity.AskClass) != null)
            {
                drpAskCat.SelectedValue = entity.AskClass;
            }
            this.txtAskIntegral.Text = entity.AskIntegral.ToString();
            // Dates are shown with the current culture's format, and Button1_Click parses them
            // back with DateTime.Parse under the same culture.
            this.txtAskTime.Text = entity.AskTime.ToString();
            if (drpAskState.Items.FindByValue(entity.AskState.ToString()) != null)
            {
                drpAskState.SelectedValue = entity.AskState.ToString();
            }

            this.txtAskTitle.Text = entity.AskTitle;
            this.txtBestAnswer.Value = entity.BestAnswer;
            this.txtLastUpdate.Text = entity.LastUpdate.ToString();
            this.txtPowerUserName.Text = entity.PowerUserName;
            this.txtComment.Value = entity.Comment;
            this.txtUserName.Text = entity.UserName;
            this.txtViewCount.Text = entity.ViewCount.ToString();
            this.txtVoteNo.Text = entity.VoteNo.ToString();
            this.txtVoteYes.Text = entity.VoteYes.ToString();
            this.chkAdminIntro.Checked = entity.IsTitle;
            this.chkIsOverHidden.Checked = entity.IsOverClose;
            this.chkIsDel.Checked = entity.DelFlag;




            this.Button1.Text = "修改提问";
            #endregion
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // An existing record is reloaded rather than built fresh, so any stored fields not shown
        // on this form keep their values when it is updated.
        IAskContent entity;
        if (Request["id"] == null)
        {
            entity = new IAskContent();
        }
        else
        {
            entity = IAskContentFac.GetEntity(Request.QueryString["id"]);
        }
        entity.AnswerUserName = this.txtAnswerUserName.Text;
        entity.AskContent = this.txtAskContent.Value;
        entity.AskClass = this.drpAskCat.SelectedValue;
        // int.Parse and DateTime.Parse throw on empty or malformed text, and nothing here catches
        // that, so the request fails before anything is saved.
        entity.AskIntegral = int.Parse(this.txtAskIntegral.Text);
        entity.AskTime = DateTime.Parse(this.txtAskTime.Text);
        entity.AskState = int.Parse(this.drpAskState.SelectedValue);
        entity.AskTitle = this.txtAskTitle.Text;
        entity.BestAnswer = this.txtBestAnswer.Value;
        entity.LastUpdate = DateTime.Parse(this.txtLastUpdate.Text);
        entity.PowerUserName = this.txtPowerUserName.Text;
        entity.Comment = this.txtComment.Value;
        entity.UserName = this.txtUserName.Text;
        entity.ViewCount = int.Parse(this.txtViewCount.Text);
        entity.VoteNo = int.Parse(this.txtVoteNo.Text);
        entity.VoteYes = int.Parse(this.txtVoteYes.Text);
        entity.IsTitle = this.chkAdminIntro.Checked;
        entity.IsOverClose = this.chkIsOverHidden.Checked;
        entity.DelFlag = this.chkIsDel.Checked;


        IAskContentRul entityrul = new IAskContentRul();

        if (Request["id"] == null)
        {
            //发邮件通知回答
            string tip = "";


            // The insert runs before the email is built, so the email goes out only after the
            // record has been stored.
            entityrul.InsertEntity(entity);

            #region 发送邮件
            // EmailSendPowerUser 0 turns the invitation off, 2 also appends the question text to
            // the body, and any other nonzero value sends the template alone.
            if (this.config.EmailSendPowerUser != 0)
            {
                //发送给专家用户
                if (entity.PowerUserName.Trim() != "")
                {
                    User_Mst userentity = User_MstFac.GetEntity(entity.PowerUserName.Trim());
                    // A user with an empty Mail address takes the same branch as a missing user
                    // and gets the same message.
                    if (userentity.IsEmpty == false && userentity.Mail != "")
                    {
                        // Any exception from building or sending the mail only changes the tip,
                        // and the inserted record stays in place.
                        try
                        {
                            //获取信件内容
                            MailTemplate mailtemplate = MailTemplateFac.BulidmailContent("M00003", userentity.Username, "", this.config.WebSiteURL + @"/iaskdetail.aspx?id=" + entity.AskContentID);
                            string strMailContent = mailtemplate.MailContent;
                            string strMailTitle = mailtemplate.MailTitle;
                            if (this.config.EmailSendPowerUser == 2)
                            {
                                // The title and the editor's HTML content are concatenated into
                                // the HTML body as they are.
                                strMailContent = strMailContent + "<b>提问信息</b><br><p style='font-size:14px'>" + txtAskTitle.Text + "</p><p>" + txtAskContent.Value + "</p>";
                            }
                            //发送邮件
                            SmtpClient email = new SmtpClient();
                            email.EnableSsl = false;
                            email.Host = config.EmailSmtp;//SMTP服务器host
                            email.Port = config.EmailSmtpPort;//SMTP服务器端口
                            email.Credentials = new NetworkCredential(config.EmailUserName, config.EmailPassword);//你的邮箱账户和密码
                            //邮件信息
                            MailMessage mm = new MailMessage();
                            mm.From = new MailAddress(config.EmailFrom);//发件人地址
                            mm.To.Add(userentity.Mail);//收件人地址
                            mm.Subject = strMailTitle;//信息主题
                            mm.IsBodyHtml = true;//支持HTML格式
                            // Body and subject are both encoded as GB2312.
                            mm.BodyEncoding = Encoding.GetEncoding("GB2312");//信件编码
                            mm.SubjectEncoding = Encoding.GetEncoding("GB2312");//主题编码
                            mm.Sender = new MailAddress(config.EmailFrom);//发件人地址
                            mm.Body = strMailContent;//信件内容
                            email.Send(mm);
                            tip = ", 已向专家团发送回答邀请";
                        }
                        catch
                        {
                            tip = ", 向专家团发送回答邀请失败";
                        }
                    }
                    else
                    {
                        tip = " , 专家团用户不存在";
                    }

                }
            }
            #endregion
            // The label emits a script that confirms success, shows the tip, and on OK goes back
            // to the question list.
            lblMsg.Text = "<script>if(confirm('添加提问成功," + tip + ",是否返回提问列表')){window.location='iaskcontentlist.aspx';}</script>";


        }
        else
        {
            // If the update returns false, no message is set and the refresh below still runs.
            if (entityrul.UpdateEntity(entity))
            {
                lblMsg.Text = "<script>if(confirm('修改提问成功,是否返回提问列表')){window.location='iaskcontentlist.aspx';}</script>";
            }
        }
        //刷新静态页

        if (!RequestHandle.sendrequest("/" + setuppath + "iaskdetail.aspx?id=" + entity.AskContentID.ToString() + "&act=refresh"))
        {
            // The error text is appended after any script already in the label, so both are shown.
            lblMsg.Text += "刷新静态页出错";
        }

    }
    //向专家团发送邮件
    protected void Button2_Click(object sender, EventArgs e)
    {

        #region 发送邮件
        string tip;
        // The recipient comes from the current text box, not the stored record, so an unsaved
        // change to the expert name is used.
        User_Mst userentity = User_MstFac.GetEntity(this.txtPowerUserName.Text.Trim());
        if (userentity.IsEmpty == false && userentity.Mail != "")
        {
            try
            {
                //获取信件内容
                MailTemplate mailtemplate = MailTemplateFac.BulidmailContent("M00003", userentity.Username, "", this.config.WebSiteURL + @"/iaskdetail.aspx?id=" + Request["id"]);
                string strMailContent = mailtemplate.MailContent;
                string strMailTitle = mailtemplate.MailTitle;
                if (this.config.EmailSendPowerUser == 2)
                {
                    strMailContent = strMailContent + "<b>提问信息</b><br><p style='font-size:14px'>" + txtAskTitle.Text + "</p><p>" + txtAskContent.Value + "</p>";
                }
                //发送邮件
                SmtpClient email = new SmtpClient();
                email.EnableSsl = false;
                email.Host = config.EmailSmtp;//SMTP服务器host
                email.Port = config.EmailSmtpPort;//SMTP服务器端口
                email.Credentials = new NetworkCredential(config.EmailUserName, config.EmailPassword);//你的邮箱账户和密码
                //邮件信息
                MailMessage mm = new MailMessage();
                mm.From = new MailAddress(config.EmailFrom);//发件人地址
                mm.To.Add(userentity.Mail);//收件人地址
                mm.Subject = strMailTitle;//信息主题
                mm.IsBodyHtml = true;//支持HTML格式
                mm.BodyEncoding = Encoding.GetEncoding("GB2312");//信件编码
                mm.SubjectEncoding = Encoding.GetEncoding("GB2312");//主题编码
                mm.Sender = new MailAddress(config.EmailFrom);//发件人地址
                mm.Body = strMailContent;//信件内容
                email.Send(mm);
                tip = " 已向专家团发送回答邀请";
            }
            catch
            {
                tip = " 向专家团发送回答邀请失败";
            }
        }
        else
        {
            tip = "  专家团用户不存在";
        }
        // Only a plain status message is shown here, with no redirect prompt.
        this.lblMsg.Text = tip;
        #endregion
    }
}
