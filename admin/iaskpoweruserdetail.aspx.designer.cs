//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_iaskpoweruserdetail {
    
    /// <summary>
    /// txtPowerUserIntro 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtPowerUserIntro;
    
    /// <summary>
    /// drpiaskcatlist 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox drpiaskcatlist;
    
    /// <summary>
    /// drptype 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drptype;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txtPowerUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPowerUserName;
    
    /// <summary>
    /// txtPowerUserPic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPowerUserPic;
    
    /// <summary>
    /// chkAdminIntro 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkAdminIntro;
    
    /// <summary>
    /// chkIsAudit 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsAudit;
    
    /// <summary>
    /// txtComment 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComment;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// fileupload 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload fileupload;
    
    /// <summary>
    /// upload_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label upload_msg;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
