//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_topicdetail {
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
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
    /// txt_datetime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_datetime;
    
    /// <summary>
    /// HyperLink1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.GridView GridView1;
}
