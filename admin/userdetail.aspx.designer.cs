//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_userdetail {
    
    /// <summary>
    /// txtUsername 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtUsername;
    
    /// <summary>
    /// Image1 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Image Image1;
    
    /// <summary>
    /// txt_titlepic 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txt_titlepic;
    
    /// <summary>
    /// drpRuleID 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpRuleID;
    
    /// <summary>
    /// txtNominater 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtNominater;
    
    /// <summary>
    /// txtMail 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMail;
    
    /// <summary>
    /// txtLoginPwd 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtLoginPwd;
    
    /// <summary>
    /// txtQuestion 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtQuestion;
    
    /// <summary>
    /// txtAnswer 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtAnswer;
    
    /// <summary>
    /// lblTaskSignNum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTaskSignNum;
    
    /// <summary>
    /// lblTaskJoinNum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTaskJoinNum;
    
    /// <summary>
    /// lblTaskPublishNum 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblTaskPublishNum;
    
    /// <summary>
    /// txtEPoint 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtEPoint;
    
    /// <summary>
    /// txtHomePage 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtHomePage;
    
    /// <summary>
    /// txtMSN 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtMSN;
    
    /// <summary>
    /// txtQQ 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtQQ;
    
    /// <summary>
    /// chkIsKeepSecret 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsKeepSecret;
    
    /// <summary>
    /// txtRemark 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtRemark;
    
    /// <summary>
    /// lblRegTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblRegTime;
    
    /// <summary>
    /// lblLoginTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLoginTime;
    
    /// <summary>
    /// lblLoginTimes 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblLoginTimes;
    
    /// <summary>
    /// drpAuditState 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpAuditState;
    
    /// <summary>
    /// chkIsAdmin 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsAdmin;
    
    /// <summary>
    /// chkIsForbidden 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkIsForbidden;
    
    /// <summary>
    /// chkadminintro 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkadminintro;
    
    /// <summary>
    /// drpprovince 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpprovince;
    
    /// <summary>
    /// drpcity 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drpcity;
    
    /// <summary>
    /// lblInfo 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lblInfo;
    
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
