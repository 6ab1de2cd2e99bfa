/*
 * Admin page for handling a complaint record (User_Lod) chosen by the id query value. It shows the
 * record's fields and fills the state drop-down from the lod-state dictionary. On submit it saves
 * the new audit state and appends a remark entry to the audit history. Once the state is 2, the
 * drop-down is disabled and the submit button hidden, both on load and after a save.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.WebCtrlLib;
using Minedor.UICode;

/// <summary>
/// 功能：投诉详细
/// </summary>
public partial class admin_userloddetail :AdminPage
{
    /// <summary>
    /// Stays 0 when no id is given. InitData then binds only the drop-down, and int.Parse throws on
    /// a non-numeric id.
    /// </summary>
    private int id = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("userlodlist");
        if (Request.QueryString["id"] != null)
            id = int.Parse(Request.QueryString["id"].ToString());
        if (!IsPostBack)
            InitData();
    }

    private void InitData()
    {
        // The dictionary items must exist before the record's AuditState can be selected.
        BindOther();
        if (id !=0)
        {
            User_Lod entity = User_LodFac.GetEntity(id);
            lblID.Text = entity.ID.ToString();
            lblUsername.Text= entity.Username;
            lblUsernameLoded.Text = entity.UsernameLoded;
            lblTitle.Text = entity.Title;
            lblContent.Text = entity.Content;
            drpAuditState.SelectedValue = entity.AuditState.ToString();
            // AuditRemark is stored HTML-encoded by Post and decoded here so the built markup
            // renders.
            lblAuditRemark.Text = Server.HtmlDecode(entity.AuditRemark);
            lblLodedExplain.Text = entity.LodedExplain;
            // A 1900-01-01 date counts as unset and shows as "----".
            lblCreateTime.Text = entity.CreateTime.ToString("yyyy-MM-dd") == "1900-01-01" ? "----" : entity.CreateTime.ToString("yyyy-MM-dd HH:mm");
            lblInfo.Text = "处理投诉：" + entity.ID;
            btnPost.Text = "处理";
            if (entity.AuditState == 2)
            {
                drpAuditState.Enabled = false;
                btnPost.Visible = false;
            }
        }
    }

    private void BindOther()
    {
        DataTable dt = DictionaryRul.GetLodStateDictionaryList();
        Minedor.ClassLibrary.RBind.BindDropDownList(drpAuditState, dt, "KeyName", "KeyValue"); 
    }

    protected void btnPost_Click(object sender, EventArgs e)
    {
        Post();
    }

    /// <summary>
    /// 处理
    /// </summary>
    private void Post()
    {
        User_Lod entity = User_LodFac.GetEntity(id);
        // Resubmitting the current state is refused, so each saved entry records a change of
        // state.
        if (drpAuditState.SelectedValue == entity.AuditState.ToString())
        {
            RegClientAlert("请选择不同的处理状态！");
            return;
        }

        entity.AuditState = short.Parse(drpAuditState.SelectedValue);
        entity.AuditTime = DateTime.Now;

        //处理备注拼敲
        string oldRemark = "<br><b>处理人：<font color=red>" + username + "</font>&nbsp;&nbsp;处理时间：<font color=red>" + System.DateTime.Now + "</font></b><br>";
        oldRemark += "&nbsp;&nbsp;&nbsp;&nbsp;处理状态：" + DictionaryRul.GetLodStateDictionaryByValue(drpAuditState.SelectedValue).KeyName + "<br>";
        oldRemark += "&nbsp;&nbsp;&nbsp;&nbsp;处理意见：" + txtRemarkAdd.Text.Trim() + "<br>";
        // The whole block is HTML-encoded and appended, so earlier entries are kept and each
        // handling adds one more.
        entity.AuditRemark += Server.HtmlEncode(oldRemark);

        User_LodRul rul = new User_LodRul();

        string msg = "";
        if (rul.UpdateEntity(entity))
        {
            msg = "处理成功";
            lblAuditRemark.Text = Server.HtmlDecode(entity.AuditRemark);
            if (entity.AuditState == 2)
            {
                drpAuditState.Enabled = false;
                btnPost.Visible = false;
            }
        }
        else
            msg = "处理失败";
        lblMsg.Text = msg;
        // OK returns to userlodlist.aspx. Cancel stays on this page.
        RegClientScript("result", "<script language='javascript'>if(confirm('" + msg + "，点击“确认”返回列表；点击“取消”，继续操作！')){window.location='userlodlist.aspx';}</script>");
    }
}
