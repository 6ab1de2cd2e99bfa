/*
 * Queries the User_Msg table of messages. GetEntity, GetList and the two count methods each build
 * a SQL string and open their own DataAccess from the property returned by
 * Access.GetDatabaseProperty. Each runs the string as a dataset and closes the connection in
 * finally, even when the query throws. The paged GetList and GetListbyTouser instead build a where
 * clause from optional filters and pass it to commFacade.GetRecordFromPage, ordered by ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	/// <summary>
	/// User_MsgFac 的摘要说明。
	/// </summary>
    public class User_MsgFac
    {
        /// <summary>
        /// 根据评论ID获得评论实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static User_Msg GetEntity(int id)
        {
            string strSql = "Select * From [User_Msg] Where [ID] = " + id + "";
            //连接数据库
            DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
            try
            {
                Da.Open();
                DataSet ds = Da.ExecuteDataset(CommandType.Text, strSql);
                User_Msg entity = new User_Msg();
                // A null dataset leaves the entity without a table, but a query matching no row
                // still attaches an empty table, so callers must check the row count.
                if (ds != null) entity.MetaDataTable = ds.Tables[0];
                Da.Close();
                return entity;
            }
            catch
            {
                // Any failure in Open or the query is replaced by a new Exception with this fixed
                // text, and the original exception is not attached as its inner exception.
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                // This runs on both paths; the IsClosed check avoids a second Close when the try
                // block already closed the connection.
                if (!Da.IsClosed) Da.Close();
            }
        }
        /// <summary>
        ///获得用户评论列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetList()
        {
            //全部评论
            string strSql = "Select * From [User_Msg] Where [IsDelete] = 0";
            DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
            try
            {
                Da.Open();
                DataSet ds = Da.ExecuteDataset(CommandType.Text, strSql);
                Da.Close();
                // Only the first table of the dataset is returned, and null comes back only when
                // the dataset itself is null.
                if (ds != null) return ds.Tables[0];
                return null;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if (!Da.IsClosed) Da.Close();
            }
        }
        /// <summary>
        /// 获得用户评论列表
        /// </summary>
        /// <param name="username"></param>
        /// <param name="title"></param>
        /// <param name="isdelete"></param>
        /// <param name="pagesize"></param>
        /// <param name="pageindex"></param>
        /// <param name="recordcount"></param>
        /// <returns></returns>
        public static DataTable GetList(string username, string title, int isdelete, int pagesize, int pageindex, out int recordcount)
        {
            // Starting with 1=1 lets each optional filter be appended with a leading "and"
            // whichever filters apply; with only isdelete set to 1, the clause becomes "1=1  and
            // IsDelete =1".
            string strWhere = "1=1 ";
            // An empty username skips the sender filter entirely.
            if (username != "")
            {
                strWhere = strWhere + " and UsernameFrom = '" + commFacade.CheckSqlStr(username) + "' ";
            }
            if (title != "")
            {
                // The title is matched as a substring, with % on both sides of the LIKE pattern.
                strWhere = strWhere + " and Title Like '%" + commFacade.CheckSqlStr(title) + "%' ";
            }
            // -1 means no filter on the deletion flag, and any other value must match exactly.
            if (isdelete != -1)
            {
                strWhere = strWhere + " and IsDelete =" + isdelete;
            }
            return commFacade.GetRecordFromPage("User_Msg", "ID", pagesize, pageindex, true, strWhere, out recordcount);
        }
        /// <summary>
        /// 获得用户评论列表
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="title">评论主题</param>
        /// <param name="isdelete">是否删除</param>
        /// <param name="pagesize">页面大小</param>
        /// <param name="pageindex">当前页索引</param>
        /// <param name="recordcount">记录数</param>
        /// <returns></returns>
        public static DataTable GetListbyTouser(string username, string title, int isdelete, int pagesize, int pageindex, out int recordcount)
        {
            string strWhere = "1=1 ";
            if (username != "")
            {
                // Unlike GetList, this filters on the recipient column Username rather than
                // UsernameFrom.
                strWhere = strWhere + " and Username = '" + commFacade.CheckSqlStr(username) + "' ";
            }
            if (title != "")
            {
                // Here the title argument must equal Content exactly; there is no LIKE substring
                // match.
                strWhere = strWhere + " and Content = '" + commFacade.CheckSqlStr(title) + "' ";
            }
            if (isdelete != -1)
            {
                strWhere = strWhere + " and IsDelete =" + isdelete;
            }
            return commFacade.GetRecordFromPage("User_Msg", "ID", pagesize, pageindex, true, strWhere, out recordcount);
        }
        /// <summary>
        /// 获得未读取的评论个数
        /// </summary>
        /// <param name="uname">用户名</param>
        /// <returns>未读取的评论的个数</returns>
        public static int CountUserNoRead(string uname)
        {
            //全部评论
            string strSql = "Select * From [User_Msg] Where [IsDelete] = 0 and IsBrowsered=0 and Username ='" + commFacade.CheckSqlStr(uname) + "'";
            //连接数据库
            DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
            try
            {
                Da.Open();
                DataSet ds = Da.ExecuteDataset(CommandType.Text, strSql);
                Da.Close();
                // The count comes from fetching every matching row and taking Rows.Count, not from
                // a SQL COUNT; a null dataset gives 0.
                if (ds != null) return ds.Tables[0].Rows.Count;
                return 0;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if (!Da.IsClosed) Da.Close();
            }
        }
        /// <summary>
        /// 获得该用户的留言
        /// </summary>
        /// <param name="uname">用户名</param>
        /// <returns>该用户的留言</returns>
        public static int CountUsermsg(string uname)
        {
            //全部留言
            string strSql = "Select * From [User_Msg] Where [IsDelete] = 0 and Username ='" + commFacade.CheckSqlStr(uname) + "'";
            //连接数据库
            DatabaseProperty DbProperty = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess Da = DataAccessFactory.CreateDataAccess(DbProperty);
            try
            {
                Da.Open();
                DataSet ds = Da.ExecuteDataset(CommandType.Text, strSql);
                Da.Close();
                // Unlike CountUserNoRead, there is no IsBrowsered condition, so read and unread
                // messages that are not deleted both count.
                if (ds != null) return ds.Tables[0].Rows.Count;
                return 0;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
            }
            finally
            {
                if (!Da.IsClosed) Da.Close();
            }
        }
    }
}
