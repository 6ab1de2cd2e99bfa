//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_TaskCatDetail {
    
    /// <summary>
    /// txtTaskCatID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTaskCatID;
    
    /// <summary>
    /// drpaskad 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpaskad;
    
    /// <summary>
    /// drpcartad 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpcartad;
    
    /// <summary>
    /// drpsharead 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpsharead;
    
    /// <summary>
    /// txtTaskCatName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTaskCatName;
    
    /// <summary>
    /// txtPri 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPri;
    
    /// <summary>
    /// txtMetaKeyword 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMetaKeyword;
    
    /// <summary>
    /// txtMetaDes 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMetaDes;
    
    /// <summary>
    /// drpParid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpParid;
    
    /// <summary>
    /// txtRemark 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRemark;
    
    /// <summary>
    /// lstUserGroupCanAnswer 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox lstUserGroupCanAnswer;
    
    /// <summary>
    /// lstUserGroupCanAsk 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox lstUserGroupCanAsk;
    
    /// <summary>
    /// DrponlyPoweruser 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DrponlyPoweruser;
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
    /// <summary>
    /// btnPost 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button btnPost;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
