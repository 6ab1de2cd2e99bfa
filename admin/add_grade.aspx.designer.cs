//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_add_grade {
    
    /// <summary>
    /// btnAdd 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnAdd;
    
    /// <summary>
    /// txtID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtID;
    
    /// <summary>
    /// txtname 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtname;
    
    /// <summary>
    /// txtPoint 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPoint;
    
    /// <summary>
    /// txtSignPic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtSignPic;
}
