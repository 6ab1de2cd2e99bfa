//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_answerdetail {
    
    /// <summary>
    /// txtAnswerContent 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtAnswerContent;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// txtUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    
    /// <summary>
    /// txtAnswerTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAnswerTime;
    
    /// <summary>
    /// Button2 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button2;
    
    /// <summary>
    /// txtRefURL 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRefURL;
    
    /// <summary>
    /// chkDelFlag 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkDelFlag;
    
    /// <summary>
    /// chkIsBest 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsBest;
    
    /// <summary>
    /// txtAskid 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAskid;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
