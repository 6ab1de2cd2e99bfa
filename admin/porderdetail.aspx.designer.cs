//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_porderdetail {
    
    /// <summary>
    /// drpporderstate 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpporderstate;
    
    /// <summary>
    /// txtaddress 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtaddress;
    
    /// <summary>
    /// txtaddtime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtaddtime;
    
    /// <summary>
    /// txtcomment 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtcomment;
    
    /// <summary>
    /// txtmoneysum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtmoneysum;
    
    /// <summary>
    /// txtpointsum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpointsum;
    
    /// <summary>
    /// txtporderid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtporderid;
    
    /// <summary>
    /// txtpostcode 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpostcode;
    
    /// <summary>
    /// txtrealname 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtrealname;
    
    /// <summary>
    /// txtsendmoney 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsendmoney;
    
    /// <summary>
    /// lblsendmoney 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblsendmoney;
    
    /// <summary>
    /// txtsendtype 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsendtype;
    
    /// <summary>
    /// txttel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txttel;
    
    /// <summary>
    /// txtusername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtusername;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// txtsummoney 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsummoney;
    
    /// <summary>
    /// txtsumpoint 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtsumpoint;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
