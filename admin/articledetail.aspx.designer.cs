//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_articledetail {
    
    /// <summary>
    /// txt_content 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txt_content;
    
    /// <summary>
    /// drp_artcatList 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_artcatList;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txtauthor 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtauthor;
    
    /// <summary>
    /// txt_datetime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_datetime;
    
    /// <summary>
    /// txt_url 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_url;
    
    /// <summary>
    /// txt_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_title;
    
    /// <summary>
    /// txt_imgtitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_imgtitle;
    
    /// <summary>
    /// txt_ArtSummery 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_ArtSummery;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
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
}
