/*
 * Adds or edits a user grade with a name, a point value and a picture path; a gradeid of 0 means
 * add. btnPost_Click checks the inputs, inserts or updates, and on success registers a script that
 * alerts and replaces the page with the grade list. Button1_Click uploads a grade picture and puts
 * its relative path in txt_gradepic, so a later save stores it.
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
public partial class admin_usergradedetail : Minedor.UICode.AdminPage
{
    /// <summary>
    /// This field is not kept across requests, so Page_Load sets it again on every request before
    /// any click handler reads it.
    /// </summary>
    int gradeid = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("usergradelist");
        if (Request.QueryString["gradeid"] != null)
            gradeid = int.Parse(Request.QueryString["gradeid"].ToString());
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        if (gradeid == 0)
        {
            lblInfo.Text = "新增用户等级";

        }
        else
        {
            User_Grade entity = User_GradeFac.GetEntity(gradeid);

            txtName.Text = entity.Name;
            txtPoint.Text = entity.Point.ToString();
            txt_gradepic.Text=entity.SignPic;
            lblInfo.Text = "编辑用户等级：" + entity.Name;
        }
    }

    protected void btnPost_Click(object sender, EventArgs e)
    {
        // Both the name and the point text must be non-blank before anything is saved.
        if (txtName.Text.Trim() == "" || txtPoint.Text.Trim() == "")
        {
            string jsAlert = "等级名称不能为空！";
            RegClientAlert(jsAlert);
            return;
        }
        User_GradeRul rul = new User_GradeRul();
        User_Grade entity;
        if (gradeid == 0)
        {
            entity = new User_Grade();
            entity.Name = txtName.Text.Trim();
            // int.Parse throws on non-numeric point text, and nothing here catches it.
            entity.Point = int.Parse(txtPoint.Text.Trim());
            entity.SignPic= txt_gradepic.Text;
            if (rul.InsertEntity(entity))
            {
                lblMsg.Text = "新增用户等级成功";
                RegClientScript("success", "<script language='javascript'>alert('新增用户等级成功！');window.location.replace('usergradelist.aspx');</script>");
            }
            else
                lblMsg.Text = "新增用户等级失败";
        }
        else
        {
            // Edit reloads the stored grade so any fields not on this form are kept.
            entity = User_GradeFac.GetEntity(gradeid);
            entity.Name = txtName.Text.Trim();
            entity.Point = int.Parse(txtPoint.Text.Trim());
            entity.SignPic = txt_gradepic.Text;
            if (rul.UpdateEntity(entity))
            {
                lblMsg.Text = "编辑用户等级成功";
                // location.replace swaps the list in for the current history entry, so going back
                // does not return to this form.
                RegClientScript("success", "<script language='javascript'>alert('编辑用户等级成功！');window.location.replace('usergradelist.aspx');</script>");

            }
            else
                lblMsg.Text = "编辑用户等级失败";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            DateTime flUploadTime = System.DateTime.Now;
            // The file name is the upload time down to the second, 14 digits.
            string strFlName2 = flUploadTime.ToString("yyyyMMddHHmmss");
            // The extension is lowercased and has its dot removed, so "Photo.PNG" gives "png" and
            // passes the check below.
            string strExt = System.IO.Path.GetExtension(file_titlepic.PostedFile.FileName).TrimStart('.').ToLower();
            string strFlPath2 = "~/headpic/gradepic/" + strFlName2 + "." + strExt;
            if (strExt != "jpg" && strExt != "gif" && strExt != "png")
            {
                upload_msg.Text = "只持格式:jpg,gif,png";
                return;
            }
            // Integer division means 513023 bytes gives 500 and is accepted, while 513024 bytes
            // gives 501 and is rejected.
            if ((file_titlepic.PostedFile.ContentLength / 1024) > 500)
            {
                upload_msg.Text = "上传文件超过大小限制最大500k";
                return;
            }
            file_titlepic.PostedFile.SaveAs(Server.MapPath(strFlPath2));
            upload_msg.Text = "上传成功";
            // The path is stored without the "~/" prefix, so it is relative to the application
            // root.
            txt_gradepic.Text = "headpic/gradepic/" + strFlName2 + "." + strExt;
        }
        catch (Exception ex)
        {
            // Any exception, including one from a missing file, shows its full text in the
            // message.
            upload_msg.Text = "上传失败" + ex.ToString();
        }
    }
}
