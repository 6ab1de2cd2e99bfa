//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_datamanage {
    
    /// <summary>
    /// label_dburl 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_dburl;
    
    /// <summary>
    /// label_size 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_size;
    
    /// <summary>
    /// txtBackupPath 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtBackupPath;
    
    /// <summary>
    /// chk_overwrite 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chk_overwrite;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// txtRestoreDbPath 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRestoreDbPath;
}
