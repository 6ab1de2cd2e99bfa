/*
 * Adds or edits one member account, depending on the username query value. A non-empty value loads
 * that member into the form and a save updates it; without one the form starts blank and a save
 * inserts. The name field is set on every request, so btnPost_Click can choose Add or Modify on
 * postback. BindOther fills the province and role lists before InitData selects the member's
 * values in them. Password and answer are shown as eight asterisks and are only re-encrypted on
 * save when that text was changed. A separate upload button stores a head picture under ~/headpic
 * and puts its file name in txt_titlepic for the next save.
 */
using System;
using System.Data;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_userdetail : Minedor.UICode.AdminPage
{
    /// <summary>
    /// Empty means add mode; it is read again from the query string on every request.
    /// </summary>
    private string name = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("userdetail");
        if (Request.QueryString["username"] != null)
            name = Request.QueryString["username"].ToString();

        if (!Page.IsPostBack)
            InitData();
    }

    private void InitData()
    {
        // The lists must be bound first so the member's province and role can be selected in them.
        BindOther();
        if (name != "")
        {
            User_Mst entity = User_MstFac.GetEntity(name);
            txtUsername.Text = entity.Username;
            // Head holds only a file name; the image path is built by prefixing ~/headpic/,
            // matching what the upload writes into txt_titlepic.
            if (entity.Head != "") Image1.ImageUrl = "~/headpic/" + entity.Head;
            txt_titlepic.Text = entity.Head;

            // FindByValue returns null when the role id is not in the list, and the default
            // selection stays.
            if (drpRuleID.Items.FindByValue(entity.RoleID.ToString()) != null)
            {
                drpRuleID.Items.FindByValue(entity.RoleID.ToString()).Selected = true;
            }
            txtNominater.Text = entity.Nominater;
            txtMail.Text = entity.Mail;

            // Placeholder text. Modify compares against this exact string to tell whether the
            // password was changed, so the two must stay equal.
            txtLoginPwd.Text = "********";

            txtQuestion.Text = entity.Question;
            txtAnswer.Text = "********";

            lblTaskSignNum.Text = entity.TaskSignNum.ToString();
            lblTaskJoinNum.Text = entity.TaskJoinNum.ToString();
            lblTaskPublishNum.Text = entity.TaskPublishNum.ToString();
            txtEPoint.Text = entity.EPoint.ToString();

            txtHomePage.Text = entity.HomePage;
            txtMSN.Text = entity.MSN;
            txtQQ.Text = entity.QQ;
            chkIsKeepSecret.Checked = entity.IsKeepSecret.ToString() == "1" ? true : false;
            txtRemark.Text = entity.Remark;

            // When the stored date equals the fixed value checked here, dashes are shown instead
            // of a time.
            lblRegTime.Text = entity.RegTime.ToString("yyyy-MM-dd") == "2001-01-01" ? "----" : entity.RegTime.ToString("yyyy-MM-dd HH:mm");
            lblLoginTime.Text = entity.LoginTime.ToString("yyyy-MM-dd") == "2001-01-01" ? "----" : entity.LoginTime.ToString("yyyy-MM-dd HH:mm");
            lblLoginTimes.Text = entity.LoginTimes.ToString();

            if (drpAuditState.Items.FindByValue(entity.AuditState.ToString()) != null) drpAuditState.Items.FindByValue(entity.AuditState.ToString()).Selected = true;
            chkIsAdmin.Checked = entity.IsAdmin;
            chkIsForbidden.Checked = entity.IsForbidden;
            chkadminintro.Checked = entity.AdminIntro;
            if (entity.Province != null)
            {
                // Setting SelectedValue to a value not in the list throws; the empty catch leaves
                // the current selection in place.
                try
                {
                    drpprovince.SelectedValue = entity.Province;
                }
                catch
                { }
                if (drpcity != null)
                {
                    // The city list depends on the province, so it is filled here from the
                    // member's province rather than in BindOther.
                    drpcity.DataSource = Minedor.BusRule.commRul.getCityTB(entity.Province);
                    drpcity.DataValueField = "city_ID";
                    drpcity.DataTextField = "citychineseName";
                    drpcity.DataBind();
                    drpcity.Items.Insert(0, new System.Web.UI.WebControls.ListItem("未设定", ""));
                    if (entity.City != null)
                    {
                        try
                        {
                            drpcity.SelectedValue = entity.City;
                        }
                        catch
                        { }
                    }
                }
            }
            lblInfo.Text = "编辑新会员";
            txtUsername.Enabled = false;
            //保护
            if (name == "admin")
            {
                // The account named admin is forced to show as administrator and not forbidden,
                // and both boxes are disabled on this form.
                chkIsAdmin.Checked = true;
                chkIsAdmin.Enabled = false;
                chkIsForbidden.Checked = false;
                chkIsForbidden.Enabled = false;
            }
        }
        else
        {
            lblInfo.Text = "添加会员";
        }

    }

    private void BindOther()
    {
        if (drpprovince != null)
        {
            drpprovince.DataSource = Minedor.BusRule.commRul.getProvinceTB();
            drpprovince.DataValueField = "province_ID";
            drpprovince.DataTextField = "provincechineseName";
            drpprovince.DataBind();
            drpprovince.Items.Insert(0, new System.Web.UI.WebControls.ListItem("未设定", ""));
            // A province change is handled in the browser by the script function selectchange,
            // called with the chosen value.
            drpprovince.Attributes["onchange"] = "selectchange(this.value)";
        }
        DataTable dt = User_RoleFac.GetList();
        Minedor.ClassLibrary.RBind.BindDropDownList(drpRuleID, dt, "Name", "RoleID");

        // Add-mode defaults; InitData overwrites them when a member is loaded.
        lblRegTime.Text = DateTime.Now.ToShortDateString();
        Image1.ImageUrl = "~/headpic/~no_photo.jpg";
    }
    protected void btnPost_Click(object sender, EventArgs e)
    {
        if (name == "")
            Add();
        else
            Modify();
    }

    private void Add()
    {
        // IsEmpty tells whether the name is taken. The lookup uses the trimmed name, while the
        // insert below also lowercases it.
        User_Mst entity = User_MstFac.GetEntity(txtUsername.Text.Trim());
        if (!entity.IsEmpty)
        {
            lblMsg.Text = "该用户名已经存在，请换用其他名称";
            RegClientAlert("该用户名已经存在，请换用其他名称");
        }
        else
        {
            entity = new User_Mst();
            entity.Username = txtUsername.Text.Trim().ToLower();
            entity.RoleID = int.Parse(drpRuleID.SelectedValue);
            // An empty password falls back to the username, so a member added as tom with no
            // password gets the encrypted form of tom.
            entity.LoginPwd = Minedor.BusRule.commRul.Encrypt(txtLoginPwd.Text.Trim() == "" ? entity.Username : txtLoginPwd.Text.Trim());
            entity.Nominater = txtNominater.Text.Trim();
            entity.Mail = txtMail.Text.Trim();
            entity.Question = txtQuestion.Text.Trim();
            entity.Answer = Minedor.BusRule.commRul.Encrypt(txtAnswer.Text.Trim());

            entity.GetMoneyID = -1;
            entity.EPoint = int.Parse(txtEPoint.Text.Trim());
            entity.HomePage = txtHomePage.Text.Trim();
            entity.Head = txt_titlepic.Text;
            entity.MSN = txtMSN.Text.Trim();
            entity.QQ = txtQQ.Text.Trim();
            entity.IsKeepSecret = byte.Parse(chkIsKeepSecret.Checked ? "1" : "0");
            entity.Remark = txtRemark.Text.Trim();
            entity.AuditState = short.Parse(drpAuditState.SelectedValue);
            // The auditor and time are recorded only when the member is created already in state
            // 1.
            if (entity.AuditState == 1)
            {
                entity.Auditer = Minedor.Common.FormsAuthHandle.GetUsername();
                entity.AuditTime = DateTime.Now;
            }
            entity.IsAdmin = chkIsAdmin.Checked;
            entity.IsForbidden = chkIsForbidden.Checked;
            //顾问
            entity.AdminIntro = chkadminintro.Checked;

            // Reads the raw posted value rather than the control's selection; a missing or empty
            // value is stored as an empty string.
            if (Request.Form["drpprovince"] != null && Request.Form["drpprovince"] != "")
            {
                entity.Province = Request.Form["drpprovince"];
            }
            else
            {
                entity.Province = "";
            }
            if (Request.Form["drpcity"] != null && Request.Form["drpcity"] != "")
            {
                entity.City = Request.Form["drpcity"];
            }
            else
            {
                entity.City = "";
            }
            User_MstRul rul = new User_MstRul();
            if (rul.InsertEntity(entity))
            {
                lblMsg.Text = "添加新会员成功";
                RegClientScript("success", "<script language='javascript'>alert('添加新会员成功！');window.location.replace('userlist.aspx');</script>");
            }
            else
            {
                lblMsg.Text = "添加新会员失败";
            }
        }
    }
    private void Modify()
    {
        // The stored record is loaded first, so fields this form does not set keep their saved
        // values.
        User_Mst entity = User_MstFac.GetEntity(txtUsername.Text.Trim());
        entity.RoleID = int.Parse(drpRuleID.SelectedValue);
        // The password is re-encrypted only when the box differs from the placeholder; clearing it
        // sets the password to the username, as in Add.
        if (txtLoginPwd.Text != "********")
        {
            entity.LoginPwd = Minedor.BusRule.commRul.Encrypt(txtLoginPwd.Text.Trim() == "" ? entity.Username : txtLoginPwd.Text.Trim());
        }

        entity.Nominater = txtNominater.Text.Trim();
        entity.Mail = txtMail.Text.Trim();
        entity.Question = txtQuestion.Text.Trim();
        if (txtAnswer.Text != "********") entity.Answer = Minedor.BusRule.commRul.Encrypt(txtAnswer.Text.Trim());
        entity.EPoint = int.Parse(txtEPoint.Text.Trim());

        entity.HomePage = txtHomePage.Text.Trim();
        entity.Head = txt_titlepic.Text;
        entity.MSN = txtMSN.Text.Trim();
        entity.QQ = txtQQ.Text.Trim();
        entity.IsKeepSecret = byte.Parse(chkIsKeepSecret.Checked ? "1" : "0");
        entity.Remark = txtRemark.Text.Trim();

        // The auditor and time are stamped only on a change into state 1. Resaving an already
        // audited member keeps the first auditor, and any other choice just sets the state.
        if (entity.AuditState != 1 && drpAuditState.SelectedValue == "1")
        {
            entity.AuditState = 1;
            entity.Auditer = Minedor.Common.FormsAuthHandle.GetUsername();
            entity.AuditTime = DateTime.Now;
        }
        else
        {
            entity.AuditState = short.Parse(drpAuditState.SelectedValue);
        }

        if (Request.Form["drpprovince"] != null && Request.Form["drpprovince"] != "")
        {
            entity.Province = Request.Form["drpprovince"];
        }
        else
        {
            entity.Province = "";
        }

        if (Request.Form["drpcity"] != null && Request.Form["drpcity"] != "")
        {
            entity.City = Request.Form["drpcity"];
        }
        else
        {
            entity.City = "";
        }
        entity.IsAdmin = chkIsAdmin.Checked;
        entity.IsForbidden = chkIsForbidden.Checked;
        //顾问
        entity.AdminIntro = chkadminintro.Checked;
        User_MstRul rul = new User_MstRul();
        if (rul.UpdateEntity(entity))
        {
            lblMsg.Text = "编辑会员资料成功";
            RegClientScript("success", "<script language='javascript'>alert('编辑会员成功！');window.location.replace('userlist.aspx');</script>");
        }
        else
        {
            lblMsg.Text = "编辑会员失败";
        }
    }

    #region  上传文件处理
    /// <summary>
    /// 上传文件
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            DateTime dt3 = DateTime.Now;
            string time3 = dt3.ToString("yyyyMMddHHmmss");
            // The extension is lowercased without its dot, so Photo.JPG gives jpg.
            string backname = System.IO.Path.GetExtension(file_titlepic.PostedFile.FileName).TrimStart('.').ToLower();
            // The file name is the current time to the second plus the extension.
            string diccstr = "~/headpic/" + time3 + "." + backname;
            if (backname != "jpg" && backname != "gif" && backname != "png")
            {
                upload_msg.Text = "只持格式:jpg,gif,png";
                return;
            }
            // Integer division counts whole kilobytes: 512,999 bytes gives 500 and passes, while
            // 513,024 bytes gives 501 and is rejected.
            if (500 < file_titlepic.PostedFile.ContentLength / 1024)
            {
                upload_msg.Text = "上传文件超过大小限制最大500k";
                return;
            }

            file_titlepic.PostedFile.SaveAs(Server.MapPath(diccstr));
            upload_msg.Text = "上传成功";
            // Only the file name is kept here; Add or Modify saves it as Head when the form is
            // posted.
            txt_titlepic.Text = time3 + "." + backname;


        }
        catch (Exception ex)
        {
            upload_msg.Text = "上传失败" + ex.ToString();
        }
    }
    #endregion
}
