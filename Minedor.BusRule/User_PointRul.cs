/*
 * Records point changes per user in User_Point and recomputes each user's totals in User_mst.
 * UpdateUserPoint asks Access.getDBType which database is in use. For SqlClient it runs two
 * set-based updates. For OleDb it walks a grouped query and writes each user's totals one
 * statement at a time. For any other type it does nothing and returns false. SQLBackUp reads the
 * server, login and database name from the strConn app setting in its constructor and uses SQLDMO
 * to back up to, or restore from, a .BAK file. filemngRule turns one directory listing into a
 * DataTable.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;

using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
namespace Minedor.BusRule
{
    /// <summary>
    /// User_Point Rule 规则类,实现对数据库表[User_Point]的数据操作
    /// 如果其中某方法已经定义,用户可以修改此规则
    /// </summary>
    public class User_PointRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public User_PointRul() { }
        #region 基本函数
        /// <summary>
        /// 插入记录到[User_Point]表中
        /// </summary>
        /// <param name="obj">类User_Point的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool InsertEntity(User_Point obj)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@Username", obj.Username);
            p.Add("@Point", obj.Point);
            p.Add("@Remark", obj.Remark);
            // CreateTime is always set to the current time here, so any value in obj.CreateTime is
            // not stored on insert.
            p.Add("@CreateTime", DateTime.Now);
            p.Add("@ChangeLeavl", obj.ChangeLeavl);
            string strSql = @"Insert Into [User_Point] (  [Username], [Point], [Remark], [CreateTime],[ChangeLeavl] ) Values( @Username, @Point, @Remark, @CreateTime,@ChangeLeavl)";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Point出错");
            }
        }
        /// <summary>
        /// 更新[User_Point]的记录
        /// </summary>
        /// <param name="obj">类User_Point的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool UpdateEntity(User_Point obj)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@Username", obj.Username);
            p.Add("@Point", obj.Point);
            p.Add("@Remark", obj.Remark);
            p.Add("@ChangeLeavl", obj.ChangeLeavl);

            p.Add("@ID", obj.ID);
            p.Add("@CreateTime", obj.CreateTime);
            // CreateTime is not in the Set list, so an update leaves the stored creation time as
            // it was.
            string strSql = @"Update [User_Point] Set [Username]=@Username, [Point]=@Point, [Remark]=@Remark,[ChangeLeavl]=@ChangeLeavl Where [ID]=@ID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Point出错");
            }
        }
        

        /// <summary>
        /// 删除[User_Point]表中的记录
        /// </summary>
        /// <param name="ID">记录的ID</param>
        /// <returns>返回操作是否成功</returns>
        public bool DeleteEntity(int ID)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象QueryParameterCollection参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@ID", ID);
            string strSql = @"Delete From [User_Point] Where [ID] =@ID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Point出错");
            }
        }

        /// <summary>
        /// 重新计算User_mst和User_mst的会员积分
        /// </summary>
        /// <returns>返回操作是否成功</returns>
        public bool UpdateUserPoint()
        {
            // Only SqlClient and OleDb are handled; any other database type falls through to
            // return false without touching User_mst.
            if (Minedor.Access.Access.getDBType() == DataBaseType.SqlClient) // SQL数据库
            {
                // Epoint becomes the sum of all of a user's point rows. For a user with no
                // User_point rows, SUM over no rows gives NULL, so that user's Epoint becomes
                // NULL.
                string strSql = "Update User_mst set Epoint=(select sum(Point) from User_point where User_point.UserName=User_mst.UserName)";
                // TitlePoint leaves out rows whose ChangeLeavl is 1. Under SQL comparison rules,
                // rows whose ChangeLeavl is NULL are also left out by <>1. For example, 10 points
                // with ChangeLeavl 0 plus 5 with ChangeLeavl 1 give Epoint 15 and TitlePoint 10.
                string strSql2 = "Update User_mst set TitlePoint=(select sum(Point) from User_point where User_point.UserName=User_mst.UserName and ChangeLeavl<>1)";
                try
                {
                    Minedor.Access.Access Acc = new Minedor.Access.Access();
                    // Both statements are handed to ExecuteSqls in one call, Epoint first and
                    // TitlePoint second.
                    return Acc.ExecuteSqls(new string[] { strSql, strSql2 });
                }
                catch (Exception ex)
                {
                    // Only the first statement's text is logged, even when the second one failed.
                    LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                    throw new Exception("操作User_Point出错");
                }
            }
            else if(Minedor.Access.Access.getDBType() == DataBaseType.OleDb) // Access数据库
            {
                string strSql = "";
                Minedor.Access.Access Acc = new Minedor.Access.Access();

                try
                {
                    // Only users who have at least one User_point row appear in this grouping, so
                    // users without points keep their old Epoint and TitlePoint. In the SqlClient
                    // branch, those users are set to NULL instead.
                    foreach (DataRow dr in Minedor.Access.Access.GetList("select sum(Point),username from User_point group by username").Rows)
                    {
                        // Doubling single quotes keeps a name such as O'Neil from ending the
                        // string literals built below.
                        string userName = dr["username"].ToString().Replace("'", "''");
                        // dr[0] is the unnamed sum column, whose text is written directly into the
                        // statement as a number.
                        strSql = "Update User_mst set Epoint=" + dr[0] + " where UserName='" + userName + "'";
                        object objPointTotal = Access.Access.GetScalar("select sum(Point) from User_point where User_point.UserName='" + userName + "' and ChangeLeavl<>1");
                        int Titlepoint = 0;
                        // A null result or empty text, which is what DBNull gives, means the user
                        // has no rows with ChangeLeavl other than 1. TitlePoint is then written as
                        // 0, not NULL.
                        if (objPointTotal != null && objPointTotal.ToString() != "")
                            Titlepoint = int.Parse(objPointTotal.ToString());

                        string strSql2 = "Update User_mst set TitlePoint=" + Titlepoint + " where  UserName='" + userName + "'";
                        Acc.ExecuteSql(strSql);
                        Acc.ExecuteSql(strSql2);
                    }
                    // Reached even when the grouping returned no rows, so true means no statement
                    // failed, not that any user was updated.
                    return true;
                }
                catch (Exception ex)
                {
                    // strSql holds the last Epoint statement built. It is still empty if the
                    // failure came from the grouping query itself.
                    LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                    throw new Exception("操作User_Point出错");
                }
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// SQL转储。暂不支持Access
    /// </summary>
    public class SQLBackUp
    {
        /// <summary>
        /// Set only by the constructor from the connection string. A field stays null when its key
        /// is not found there.
        /// </summary>
        private string server, uid, pwd, database, conn;
        private string m_path;
        /// <summary>
        /// 转储文件地址
        /// </summary>
        public string path
        {
            get { return m_path; }
        }
        /// <summary>
        /// 转储构造函数
        /// </summary>
        public SQLBackUp()
        {
            // The ConfigurationManager.AppSettings indexer returns null for a missing key, so a
            // missing strConn setting fails here with a NullReferenceException.
            conn = System.Configuration.ConfigurationManager.AppSettings["strConn"].ToString();

            // Keys are matched in lowercase exactly as written, such as user id= and data source=.
            // Other spellings, such as uid= or User ID=, leave the field unset. All spaces are
            // removed from the values.
            foreach (string strCon in conn.Split(';'))
            {
                if (strCon.IndexOf("user id=") >= 0)
                {
                    uid = strCon.Replace("user id=", "").Replace(" ", "");
                }
                else if (strCon.IndexOf("password=") >= 0)
                {
                    pwd = strCon.Replace("password=", "").Replace(" ", "");
                }
                else if (strCon.IndexOf("initial catalog=") >= 0)
                {
                    database = strCon.Replace("initial catalog=", "").Replace(" ", "");
                }
                else if (strCon.IndexOf("data source=") >= 0)
                {
                    server = strCon.Replace("data source=", "").Replace(" ", "");
                }
            }
        }
        /// <summary>
        /// Builds the backup file name and also stores it in m_path. Because of this, the path
        /// property stays null until DbBackup has run.
        /// </summary>
        private string CreatePath()
        {
            // The format yields a 14-digit timestamp, so two backups within the same second get
            // the same file name.
            string _now = DateTime.Now.ToString("yyyyMMddHHmmss");
            _now = _now.Replace("-", "");
            _now = _now.Replace(":", "");
            _now = _now.Replace(" ", "");
            _now = _now.Replace("/", "");
            // MapPath needs a current HttpContext, so this only works during a web request, and
            // the ~/sqlbackup/ folder must already exist. For example, database shop gives
            // .../sqlbackup/shop_db_ followed by the timestamp and .BAK.
            m_path = System.Web.HttpContext.Current.Server.MapPath("~/sqlbackup/");
            m_path += database;
            m_path += "_db_";
            m_path += _now;
            m_path += ".BAK";
            return m_path;
        }
        /// <summary>
        /// 转储一个数据库到目录中
        /// </summary>
        /// <returns></returns>
        public bool DbBackup()
        {
            string d = CreatePath();
            SQLDMO.Backup oBackup = new SQLDMO.BackupClass();
            SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
            try
            {
                // Uses SQL Server authentication with the parsed uid and pwd rather than the
                // process's Windows identity.
                oSQLServer.LoginSecure = false;
                oSQLServer.Connect(server, uid, pwd);
                oBackup.Action = SQLDMO.SQLDMO_BACKUP_TYPE.SQLDMOBackup_Database;
                oBackup.Database = database;
                oBackup.Files = d;
                oBackup.BackupSetName = database;
                oBackup.BackupSetDescription = "数据库备份";
                // Initialize set to true overwrites any backup sets already in the target file, so
                // each file holds one set.
                oBackup.Initialize = true;
                oBackup.SQLBackup(oSQLServer);
                return true;
            }
            catch (Exception ex)
            {
                // The rethrown message adds server, uid and database to help trace a failed
                // connection or backup.
                throw new Exception(ex.Message + ",server:" + server + ",uid:" + uid + ",database:" + database);

            }
            finally
            {
                // DisConnect runs on success and on failure.
                oSQLServer.DisConnect();
            }
        }
        /// <summary>
        /// 恢复一个数据库的备份
        /// </summary>
        /// <param name="file">备份文件路径</param>
        /// <returns></returns>
        public string DbRestore(string file)
        {

            SQLDMO.Restore oRestore = new SQLDMO.RestoreClass();
            SQLDMO.SQLServer oSQLServer = new SQLDMO.SQLServerClass();
            try
            {
                oSQLServer.LoginSecure = false;
                oSQLServer.Connect(server, uid, pwd);
                oRestore.Action = SQLDMO.SQLDMO_RESTORE_TYPE.SQLDMORestore_Database;
                oRestore.Database = database;
                oRestore.Files = file;
                // FileNumber 1 restores the first backup set in the file, which matches files
                // written by DbBackup.
                oRestore.FileNumber = 1;
                // ReplaceDatabase lets the restore overwrite the existing database of the same
                // name.
                oRestore.ReplaceDatabase = true;
                oRestore.SQLRestore(oSQLServer);
                return "数据库恢复成功";
            }
            catch (Exception ex)
            {

                // Failures are returned as text instead of thrown, unlike DbBackup, so callers
                // must inspect the returned string to detect an error.
                return "恢复数据库失败,原因:" + ex.Message;
            }
            finally
            {
                oSQLServer.DisConnect();
            }
        }
    }

    /// <summary>
    /// Lists one directory, without recursion, into a DataTable with subdirectories first and files
    /// after them.
    /// </summary>
    public class filemngRule
    {
        /// <summary>
        /// 得到指向目录的所有文件和目录
        /// </summary>
        /// <param name="path">目录</param>
        /// <returns></returns>
        public static System.Data.DataTable getUpPathFiles(string path)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            // ifdic holds 1 for a directory and 0 for a file.
            dt.Columns.Add("ifdic");
            dt.Columns.Add("filename");
            dt.Columns.Add("filesize");
            dt.Columns.Add("Update");
            dt.Columns.Add("LastView");
            // Throws if path does not exist or cannot be read; nothing here catches that.
            string[] dmlist = System.IO.Directory.GetDirectories(path);
            for (int i = 0; i < dmlist.Length; i++)
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dmlist[i]);
                dt.Rows.Add(1, di.Name, "目录", di.CreationTime.ToString("yyyy-MM-dd"), di.LastAccessTime.ToString("yyyy-MM-dd"));
            }
            string[] flist = System.IO.Directory.GetFiles(path);
            for (int i = 0; i < flist.Length; i++)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(flist[i]);
                // Sizes use integer division by 1000, so a 999-byte file shows 0KB and a 2500-byte
                // file shows 2KB.
                dt.Rows.Add(0, fi.Name, (fi.Length / 1000).ToString() + "KB", fi.CreationTime.ToString("yyyy-MM-dd"), fi.LastAccessTime.ToString("yyyy-MM-dd"));
            }
            if (dt.Rows.Count == 0)
            {
                // An empty directory still yields one placeholder row marked as a file, so callers
                // always receive at least one row.
                dt.Rows.Add("0", "无文件", 0, "", "");
            }
            return dt;
        }
    }
}
