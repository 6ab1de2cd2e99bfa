/*
 * Runs the admin database maintenance page: every request first checks the "data_manage" right,
 * then shows the database file path and its size in megabytes. Three buttons call commRul to back
 * up, compact or restore the database, put a success or failure text in lb_msg from the boolean
 * result, and write a log entry.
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
using Minedor.Access;
public partial class admin_data_manage : Minedor.UICode.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        checkadminRight("data_manage");
        
        // The displayed path joins the two strings returned by GetDBPath, and that same label text
        // is then used to open the file for its size.
        label_dburl.Text = Access.GetDBPath()[0] + Access.GetDBPath()[1];
        FileInfo dbfileinfo = new FileInfo(label_dburl.Text);
        // Bytes are divided by 1024 twice and formatted to two decimals, so 3,145,728 bytes shows
        // as "3.00M".
        label_size.Text = (double.Parse(dbfileinfo.Length.ToString()) / 1024.0 / 1024.0).ToString("0.00") + "M";
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The relative path typed in the text box is mapped to a physical server path, and the
        // overwrite checkbox state is passed along with it.
        if (commRul.BackUpDataBase(Server.MapPath(txtBackupPath.Text), chk_overwrite.Checked))
        {
            this.lb_msg.Text = "备份数据库成功";
        }
        else
        {
            this.lb_msg.Text = "备份数据库失败";
        }
        // The log text is built after lb_msg is set, so it records the outcome as well as the
        // target path.
        LogRul.WriteLog("备份数据库到" + Server.MapPath(txtBackupPath.Text) + lb_msg.Text, 7);
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (commRul.CompactDatabase())
        {
            this.lb_msg.Text = "压缩数据库成功";
        }
        else
        {
            this.lb_msg.Text = "压缩失败";
        }
        LogRul.WriteLog("压缩数据库到" + Server.MapPath(txtBackupPath.Text) + lb_msg.Text, 7);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (commRul.ReStoreDataBase(Server.MapPath(txtRestoreDbPath.Text)))
        {
            this.lb_msg.Text = "恢复数据库成功";
        }
        else
        {
            this.lb_msg.Text = "恢复数据库失败";
        }
        LogRul.WriteLog("恢复数据库到" + Server.MapPath(txtBackupPath.Text) + lb_msg.Text, 7);
    }
}
