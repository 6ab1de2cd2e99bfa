//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_templatelist {
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// DropDownList1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    
    /// <summary>
    /// txt_tempname 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_tempname;
    
    /// <summary>
    /// txt_url 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_url;
    
    /// <summary>
    /// drp_type 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_type;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
