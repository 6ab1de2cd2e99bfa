//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_classcat_add {
    
    /// <summary>
    /// txt_TaskCatName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_TaskCatName;
    
    /// <summary>
    /// txt_TaskCatID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_TaskCatID;
    
    /// <summary>
    /// txt_Pri 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_Pri;
    
    /// <summary>
    /// txt_MetaKeyword 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_MetaKeyword;
    
    /// <summary>
    /// txt_MetaDes 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_MetaDes;
    
    /// <summary>
    /// drp_parid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_parid;
    
    /// <summary>
    /// DrponlyPoweruser 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DrponlyPoweruser;
    
    /// <summary>
    /// lstUserGroupCanAnswer 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox lstUserGroupCanAnswer;
    
    /// <summary>
    /// lstUserGroupCanAsk 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.ListBox lstUserGroupCanAsk;
    
    /// <summary>
    /// txt_Remark 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_Remark;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// label_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_msg;
}
