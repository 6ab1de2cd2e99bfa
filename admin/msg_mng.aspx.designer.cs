//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_msg_mng {
    
    /// <summary>
    /// DataList1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DataList DataList1;
    
    /// <summary>
    /// txt_from 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_from;
    
    /// <summary>
    /// txt_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_title;
    
    /// <summary>
    /// drp_isdelete 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_isdelete;
    
    /// <summary>
    /// WebPPager1 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebPPager WebPPager1;
    
    /// <summary>
    /// label_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_msg;
}
