/*
 * Shows the server's host and runtime details on an admin page: it checks the admin right for
 * server parameters, reads one machine-attributes object, and copies each of its text properties
 * into a matching label.
 */
using System;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Entity;

public partial class admin_server_params : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("server_params");

        // All labels are filled from this single snapshot, which is taken on every request,
        // postbacks included.
        Minedor.ClassLibrary.MachineAttributes ma = Minedor.ClassLibrary.RWeb.GetMachineAttributes();
        label_AppStartTime.Text = ma.AppStartTime;
        label_AspNetMemory.Text = ma.AspNetMemory;
        label_CPU_Num.Text = ma.CPU_Num;
        label_CPU_Type.Text = ma.CPU_Type;
        label_DateTimeArea.Text = ma.DateTimeArea;
        label_Host.Text = ma.Host;
        label_IIS.Text = ma.IIS;
        label_IP.Text = ma.IP;
        label_OS.Text = ma.OS;
        label_Name.Text = ma.Name;
        label_Port.Text = ma.Port;
        label_Protocol.Text = ma.Protocol;
        label_RunTime.Text = ma.RunTime;
        label_ScriptOutTime.Text = ma.ScriptOutTime;
        label_SystemMemory.Text = ma.SystemMemory;
        label_VSVersion.Text = ma.VSVersion;
    }
}
