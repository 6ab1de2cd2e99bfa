//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_porderlist {
    
    /// <summary>
    /// drp_state 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_state;
    
    /// <summary>
    /// WebPPager1 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebPPager WebPPager1;
    
    /// <summary>
    /// txt_btime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_btime;
    
    /// <summary>
    /// txt_etime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_etime;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// txt_porderid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_porderid;
    
    /// <summary>
    /// txt_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_title;
    
    /// <summary>
    /// drp_delitem 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_delitem;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
