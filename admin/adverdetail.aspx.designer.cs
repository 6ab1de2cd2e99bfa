//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_adverdetail {
    
    /// <summary>
    /// listCatList 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox listCatList;
    
    /// <summary>
    /// drpadverareaid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpadverareaid;
    
    /// <summary>
    /// txtAdverID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAdverID;
    
    /// <summary>
    /// txtAdverText 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAdverText;
    
    /// <summary>
    /// txtRemark 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRemark;
    
    /// <summary>
    /// txtUrl 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUrl;
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
    /// <summary>
    /// btnPost 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnPost;
    
    /// <summary>
    /// txtOrderID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtOrderID;
    
    /// <summary>
    /// drpadvertype 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpadvertype;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// upload 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload upload;
}
