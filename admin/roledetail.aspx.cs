/*
 * Adds or edits a user role: its name, title picture path and a comma-separated list of rights
 * chosen from a check box list. The roleid query value selects edit mode. On first load the rights
 * list is bound before the stored selection is applied, because ticking needs the items to exist.
 * On submit the role is inserted or updated through User_RoleRul and, on success, the browser goes
 * back to the role list. The picture upload saves the file and writes its relative path into the
 * text box that submit saves.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.ClassLibrary;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_roledetail : AdminPage
{
    /// <summary>
    /// Zero means a new role; any other value is the ID of the role being edited.
    /// </summary>
    private int roleid = 0;

    /// <summary>
    /// 角色分类添加，修改
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("rolelist");
        if (Request.QueryString["roleid"] != null) roleid = int.Parse(Request.QueryString["roleid"].ToString());
        if (!IsPostBack) InitData();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitData()
    {
        BindOther();
        if (roleid == 0)
        {
            lblInfo.Text = "新增角色";
        }
        else
        {
            User_Role th = User_RoleFac.GetEntity(roleid);
            txtName.Text = th.Name;
            if (th.Model != null && th.Model != "")
            {
                // Model holds the rights as values joined by commas, as GetRightChecked builds
                // them.
                string[] model = th.Model.Split(',');
                RBind.BindCheckedCheckBoxList(chklstModel, model);
            }

            lblInfo.Text = "编辑角色：" + th.Name;
            txt_titlepic.Text = th.TitlePic;
        }
    }

    /// <summary>
    /// 绑定其他数据
    /// </summary>
    private void BindOther()
    {
        DataTable dt = User_RightFac.GetList();
        RBind.BindCheckBoxList(chklstModel, dt, "Name", "Right");
    }

    /// <summary>
    /// 确认修改
    /// </summary>
    protected void btnPost_Click(object sender, EventArgs e)
    {
        if (txtName.Text.Trim() == "" || txtName.Text.Trim() == "")
        {
            string msg = "角色名称不能为空！";
            this.RegClientAlert(msg);
        }
        else
        {
            // Both branches copy the same three fields; the edit branch loads the stored entity
            // first so fields this form does not touch keep their values.
            User_RoleRul th = new User_RoleRul();
            User_Role ent;
            if (roleid == 0)
            {
                ent = new User_Role();
                ent.Name = txtName.Text.Trim();
                ent.TitlePic = this.txt_titlepic.Text;
                ent.Model = GetRightChecked();

                if (th.InsertEntity(ent))
                {
                    lblMsg.Text = "添加角色成功";

                    // The alert runs before the redirect, so the user sees the message and then
                    // lands on rolelist.aspx.
                    RegClientScript("success", "<script language='javascript'>alert('添加角色成功！');" +
                        "window.location.replace('rolelist.aspx');</script>");
                }
                else
                    lblMsg.Text = "添加角色失败";
            }
            else
            {
                ent = User_RoleFac.GetEntity(roleid);
                ent.Name = txtName.Text.Trim();
                ent.TitlePic = this.txt_titlepic.Text;
                ent.Model = GetRightChecked();
                if (th.UpdateEntity(ent))
                {
                    lblMsg.Text = "编辑角色成功";

                    RegClientScript("success", "<script language='javascript'>alert('编辑角色成功！');" +
                        "window.location.replace('rolelist.aspx');</script>");
                }
                else
                    lblMsg.Text = "编辑角色失败";

            }
        }
    }

    /// <summary>
    /// 获取选中的权限
    /// </summary>
    /// <returns></returns>
    private string GetRightChecked()
    {
        string model = "";
        foreach (ListItem item in chklstModel.Items)
        {
            // A comma goes before each value, so "a" and "b" give ",a,b"; the first character is
            // then dropped, giving "a,b". With nothing ticked the result is "".
            if (item.Selected) model += "," + item.Value;
        }
        if (model.Length > 0)
            model = model.Substring(1);

        return model;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            DateTime temp = System.DateTime.Now;
            // The variable filetype holds a timestamp such as 20240101093000, which names the
            // saved file.
            String filetype = temp.ToString("yyyyMMddHHmmss");
            // GetExtension returns ".JPG" for "x.JPG"; trimming the dot and lowercasing gives
            // "jpg".
            String tupian = System.IO.Path.GetExtension(file_titlepic.PostedFile.FileName).TrimStart('.').ToLower();
            String WJM = "~/headpic/gradepic/" + filetype + "." + tupian;

            if ((tupian != ("jpg")) && (tupian != ("gif")) && (tupian != ("png")))   //判断文件类型
            {
                
                this.upload_msg.Text = "只持格式:jpg,gif,png";
                return;
            }

            // Integer division truncates, so 513,023 bytes (500.99 KB) passes and 513,024 bytes is
            // rejected.
            if (500 < file_titlepic.PostedFile.ContentLength / 1024)  //判断文件大小
            {
                
                this.upload_msg.Text = "上传文件超过大小限制最大500k";
                return;
            }

            file_titlepic.PostedFile.SaveAs(Server.MapPath(WJM));

            this.upload_msg.Text = "上传成功";
            // The saved text leaves out "~/", so the stored path is relative, unlike the one
            // passed to MapPath.
            this.txt_titlepic.Text = "headpic/gradepic/" + filetype + "." + tupian;

        }
        catch (Exception ex)
        {
            this.upload_msg.Text = "上传失败" + ex.ToString();

        }
    }
}
