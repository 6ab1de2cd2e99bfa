// Stands in for Websharp.Data.DataAccess of the outside data-access framework Websharp.Data (not in the repo).
// MSAccess (the site's Access edition) opens the file named by "Data Source" as SQLite through Mono.Data.Sqlite;
// SqlServer hands the connection string to System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Websharp.Data
{
    /// <summary>
    /// 数据访问对象。
    /// 整个应用共用一个实例（Access 把它存在 Application["contionda"]），并发的请求同时使用它，
    /// 所以每个 Execute* 自己打开一个连接，执行后关闭；Open/Close 只记下状态，调用两次也无害。
    /// </summary>
    public class DataAccess
    {
        private readonly DatabaseProperty property;
        private bool opened;
        private System.Data.Common.DbConnection connection;

        internal DataAccess(DatabaseProperty property)
        {
            this.property = property;
        }

        /// <summary>
        /// 打开（只记下状态，连接在每次执行时打开）
        /// </summary>
        public void Open()
        {
            opened = true;
        }

        /// <summary>
        /// 关闭（连 DbConnection 一起）
        /// </summary>
        public void Close()
        {
            opened = false;
            if (connection != null) connection.Close();
        }

        /// <summary>
        /// 是否已关闭
        /// </summary>
        public bool IsClosed
        {
            get { return !opened && (connection == null || connection.State == ConnectionState.Closed); }
        }

        /// <summary>
        /// 本对象的连接（Access.ExecuteBBSSqls 调用它的 Open，由 Close 关闭）
        /// </summary>
        public IDbConnection DbConnection
        {
            get
            {
                if (connection == null) connection = CreateConnection();
                return connection;
            }
        }

        /// <summary>
        /// 执行一条语句，返回受影响的行数
        /// </summary>
        public int ExecuteNonQuery(CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(commandType, commandText, null);
        }

        /// <summary>
        /// 执行一条带参数的语句，返回受影响的行数
        /// </summary>
        public int ExecuteNonQuery(string commandText, QueryParameterCollection parameters)
        {
            return ExecuteNonQuery(CommandType.Text, commandText, parameters);
        }

        /// <summary>
        /// 执行一条查询，返回 DataSet
        /// </summary>
        public DataSet ExecuteDataset(CommandType commandType, string commandText)
        {
            return ExecuteDataset(commandType, commandText, null);
        }

        /// <summary>
        /// 执行一条带参数的查询，返回 DataSet
        /// </summary>
        public DataSet ExecuteDataset(string commandText, QueryParameterCollection parameters)
        {
            return ExecuteDataset(CommandType.Text, commandText, parameters);
        }

        /// <summary>
        /// 执行一条查询，返回第一行第一列（无行时为 null）
        /// </summary>
        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            using (System.Data.Common.DbConnection conn = CreateConnection())
            using (DbCommand cmd = CreateCommand(conn, commandType, commandText, null))
            {
                conn.Open();
                object o = cmd.ExecuteScalar();
                // SQLite 的 count(*) 等整数结果是 Int64，SQL Server/Jet 给的是 Int32，
                // 而 CreateID.GetIntID 对结果做 (int) 强转：放得下的 Int64 改回 Int32。
                if (IsSqlite && o is long && (long)o >= int.MinValue && (long)o <= int.MaxValue)
                    return (int)(long)o;
                return o;
            }
        }

        private int ExecuteNonQuery(CommandType commandType, string commandText, QueryParameterCollection parameters)
        {
            using (System.Data.Common.DbConnection conn = CreateConnection())
            using (DbCommand cmd = CreateCommand(conn, commandType, commandText, parameters))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private DataSet ExecuteDataset(CommandType commandType, string commandText, QueryParameterCollection parameters)
        {
            using (System.Data.Common.DbConnection conn = CreateConnection())
            using (DbCommand cmd = CreateCommand(conn, commandType, commandText, parameters))
            using (DbDataAdapter adapter = IsSqlite ? (DbDataAdapter)new SqliteDataAdapter() : new SqlDataAdapter())
            {
                conn.Open();
                adapter.SelectCommand = cmd;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                return ds;
            }
        }

        private bool IsSqlite
        {
            get { return property.DatabaseType == DatabaseType.MSAccess; }
        }

        /// <summary>
        /// 新建一个连接。Access 版的连接串是 "Provider=...; Data Source=文件路径; User Id=...; Password=..."，
        /// 只取 Data Source（SQLite 的 Password 表示加密，不传）。
        /// </summary>
        private System.Data.Common.DbConnection CreateConnection()
        {
            if (!IsSqlite) return new SqlConnection(property.ConnectionString);
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
            jet.ConnectionString = property.ConnectionString;
            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = (string)jet["Data Source"];
            return new SqliteConnection(sqlite.ConnectionString);
        }

        /// <summary>
        /// 新建命令：SQLite 时改写它不认的 SQL（见 SqliteSql），并把参数复制进命令
        /// </summary>
        private DbCommand CreateCommand(System.Data.Common.DbConnection conn, CommandType commandType, string commandText, QueryParameterCollection parameters)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandType = commandType;
            cmd.CommandText = IsSqlite ? SqliteSql.Rewrite(commandText) : commandText;
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> item in parameters.Items)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = item.Key;
                    object value = item.Value == null ? DBNull.Value : item.Value;
                    // 日期存成 'yyyy-MM-dd HH:mm:ss' 文本，DATETIME 列才能读回；未设的日期（MinValue，Jet/SQL Server 存不下）存 NULL，由列的默认值代替
                    if (IsSqlite && value is DateTime)
                        value = (DateTime)value == DateTime.MinValue ? (object)DBNull.Value
                            : ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    p.Value = value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
