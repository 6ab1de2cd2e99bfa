/*
 * Writes rows of the User_Msg table: insert, full update, hard delete, and soft delete by flag.
 * Each method loads its values into a QueryParameterCollection, builds a SQL string with matching
 * @-placeholders, and passes both to ExecuteSql on a new Access instance, returning its bool. On
 * any exception, a method logs the exception message and the SQL text through LogRul. It then
 * throws a new Exception with a fixed message, so callers never see the original exception type or
 * inner details.
 */
using System;
using System.Data;
using System.Web;

using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
    /// <summary>
    /// User_Msg Rule 规则类,实现对数据库表[User_Msg]的数据操作
    /// 如果其中某方法已经定义,用户可以修改此规则
    /// </summary>
    public class User_MsgRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public User_MsgRul() { }
        #region 基本函数
        /// <summary>
        /// 插入记录到[User_Msg]表中
        /// </summary>
        /// <param name="obj">类User_Msg的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool InsertEntity(User_Msg obj)
        {
            // The new row's key comes from CreateID.GetIntID for the table and column rather than
            // from obj.ID, so the caller's entity does not learn the ID that was stored.
            int id = CreateID.GetIntID("User_Msg","ID");

            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            // Every placeholder in the Insert statement below needs a parameter added here; a
            // column added to the statement without its p.Add would leave that placeholder
            // unbound.
            p.Add("@ID", id);
            p.Add("@Username", obj.Username);
            p.Add("@UsernameFrom", obj.UsernameFrom);
            p.Add("@Title", obj.Title);
            p.Add("@Content", obj.Content);
            p.Add("@CreateTime", obj.CreateTime);
            p.Add("@IsBrowsered", obj.IsBrowsered);
            p.Add("@BrowserTime", obj.BrowserTime);
            p.Add("@IsDelete", obj.IsDelete);
            p.Add("@DeleteTime", obj.DeleteTime);
            p.Add("@MsgType", obj.MsgType);
            p.Add("@UserIP", obj.UserIP);
            // The column list and the Values list line up one to one in the same order as the
            // parameters above, so a new column must be added to both lists.
            string strSql = @"Insert Into [User_Msg] ( [ID], [Username], [UsernameFrom], [Title], [Content], [CreateTime], [IsBrowsered], [BrowserTime], [IsDelete], [DeleteTime] ,[MsgType],[UserIP]) Values( @ID,@Username, @UsernameFrom, @Title, @Content, @CreateTime, @IsBrowsered, @BrowserTime, @IsDelete, @DeleteTime ,@MsgType,@UserIP)";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                // The logged text holds the SQL with its @-placeholders, not the parameter values
                // that were bound.
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                // The original exception is not attached, so the log entry written above is the
                // only record of the cause.
                throw new Exception("操作User_Msg出错");
            }
        }
        /// <summary>
        /// 更新[User_Msg]的记录
        /// </summary>
        /// <param name="obj">类User_Msg的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool UpdateEntity(User_Msg obj)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            // Every column except ID is overwritten from the entity, so a partly filled entity
            // overwrites the stored values with whatever its unset members hold.
            p.Add("@Username", obj.Username);
            p.Add("@UsernameFrom", obj.UsernameFrom);
            p.Add("@Title", obj.Title);
            p.Add("@Content", obj.Content);
            p.Add("@CreateTime", obj.CreateTime);
            p.Add("@IsBrowsered", obj.IsBrowsered);
            p.Add("@BrowserTime", obj.BrowserTime);
            p.Add("@IsDelete", obj.IsDelete);
            p.Add("@DeleteTime", obj.DeleteTime);
            p.Add("@MsgType", obj.MsgType);     
            p.Add("@UserIP", obj.UserIP);
            // ID is used only in the Where clause and selects the single row to overwrite; it is
            // never changed itself.
            p.Add("@ID", obj.ID);
            string strSql = @"Update [User_Msg] Set [Username]=@Username, [UsernameFrom]=@UsernameFrom, [Title]=@Title, [Content]=@Content, [CreateTime]=@CreateTime, [IsBrowsered]=@IsBrowsered, [BrowserTime]=@BrowserTime, [IsDelete]=@IsDelete, [DeleteTime]=@DeleteTime,[MsgType]=@MsgType,[UserIP]=@UserIP Where  [ID]=@ID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Msg出错");
            }
        }

        /// <summary>
        /// 删除[User_Msg]表中的记录
        /// </summary>
        /// <param name="ID">记录的ID</param>
        /// <returns>返回操作是否成功</returns>
        public bool DeleteEntity(int ID)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象QueryParameterCollection参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            // The row is physically removed, unlike DeleteEntityMark, which keeps it and only
            // flags it.
            p.Add("@ID", ID);
            string strSql = @"Delete From [User_Msg] Where [ID] =@ID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Msg出错");
            }
        }

        /// <summary>
        /// 标记删除[User_Msg]表中的记录
        /// </summary>
        /// <param name="ID">记录的ID</param>
        /// <returns>返回操作是否成功</returns>
        public bool DeleteEntityMark(int ID)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象QueryParameterCollection参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            // The deletion time is taken from the application's clock at call time, not from the
            // database server.
            p.Add("@DeleteTime", DateTime.Now);
            p.Add("@ID", ID);
            // IsDelete is hard-coded to 1 and only DeleteTime is parameterized; all other columns
            // of the row stay unchanged.
            string strSql = @"Update [User_Msg] set IsDelete=1 , DeleteTime=@DeleteTime Where [ID] =@ID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Msg出错");
            }
        }
        #endregion
    }
}
