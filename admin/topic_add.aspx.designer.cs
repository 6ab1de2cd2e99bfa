//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_topic_add {
    
    /// <summary>
    /// drpcolor 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpcolor;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txt_datetime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_datetime;
    
    /// <summary>
    /// txt_imgtitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_imgtitle;
    
    /// <summary>
    /// txt_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_title;
    
    /// <summary>
    /// txtTopicManager 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTopicManager;
    
    /// <summary>
    /// txtTopicManagerIntro 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTopicManagerIntro;
    
    /// <summary>
    /// txtTopicManagerPic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTopicManagerPic;
    
    /// <summary>
    /// txtTopicSummary 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtTopicSummary;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// file_titlepic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload file_titlepic;
    
    /// <summary>
    /// upload_msg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label upload_msg;
    
    /// <summary>
    /// FileUpload1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
    
    /// <summary>
    /// upload_msg2 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label upload_msg2;
}
