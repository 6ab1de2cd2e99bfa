//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_linksdetail {
    
    /// <summary>
    /// txtLinkID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLinkID;
    
    /// <summary>
    /// txtLinkText 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLinkText;
    
    /// <summary>
    /// txtLinkURL 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLinkURL;
    
    /// <summary>
    /// drpIsAudit 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpIsAudit;
    
    /// <summary>
    /// txtlogourl 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtlogourl;
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
    /// <summary>
    /// btnPost 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnPost;
    
    /// <summary>
    /// imgUpload 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebUploadImg imgUpload;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
