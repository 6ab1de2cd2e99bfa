/*
 * Admin page that lists database backup files in the site's sqlbackup folder, creates a new backup
 * and restores a chosen one, once the "data_manage" right is checked. The dropdown holds bare file
 * names; restore joins the selected name back onto the folder path.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Minedor.BusRule;
public partial class admin_sqldbbackup : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.checkadminRight("data_manage");
        // Filling only on first load keeps the user's selection across postbacks.
        if (!IsPostBack)
            initData();
    }
    private void Button3_Click(object sender, System.EventArgs e)
    {

    }
    void initData()
    {
        DropDownList1.Items.Clear();
        string[] files = Directory.GetFiles(Server.MapPath("~/sqlbackup/"));
        for (int i = 0; i < files.Length; i++)
        {
            string f = files[i];
            // Keeps the text after the last separator, e.g. "C:\site\sqlbackup\a.bak" becomes
            // "a.bak".
            DropDownList1.Items.Add(f.Remove(0, f.LastIndexOf(Path.DirectorySeparatorChar) + 1));
        }
    }

    protected void btn_backup_Click(object sender, EventArgs e)
    {
        SQLBackUp s = new SQLBackUp();
        if (s.DbBackup())
        {
            msg.Text = "备份成功,文件名:" + s.path;
            // Refills the list so the new backup file appears.
            initData();
        }
        else
            msg.Text = "备份失败";
    }
    protected void btnrestore_Click(object sender, EventArgs e)
    {
        // An empty selection means the folder held no files when the list was filled.
        if (DropDownList1.SelectedValue == "") msg.Text = "没有备份文件.请先备份";
        else
        {
            SQLBackUp s = new SQLBackUp();
            // Whatever text DbRestore returns is shown as the message.
            msg.Text = s.DbRestore(Server.MapPath("~/sqlbackup/") + DropDownList1.SelectedValue);
        }
    }
}
