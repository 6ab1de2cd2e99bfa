//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_poweruserclass_detail {
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txtComment 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtComment;
    
    /// <summary>
    /// txtPowerClassName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPowerClassName;
    
    /// <summary>
    /// txtPowerUserPic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPowerUserPic;
    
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
}
