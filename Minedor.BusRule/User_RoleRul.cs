/*
 * Inserts, updates and deletes rows of the User_Role table, whose key RoleID is an integer. Each
 * method fills a QueryParameterCollection, runs one SQL statement through a new Access instance
 * and returns ExecuteSql's result. Failures are logged with the SQL text and replaced by an
 * exception with a fixed message.
 */
using System;
using System.Web;
using Minedor.Entity;
using Websharp.Data;  
using Minedor.Access;
using  Websharp.Data.Adapter;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	/// <summary>
	/// 表[User_Role]的Entity
	/// 
	/// </summary>	
	public class User_RoleRul
	{
	    public User_RoleRul()
        {}
		
        /// <summary>
        /// 插入表[User_Role] 信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool InsertEntity(User_Role obj) 
        {
			//生成主键
			int RoleID = CreateID.GetIntID("User_Role","RoleID");
            // RoleID comes from CreateID.GetIntID for this table and column; obj.RoleID is neither
            // read nor set, so the caller does not learn the new key from obj.
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@RoleID", RoleID);
			paramsCollection.Add("@Name", obj.Name);
			paramsCollection.Add("@Model", obj.Model);
			paramsCollection.Add("@TitlePic", obj.TitlePic);
            string strSql = "Insert Into [User_Role] ([RoleID], [Name], [Model],[TitlePic]) Values( @RoleID,@Name,@Model,@TitlePic)";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch ( Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Role出错"); 
            }
        }
	
        /// <summary>
		/// 更新 表[User_Role]信息
        /// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool UpdateEntity(User_Role obj) 
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			// Name, Model and TitlePic are all overwritten, so a caller changing one must pass the
			// current values of the others.
			paramsCollection.Add("@Name", obj.Name);
			paramsCollection.Add("@Model", obj.Model);
			paramsCollection.Add("@TitlePic", obj.TitlePic);
			// The key is added after the Set values, matching the placeholder order in the
			// statement.
			paramsCollection.Add("@RoleID", obj.RoleID);
            string strSql = "Update [User_Role] Set [Name]=@Name, [Model]=@Model, [TitlePic]=@TitlePic Where [RoleID]=@RoleID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch ( Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作User_Role出错"); 
            }
		}
		
		/// <summary>
        /// 删除表[User_Role]
        /// </summary>
		/// <param name="roleID"></param>
		/// <returns></returns>
		public bool DeleteEntity(int roleID)
		{
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@RoleID", roleID);
			// Deletes by integer key; a RoleID with no row matches nothing in the Where clause.
			string strSql = "Delete From [User_Role] Where [RoleID] = @RoleID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql, paramsCollection);
			}
			catch ( Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作User_Role出错"); 
			}
		}
    }
}
