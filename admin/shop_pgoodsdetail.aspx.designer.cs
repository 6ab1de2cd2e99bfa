//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_pgoodsdetail {
    
    /// <summary>
    /// txt_content 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txt_content;
    
    /// <summary>
    /// pricepanel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel pricepanel;
    
    /// <summary>
    /// editpanl 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Panel editpanl;
    
    /// <summary>
    /// drp_ptype 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_ptype;
    
    /// <summary>
    /// drpgoodsstate 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpgoodsstate;
    
    /// <summary>
    /// drpuserrolelist 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpuserrolelist;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txt_datetime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_datetime;
    
    /// <summary>
    /// txt_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_title;
    
    /// <summary>
    /// txt_comment 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_comment;
    
    /// <summary>
    /// txt_num 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_num;
    
    /// <summary>
    /// txt_price 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_price;
    
    /// <summary>
    /// txt_imgtitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_imgtitle;
    
    /// <summary>
    /// txt_tel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_tel;
    
    /// <summary>
    /// txt_viewCount 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_viewCount;
    
    /// <summary>
    /// txtproducer 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtproducer;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
    
    /// <summary>
    /// file_titlepic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload file_titlepic;
    
    /// <summary>
    /// upload_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label upload_msg;
    
    /// <summary>
    /// txtpoint 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtpoint;
    
    /// <summary>
    /// txt_money 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_money;
}
