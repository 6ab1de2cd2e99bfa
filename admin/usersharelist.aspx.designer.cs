//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_usersharelist {
    
    /// <summary>
    /// drpiaskcatlist 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpiaskcatlist;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// txtsearchkey 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsearchkey;
    
    /// <summary>
    /// WebPPager1 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebPPager WebPPager1;
    
    /// <summary>
    /// drpisaudit 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpisaudit;
    
    /// <summary>
    /// CheckBox1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
    
    /// <summary>
    /// txtUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
