//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_askcontentdetail {
    
    /// <summary>
    /// txtBestAnswer 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtBestAnswer;
    
    /// <summary>
    /// txtAskContent 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtAskContent;
    
    /// <summary>
    /// txtComment 控件。
    /// </summary>
    protected global::FredCK.FCKeditorV2.FCKeditor txtComment;
    
    /// <summary>
    /// drpAskCat 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpAskCat;
    
    /// <summary>
    /// drpAskState 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpAskState;
    
    /// <summary>
    /// lb_title 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lb_title;
    
    /// <summary>
    /// Button2 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button2;
    
    /// <summary>
    /// txtAnswerUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAnswerUserName;
    
    /// <summary>
    /// txtAskIntegral 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAskIntegral;
    
    /// <summary>
    /// txtAskTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAskTime;
    
    /// <summary>
    /// txtAskTitle 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAskTitle;
    
    /// <summary>
    /// txtLastUpdate 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLastUpdate;
    
    /// <summary>
    /// txtPowerUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtPowerUserName;
    
    /// <summary>
    /// txtUserName 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUserName;
    
    /// <summary>
    /// txtViewCount 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtViewCount;
    
    /// <summary>
    /// txtVoteNo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVoteNo;
    
    /// <summary>
    /// txtVoteYes 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtVoteYes;
    
    /// <summary>
    /// chkAdminIntro 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkAdminIntro;
    
    /// <summary>
    /// chkIsOverHidden 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsOverHidden;
    
    /// <summary>
    /// chkIsDel 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsDel;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// lblMsg 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblMsg;
}
