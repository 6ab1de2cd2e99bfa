/*
 * Shows server and runtime details to admins. Page_Load calls checkadminRight with "server_params"
 * and fills the labels only on the first request; postbacks leave them to view state. InitData
 * takes one snapshot from RWeb.GetMachineAttributes and copies each of its sixteen string
 * properties into the matching label. Any exception during the read or the copying is caught and
 * dropped. Labels filled before the exception keep their new text, and the rest keep the text the
 * markup gave them.
 */
using Minedor.ClassLibrary;
using System;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 服务器信息
/// </summary>
public class admin_serverinfo : AdminPage
{
    protected Label label_AppStartTime;
    protected Label label_AspNetMemory;
    protected Label label_DateTimeArea;
    protected Label label_Name;
    protected Label label_IP;
    protected Label label_OS;
    protected Label label_Protocol;
    protected Label label_ScriptOutTime;
    protected Label label_VSVersion;
    protected Label label_CPU_Num;
    protected Label label_CPU_Type;
    protected Label label_Host;
    protected Label label_IIS;
    protected Label label_Port;
    protected Label label_RunTime;
    protected Label label_SystemMemory;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("server_params");
        if (!Page.IsPostBack)
            this.InitData();
    }    

    void InitData()
    {
        try
        {
            // Reading the attributes once means every label comes from the same call.
            MachineAttributes ma = RWeb.GetMachineAttributes();

            this.label_AppStartTime.Text = ma.AppStartTime;
            this.label_AspNetMemory.Text = ma.AspNetMemory;
            this.label_CPU_Num.Text = ma.CPU_Num;
            this.label_CPU_Type.Text = ma.CPU_Type;
            this.label_DateTimeArea.Text = ma.DateTimeArea;                
            this.label_Host.Text = ma.Host;
            this.label_IIS.Text = ma.IIS;
            this.label_IP.Text = ma.IP;
            this.label_OS.Text = ma.OS;
            this.label_Name.Text = ma.Name;
            this.label_Port.Text = ma.Port;
            this.label_Protocol.Text = ma.Protocol;
            this.label_RunTime.Text = ma.RunTime;
            this.label_ScriptOutTime.Text = ma.ScriptOutTime;
            this.label_SystemMemory.Text = ma.SystemMemory;
            this.label_VSVersion.Text = ma.VSVersion;
            
        }
        catch {  }

    }
}
