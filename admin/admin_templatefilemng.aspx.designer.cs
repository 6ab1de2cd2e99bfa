//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_templatefilemng {
    
    /// <summary>
    /// curpath 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label curpath;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// hid_isdoc 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hid_isdoc;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// hid_filename 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hid_filename;
    
    /// <summary>
    /// panel_upload 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel panel_upload;
    
    /// <summary>
    /// panel_create 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel panel_create;
    
    /// <summary>
    /// txt_dictionaryname 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_dictionaryname;
    
    /// <summary>
    /// label_msg_dic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_msg_dic;
    
    /// <summary>
    /// txt_filename 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_filename;
    
    /// <summary>
    /// fileupload 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload fileupload;
}
