//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_citylist {
    
    /// <summary>
    /// drpProvince 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpProvince;
    
    /// <summary>
    /// drpProvinceList 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpProvinceList;
    
    /// <summary>
    /// WebPPager1 控件。
    /// </summary>
    protected global::Minedor.WebCtrlLib.WebPPager WebPPager1;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// txtCity 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtCity;
}
