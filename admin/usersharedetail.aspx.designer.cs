//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_usersharedetail {
    
    /// <summary>
    /// txtShareComment 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtShareComment;
    
    /// <summary>
    /// drpiaskcatlist 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpiaskcatlist;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txtUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    
    /// <summary>
    /// txtShareTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtShareTime;
    
    /// <summary>
    /// txtShareTitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtShareTitle;
    
    /// <summary>
    /// txtShareFile 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtShareFile;
    
    /// <summary>
    /// txtDownloadcount 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtDownloadcount;
    
    /// <summary>
    /// txtDownLoadPoint 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtDownLoadPoint;
    
    /// <summary>
    /// txtViewCount 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtViewCount;
    
    /// <summary>
    /// txtVoteNo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVoteNo;
    
    /// <summary>
    /// txtVoteYes 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVoteYes;
    
    /// <summary>
    /// chkAdminIntro 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkAdminIntro;
    
    /// <summary>
    /// chkIsAudit 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsAudit;
    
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
