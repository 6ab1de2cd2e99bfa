//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_fav_mng {
    
    /// <summary>
    /// DataList1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DataList DataList1;
    
    /// <summary>
    /// txt_username 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_username;
    
    /// <summary>
    /// WebPPager1 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebPPager WebPPager1;
    
    /// <summary>
    /// label_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_msg;
}
