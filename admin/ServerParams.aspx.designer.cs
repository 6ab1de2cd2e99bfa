//------------------------------------------------------------------------------
// <自动生成>
//     此代码已由工具生成。
//
//     对此文件的更改可能会导致不正确的行为，并且如果
//     重新生成代码，这些更改将会丢失。
// </自动生成>
//------------------------------------------------------------------------------

public partial class admin_server_params {
    
    /// <summary>
    /// label_AppStartTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_AppStartTime;
    
    /// <summary>
    /// label_AspNetMemory 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_AspNetMemory;
    
    /// <summary>
    /// label_CPU_Num 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_CPU_Num;
    
    /// <summary>
    /// label_CPU_Type 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_CPU_Type;
    
    /// <summary>
    /// label_DateTimeArea 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_DateTimeArea;
    
    /// <summary>
    /// label_Host 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_Host;
    
    /// <summary>
    /// label_IIS 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_IIS;
    
    /// <summary>
    /// label_IP 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_IP;
    
    /// <summary>
    /// label_OS 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_OS;
    
    /// <summary>
    /// label_Name 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_Name;
    
    /// <summary>
    /// label_Port 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_Port;
    
    /// <summary>
    /// label_Protocol 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_Protocol;
    
    /// <summary>
    /// label_RunTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_RunTime;
    
    /// <summary>
    /// label_ScriptOutTime 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_ScriptOutTime;
    
    /// <summary>
    /// label_SystemMemory 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_SystemMemory;
    
    /// <summary>
    /// label_VSVersion 控件。
    /// </summary>
    protected global::System.Web.UI.WebControls.Label label_VSVersion;
}
