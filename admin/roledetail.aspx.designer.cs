//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_roledetail {
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
    /// <summary>
    /// txtName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtName;
    
    /// <summary>
    /// chklstModel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBoxList chklstModel;
    
    /// <summary>
    /// txt_titlepic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_titlepic;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// file_titlepic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload file_titlepic;
    
    /// <summary>
    /// upload_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label upload_msg;
}
