//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_userloddetail {
    
    /// <summary>
    /// lblID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblID;
    
    /// <summary>
    /// lblUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUsername;
    
    /// <summary>
    /// lblUsernameLoded 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblUsernameLoded;
    
    /// <summary>
    /// lblTitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTitle;
    
    /// <summary>
    /// lblContent 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblContent;
    
    /// <summary>
    /// drpAuditState 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpAuditState;
    
    /// <summary>
    /// lblAuditRemark 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblAuditRemark;
    
    /// <summary>
    /// lblLodedExplain 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLodedExplain;
    
    /// <summary>
    /// lblCreateTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblCreateTime;
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
    /// <summary>
    /// btnPost 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnPost;
    
    /// <summary>
    /// txtRemarkAdd 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRemarkAdd;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
