/*
 * Builds database connection settings from the web application's appSettings and runs SQL text
 * against three databases: the main one, a BBS one and an optional external user one.
 * GetDatabaseProperty builds the main DatabaseProperty once and keeps it in HttpContext
 * application state, so every Access instance and every static query on the main database reuse
 * it. The BBS and user settings are rebuilt on each call. Instance methods share one DataAccess
 * created in the constructor and open and close it around each call, while static methods create a
 * fresh DataAccess per call. Every method depends on a live HttpContext.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web;
using Websharp.Data;

namespace Minedor.Access
{
    /// <summary>
    /// Access 的摘要说明
    /// </summary>
    public class Access
    {
        /// <summary>
        /// Created once per Access instance from the cached main-database settings. Each instance
        /// method opens it at entry and closes it in finally, so all calls on one instance go
        /// through this same connection object.
        /// </summary>
        DataAccess da;
        public Access()
        {

            DatabaseProperty dp = GetDatabaseProperty();
            // Every instance reads the same cached settings, so the first construction in an
            // application also fills the cache.
            da = DataAccessFactory.CreateDataAccess(dp);
        }
        /// <summary>
        /// 获取一个数据库属性
        /// </summary>
        /// <returns></returns>
        public static DatabaseProperty GetDatabaseProperty()
        {
            // The cache key is application-wide. After the first call, every request gets the same
            // DatabaseProperty object, and later edits to appSettings are not seen until that
            // application entry is replaced.
            if (HttpContext.Current.Application["contiondp"] != null && HttpContext.Current.Application["contiondp"] is DatabaseProperty)
            {
                return (DatabaseProperty)HttpContext.Current.Application["contiondp"];
            }
            else
            {
                // UserID and Password receive the whole key=value fragments rather than the bare
                // values. For example, a pwd setting of abc yields Password=abc.
                string userid = "User Id=" + ConfigurationManager.AppSettings["User Id"].ToString();
                string pwd = "Password=" + ConfigurationManager.AppSettings["pwd"].ToString();
                DatabaseProperty dp=new DatabaseProperty();
                // A conType equal to DataBaseType.OleDb selects the MSAccess type; any other
                // number selects SQL Server.
                if (getDBType() == DataBaseType.OleDb)
                {
                    dp.DatabaseType = DatabaseType.MSAccess;
                }
                else
                {
                    dp.DatabaseType = DatabaseType.SqlServer;
                }
                dp.ConnectionString = GetConnStr();
                dp.UserID = userid;
                dp.Password = pwd;
                // Stored before returning so that the next call takes the cached branch above.
                HttpContext.Current.Application["contiondp"] = dp;
                return dp;
            }
        }

        /// <summary>
        /// 得到BBS数据库连接对象
        /// </summary>
        /// <returns>BBS数据库连接对象</returns>
        public static DatabaseProperty GetBBSDatabaseProperty()
        {
            DatabaseProperty dp = new DatabaseProperty();
            // A missing bbsconType or the value 0 selects Access, with BBSDataSource treated as a
            // site-relative file path and mapped on the server. Any other value treats
            // BBSDataSource as a complete SQL Server connection string. Nothing is cached, so each
            // call reads appSettings again.
            if (ConfigurationManager.AppSettings["bbsconType"] == null || ConfigurationManager.AppSettings["bbsconType"].ToString() == "0")
            {
                dp.DatabaseType = DatabaseType.MSAccess;
                dp.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["BBSDataSource"].ToString());
            }
            else
            {
                dp.DatabaseType = DatabaseType.SqlServer;
                dp.ConnectionString = ConfigurationManager.AppSettings["BBSDataSource"].ToString();
            }
            return dp;
        }

        /// <summary>
        /// 得到UserInfo数据库连接对象
        /// </summary>
        /// <returns>UserInfo数据库连接对象</returns>
        public static DatabaseProperty GetUserDatabaseProperty()
        {
            DatabaseProperty dp = new DatabaseProperty();
            // An empty or missing userdatatype means no external user database is configured, so
            // the method throws instead of returning settings.
            if (ConfigurationManager.AppSettings["userdatatype"] == null || ConfigurationManager.AppSettings["userdatatype"].Trim() == "")
            {
                throw new Exception("未使用外部用户数据");
            }

            // Only 0 (an Access file path mapped on the server) and 1 (a SQL Server connection
            // string) are recognised. Any other value returns a DatabaseProperty whose type and
            // connection string were never set.
            if (ConfigurationManager.AppSettings["userdatatype"].ToString() == "0")
            {
                dp.DatabaseType = DatabaseType.MSAccess;
                dp.ConnectionString = "Provider = Microsoft.Jet.OLEDB.4.0;Data Source = " + HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["userdatasource"].ToString());
            }
            else if (ConfigurationManager.AppSettings["userdatatype"].ToString() == "1")
            {
                dp.DatabaseType = DatabaseType.SqlServer;
                dp.ConnectionString = ConfigurationManager.AppSettings["userdatasource"].ToString();
            }
            return dp;
        }

        /// <summary>
        /// 得到数据库连接字符串
        /// </summary>
        /// <returns></returns>
        public static string GetConnStr()
        {
            // For OLE DB, the string is assembled from four settings, each written as key=value
            // and joined by "; ". For example, Provider P, Data Source mapped to
            // D:\site\db\main.mdb, User Id admin and an empty pwd give "Provider=P; Data
            // Source=D:\site\db\main.mdb; User Id=admin; Password=". Otherwise strConn is used as
            // it stands.
            if (getDBType() == DataBaseType.OleDb)
            {
                string dbprovider = "Provider=" + ConfigurationManager.AppSettings["Provider"].ToString();
                string data_source = "Data Source=" + HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["Data Source"].ToString());
                string userid = "User Id=" + ConfigurationManager.AppSettings["User Id"].ToString();
                string pwd = "Password=" + ConfigurationManager.AppSettings["pwd"].ToString();
                string connString;
                connString = dbprovider + "; " + data_source + "; " + userid + "; " + pwd;
                return connString;
            }
            else
            {
                return ConfigurationManager.AppSettings["strConn"].ToString();
            }
        }

        /// <summary>
        /// 返回数据库路径和名称数组
        /// </summary>
        /// <returns></returns>
        public static string[] GetDBPath()
        {
            string[] path = new string[2];
            if (getDBType() == DataBaseType.OleDb)
            {
                string data_source = HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["Data Source"].ToString());
                // Both parts are split at the last directory separator. For D:\site\db\main.mdb,
                // path[0] is D:\site\db\ with its trailing separator, and path[1] is \main.mdb,
                // which keeps the leading separator.
                path[0] = data_source.Substring(0, data_source.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                path[1] = data_source.Substring(data_source.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            }
            else
            {
                // For SQL Server, only path[0] is set, to a marker text; path[1] stays null.
                path[0] = "SQL SERVER";
            }
            return path;
        }

        /// <summary>
        /// 获取数据库类型
        /// </summary>
        /// <returns></returns>
        public static int getDBType()
        {
            // A missing or non-numeric conType throws here. Every choice between Access and SQL
            // Server in this class depends on this value.
            return int.Parse(ConfigurationManager.AppSettings["conType"].ToString());
        }

        /// <summary>
        /// 执行一个sql语句
        /// </summary>
        /// <param name="sql">要执行的语句</param>
        /// <returns></returns>
        public bool ExecuteSql(string sql)
        {
            try
            {
                da.Open();
                // Every occurrence of the text 0001-1-1 in the statement, including inside quoted
                // values, becomes 2001-1-1 before execution. The pattern holds no regex
                // metacharacters, so it acts as a plain text replace.
                sql = Regex.Replace(sql, "0001-1-1", "2001-1-1", RegexOptions.IgnoreCase);
                da.ExecuteNonQuery(CommandType.Text, sql);
                // Failures always leave through the catch as exceptions, so callers only ever see
                // true.
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Runs on both the success and failure paths, so the shared da is closed before
                // the next call on this instance.
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行一个带参数的sql语句
        /// </summary>
        /// <param name="sql">要执行的语句</param>
        /// <returns></returns>
        public bool ExecuteSql(string sql,QueryParameterCollection qc)
        {
            try
            {
                da.Open();
                // The date rewrite touches only the SQL text; values carried in qc are passed
                // unchanged.
                sql = Regex.Replace(sql, "0001-1-1", "2001-1-1", RegexOptions.IgnoreCase);
                da.ExecuteNonQuery(sql,qc);
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行一个BBS sql语句
        /// </summary>
        /// <param name="sql">要执行的语句</param>
        /// <returns></returns>
        public bool ExecuteBBSSql(string sql)
        {
            // Each BBS call builds its own DataAccess. Unlike the main-database methods, these
            // apply no date rewrite to the SQL.
            DatabaseProperty dp = GetBBSDatabaseProperty();
            DataAccess bbsda = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                bbsda.Open();
                bbsda.ExecuteNonQuery(CommandType.Text, sql);
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!bbsda.IsClosed) bbsda.Close();
            }
        }

        /// <summary>
        /// 执行一个语句返回一个表
        /// </summary>
        /// <param name="sql">要查询的语句</param>
        /// <returns></returns>
        public static DataTable GetBBSList(string sql)
        {
            DatabaseProperty dp = GetBBSDatabaseProperty();
            DataAccess bbsda = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                bbsda.Open();
                DataSet ds = bbsda.ExecuteDataset(CommandType.Text, sql);
                // Closed as soon as the data is read. The finally check then closes only when an
                // exception skipped this line.
                bbsda.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (Exception exp)
            {
                // Rethrown as a plain Exception that carries only the prefixed message, so the
                // original exception type is not kept.
                throw new Exception("读取数据库出错:" + exp.Message);
            }
            finally
            {
                if (!bbsda.IsClosed) bbsda.Close();
            }
        }

        /// <summary>
        /// 执行一个语句返回一个表
        /// </summary>
        /// <param name="sql">要查询的语句</param>
        /// <returns></returns>
        public static DataTable GetUserDBList(string sql)
        {
            // Throws before any connection is made when no external user database is configured.
            DatabaseProperty dp = GetUserDatabaseProperty();
            DataAccess userda = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                userda.Open();
                DataSet ds = userda.ExecuteDataset(CommandType.Text, sql);
                userda.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!userda.IsClosed) userda.Close();
            }
        }

        /// <summary>
        /// 返回BBS数据库中的一个单一数据(如:现有人 COUNT(ud_name))
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>返回的数据</returns>
        public static Object GetBBSScalar(string sql)
        {
            DatabaseProperty dp = GetBBSDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                da.Open();
                // The scalar is returned as it comes; the null test below returns the same value
                // in both branches.
                Object obj = da.ExecuteScalar(CommandType.Text, sql);
                da.Close();
                if (obj != null)
                    return obj;
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw new Exception("读取数据库出错:" + exp.Message);
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }


        /// <summary>
        /// 执行多个BBS SQL
        /// </summary>
        /// <param name="sqls">sql语句</param>
        /// <returns>是否执行成功</returns>
        public bool ExecuteBBSSqls(params string[] sqls)
        {
            DatabaseProperty dp = GetBBSDatabaseProperty();
            DataAccess bbsda = DataAccessFactory.CreateDataAccess(dp);
            // Opened through DbConnection before the try block, so a failure to open leaves the
            // method without reaching the finally block.
            bbsda.DbConnection.Open();
            try
            {
                int i = 0;
                // Statements run in array order on one open connection, and the first failure
                // stops the loop, so later statements are not run. An empty array runs nothing and
                // returns true.
                for (int j = 0; j < sqls.Length; j++)
                {
                    i = bbsda.ExecuteNonQuery(CommandType.Text, sqls[j]);
                }
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!bbsda.IsClosed) bbsda.Close();
            }
        }

        /// <summary>
        /// 执行多个SQL
        /// </summary>
        /// <param name="sqls">sql语句</param>
        /// <returns>是否执行成功</returns>
        public bool ExecuteSqls(StringCollection sqls)
        {
            // Each statement gets the same date rewrite as ExecuteSql and then runs in collection
            // order on the shared connection. An exception stops the loop, leaving the remaining
            // statements unrun.
            da.Open();
            try
            {
                int result = 0;
                for (int i = 0; i < sqls.Count; i++)
                {
                    string sql = Regex.Replace(sqls[i], "0001-1-1", "2001-1-1", RegexOptions.IgnoreCase);
                    result = da.ExecuteNonQuery(CommandType.Text, sql);
                }
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行多个SQL
        /// </summary>
        /// <param name="sqls">sql语句</param>
        /// <returns>是否执行成功</returns>
        public bool ExecuteSqls(string[] sqls)
        {
            da.Open();
            try
            {
                int result = 0;
                // Follows the same sequence as the StringCollection overload, but over an array;
                // an empty array returns true without executing anything.
                for (int i = 0; i < sqls.Length; i++)
                {
                    string sql = Regex.Replace(sqls[i], "0001-1-1", "2001-1-1", RegexOptions.IgnoreCase);
                    result = da.ExecuteNonQuery(CommandType.Text, sql);
                }
                return true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行一条语句，返回一个DataTable
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>DataTable</returns>
        public static DataTable GetList(string sql)
        {
            // Because the method is static, it builds its own DataAccess from the cached
            // main-database settings instead of using an instance's da. Unlike ExecuteSql, it
            // applies no date rewrite.
            DatabaseProperty dp = GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                da.Close();
                // Only the first table is returned; any further result sets are dropped.
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行一条带参数的语句，返回一个DataTable
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>DataTable</returns>
        public static DataTable GetList(string sql,QueryParameterCollection qc)
        {
            DatabaseProperty dp = GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                da.Open();
                DataSet ds = da.ExecuteDataset(sql,qc);
                da.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 返回数据库中的一个单一数据(如:现有人 COUNT(ud_name))
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>返回的数据</returns>
        public static Object GetScalar(string sql)
        {
            DatabaseProperty dp = GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(dp);
            try
            {
                da.Open();
                Object obj = da.ExecuteScalar(CommandType.Text, sql);
                da.Close();
                if (obj != null)
                    return obj;
                else
                    return null;
            }
            catch (Exception exp)
            {
                // Same wrapping as the BBS scalar: only the message survives, behind the fixed
                // prefix.
                throw new Exception("读取数据库出错:" + exp.Message);
            }
            finally
            {
                if (!da.IsClosed) da.Close();
            }
        }

        /// <summary>
        /// 执行一条带参数的语句，返回数据库中的一个单一数据
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>返回的数据,没有记录时为null</returns>
        public static Object GetScalar(string sql, QueryParameterCollection qc)
        {
            // Goes through GetList, so the whole result is loaded and the value at row 0, column 0
            // is returned. No rows gives null. Errors keep their original exception rather than
            // the wrapped message used by the overload without parameters.
            DataTable dt = GetList(sql, qc);
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0][0];
            return null;
        }
    }
}
