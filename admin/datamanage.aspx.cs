/*
 * Shows the database file's path and size, and runs backup, compaction and restore through
 * commRul, logging each attempt with its outcome. Page_Load checks the "data_manage" right and
 * recomputes the path and size on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Common;
using System.IO;
using Minedor.Access;

public partial class admin_datamanage : AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {

        checkadminRight("data_manage");
        // The path is the two elements returned by GetDBPath joined together.
        label_dburl.Text = Access.GetDBPath()[0] + Access.GetDBPath()[1];
        System.IO.FileInfo dbfile = new FileInfo(label_dburl.Text);
        // Dividing by 1048576 converts bytes to megabytes; 5,242,880 bytes shows as "5.00M".
        label_size.Text = ((double)dbfile.Length / 1048576).ToString("0.00")+"M";
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The relative path from the text box is mapped to a server path, and the overwrite
        // checkbox is passed along.
        if (commRul.BackUpDataBase(Server.MapPath(txtBackupPath.Text), chk_overwrite.Checked)) { lblMsg.Text = "备份数据库成功"; }
        else { lblMsg.Text = "备份数据库失败"; }
        // The log text ends with the status message, so each entry records both the target and the
        // result; 7 is passed as the second argument.
        LogRul.WriteLog("备份数据库到" + Server.MapPath(txtBackupPath.Text) + lblMsg.Text, 7);
        
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (commRul.CompactDatabase())
        {
            lblMsg.Text = "压缩数据库成功";
        }
        else
        {
            lblMsg.Text = "压缩失败";
        }
        LogRul.WriteLog("压缩数据库到" + Server.MapPath(txtBackupPath.Text) + lblMsg.Text, 7);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (commRul.ReStoreDataBase(Server.MapPath(txtRestoreDbPath.Text)))
        {
            lblMsg.Text ="恢复数据库成功";
        }
        else
        {
            lblMsg.Text = "恢复数据库失败";
        }
        LogRul.WriteLog("恢复数据库到" + Server.MapPath(txtBackupPath.Text) + lblMsg.Text, 7);
    }
}
