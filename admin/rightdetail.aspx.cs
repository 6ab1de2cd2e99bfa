/*
 * Adds or edits one permission keyword record. An empty right query-string value means insert.
 * Otherwise, the record with that key fills the form on first load and is fetched again on save.
 * Editing disables the keyword box, so an update changes only the name. A successful save alerts
 * in the browser and replaces the location with rightlist.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Minedor.ClassLibrary;
using Minedor.BusFacade;
using Minedor.Entity.PPage;
using Minedor.BusRule;
using Minedor.Common;
using Minedor.Entity;

public partial class admin_rightdetail : AdminPage
{
    /// <summary>
    /// Key of the record being edited, read on every request so that postbacks keep the mode; empty
    /// means a new record.
    /// </summary>
    private string right = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before anything else, so the rightdetail permission is checked on postbacks too.
        this.checkadminRight("rightdetail");
        if (Request.QueryString["right"] != null)
            right = Request.QueryString["right"].ToString();
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        if (right == "")
        {
            this.lblInfo.Text = "新增权限关键字";
        }
        else
        {
            User_Right ur = User_RightFac.GetEntity(right);
            this.txtRight.Text = ur.Right;
            this.txtName.Text = ur.Name;
            this.txtRight.Enabled = false;
            this.lblInfo.Text = "编辑权限关键字：" + ur.Name;
        }
    }

    protected void btnPost_Click(object sender, EventArgs e)
    {
        // Trimming before the check makes whitespace-only input count as empty and triggers a
        // client alert.
        if (this.txtRight.Text.Trim() == "" || this.txtName.Text.Trim() == "")
        {
            string msg = "权限名称或权限关键字不能为空！";
            this.RegClientAlert(msg);
            return;
        }
        User_RightRul ur = new User_RightRul();
        User_Right entity;
        if (right == "")
        {
            entity = new User_Right();
            entity.Right = this.txtRight.Text.Trim();
            entity.Name = this.txtName.Text.Trim();
            if (ur.InsertEntity(entity))
            {
                this.lblMsg.Text = "添加权限关键字成功";
                this.RegClientScript("success", "<script language='javascript'>alert('添加权限关键字成功！');window.location.replace('rightlist.aspx');</script>");
            }
            else
                this.lblMsg.Text = "添加权限关键字失败";
        }
        else
        {
            // The stored entity is reloaded instead of built from the form, so Right keeps its
            // saved value and only Name is overwritten.
            entity = User_RightFac.GetEntity(right);
            entity.Name = this.txtName.Text.Trim();
            if (ur.UpdateEntity(entity))
            {
                this.lblMsg.Text = "编辑权限关键字成功";
                this.RegClientScript("success", "<script language='javascript'>alert('编辑权限关键字成功！');window.location.replace('rightlist.aspx');</script>");
            }
            else
                this.lblMsg.Text = "编辑权限关键字失败";
        }
    }
}
