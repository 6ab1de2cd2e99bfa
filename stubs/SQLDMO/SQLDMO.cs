// Stand-in for the SQL-DMO COM interop assembly (SQLDMO: SQLServer, Backup, Restore and their coclasses), which commands
// a SQL Server. It is used only by Minedor.BusRule.SQLBackUp (the admin page sqldbbackup.aspx), in SQL Server mode.
// No SQL Server is available here (the site runs as its Access edition, on SQLite): these types have the members
// SQLBackUp calls; connecting, backing up and restoring throw NotSupportedException saying so, which SQLBackUp reports
// (DbRestore returns the message to the page, DbBackup throws it on with the server and database names).
using System;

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

    internal static class NoSqlServer
    {
        internal const string Message = "此处没有SQL Server（本站以Access版运行，数据库为SQLite），不能连接、备份或恢复SQL Server数据库";
    }

    public class SQLServerClass : SQLServer
    {
        public bool LoginSecure { get; set; }

        /// <summary>
        /// 连接SQL Server：此处没有SQL Server，抛出NotSupportedException
        /// </summary>
        public void Connect(object ServerName, object Login, object Password)
        {
            throw new NotSupportedException(NoSqlServer.Message);
        }

        /// <summary>
        /// 断开连接：从未连接，无事可做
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
        /// 备份数据库：此处没有SQL Server，抛出NotSupportedException
        /// </summary>
        public void SQLBackup(SQLServer ServerObject)
        {
            throw new NotSupportedException(NoSqlServer.Message);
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
        /// 恢复数据库：此处没有SQL Server，抛出NotSupportedException
        /// </summary>
        public void SQLRestore(SQLServer ServerObject)
        {
            throw new NotSupportedException(NoSqlServer.Message);
        }
    }
}
