// Stand-in for the SQL-DMO COM interop assembly (SQLDMO: SQLServer, Backup, Restore and their coclasses), which commands
// a SQL Server. It is used only by Minedor.BusRule.SQLBackUp (the admin page sqldbbackup.aspx), with web.config's strConn.
// No SQL Server is available here: the server is this machine, and the database named by strConn's initial catalog is
// the SQLite file <name>.db in the site's App_Data, which stands in for that SQL Server database. Connect accepts only
// this machine's names (login and password are not checked: the files have none); Backup copies the database file to
// the backup file (Initialize: overwrite it; one backup set a file), Restore copies the backup file over the database
// file (ReplaceDatabase: overwrite it; FileNumber is not read). A failure throws, which SQLBackUp reports.
using System;
using System.IO;
using System.Web.Hosting;

namespace SQLDMO
{
    /// <summary>
    /// 备份方式
    /// </summary>
    public enum SQLDMO_BACKUP_TYPE
    {
        /// <summary>备份整个数据库</summary>
        SQLDMOBackup_Database = 0
    }

    /// <summary>
    /// 恢复方式
    /// </summary>
    public enum SQLDMO_RESTORE_TYPE
    {
        /// <summary>恢复整个数据库</summary>
        SQLDMORestore_Database = 0
    }

    /// <summary>
    /// 一个SQL Server服务器
    /// </summary>
    public interface SQLServer
    {
        bool LoginSecure { get; set; }
        void Connect(object ServerName, object Login, object Password);
        void DisConnect();
    }

    /// <summary>
    /// 数据库备份
    /// </summary>
    public interface Backup
    {
        SQLDMO_BACKUP_TYPE Action { get; set; }
        string Database { get; set; }
        string Files { get; set; }
        string BackupSetName { get; set; }
        string BackupSetDescription { get; set; }
        bool Initialize { get; set; }
        void SQLBackup(SQLServer ServerObject);
    }

    /// <summary>
    /// 数据库恢复
    /// </summary>
    public interface Restore
    {
        SQLDMO_RESTORE_TYPE Action { get; set; }
        string Database { get; set; }
        string Files { get; set; }
        int FileNumber { get; set; }
        bool ReplaceDatabase { get; set; }
        void SQLRestore(SQLServer ServerObject);
    }

    internal static class ThisMachine
    {
        /// <summary>
        /// 数据库名对应的数据库文件：站点App_Data中的"数据库名.db"
        /// </summary>
        internal static string DatabaseFile(string database)
        {
            string file = HostingEnvironment.MapPath("~/App_Data/" + database + ".db");
            if (!File.Exists(file)) throw new InvalidOperationException("数据库不存在: " + database);
            return file;
        }
    }

    public class SQLServerClass : SQLServer
    {
        public bool LoginSecure { get; set; }

        /// <summary>
        /// 连接SQL Server：只有本机
        /// </summary>
        public void Connect(object ServerName, object Login, object Password)
        {
            string name = Convert.ToString(ServerName);
            if (name != "." && name != "(local)" && name != "localhost" && name != "127.0.0.1" && !name.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                throw new InvalidOperationException("不能连接SQL Server: " + name + "（只有本机）");
        }

        /// <summary>
        /// 断开连接：没有保持的连接，无事可做
        /// </summary>
        public void DisConnect()
        {
        }
    }

    public class BackupClass : Backup
    {
        public SQLDMO_BACKUP_TYPE Action { get; set; }
        public string Database { get; set; }
        public string Files { get; set; }
        public string BackupSetName { get; set; }
        public string BackupSetDescription { get; set; }
        public bool Initialize { get; set; }

        /// <summary>
        /// 备份数据库：把数据库文件复制到Files
        /// </summary>
        public void SQLBackup(SQLServer ServerObject)
        {
            File.Copy(ThisMachine.DatabaseFile(Database), Files, Initialize);
        }
    }

    public class RestoreClass : Restore
    {
        public SQLDMO_RESTORE_TYPE Action { get; set; }
        public string Database { get; set; }
        public string Files { get; set; }
        public int FileNumber { get; set; }
        public bool ReplaceDatabase { get; set; }

        /// <summary>
        /// 恢复数据库：把备份文件Files复制到数据库文件上
        /// </summary>
        public void SQLRestore(SQLServer ServerObject)
        {
            File.Copy(Files, ThisMachine.DatabaseFile(Database), ReplaceDatabase);
        }
    }
}
