//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_Login {
    
    /// <summary>
    /// Label1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// mvLogin 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.MultiView mvLogin;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// imgValidNum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Image imgValidNum;
    
    /// <summary>
    /// txtValidNum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtValidNum;
    
    /// <summary>
    /// txtUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    
    /// <summary>
    /// txtPassword 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
}
