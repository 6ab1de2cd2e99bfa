//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

namespace Minedor.UICode {
    
    
    public partial class Member_userinfo {
        
        /// <summary>
        /// txt_homepage 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_homepage;
        
        /// <summary>
        /// txt_msn 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_msn;
        
        /// <summary>
        /// txt_qq 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_qq;
        
        /// <summary>
        /// Rad_sex 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.RadioButtonList Rad_sex;
        
        /// <summary>
        /// txt_sign 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txt_sign;
        
        /// <summary>
        /// chk_hiddeninfo 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBox chk_hiddeninfo;
        
        /// <summary>
        /// file_head 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload file_head;
        
        /// <summary>
        /// FileUpload 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.FileUpload FileUpload;
        
        /// <summary>
        /// errmsg 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label errmsg;
        
        /// <summary>
        /// lbmsg 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Label lbmsg;
        
        /// <summary>
        /// usertimes 字段。
        /// </summary>
        protected string usertimes;
        
        /// <summary>
        /// txtMobel 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtMobel;
        
        /// <summary>
        /// drpprovince 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList drpprovince;
        
        /// <summary>
        /// drpcity 控件。
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList drpcity;
    }
}
