/*
 * Inserts, updates and deletes rows of User_Fav, a per-user list of titled URLs with soft-delete
 * fields (IsDelete, DeleteTime) and a creation time. All three methods share one shape: bind
 * properties as named parameters, build fixed SQL, run it through a new Minedor.Access.Access and
 * return its bool, logging and throwing a generic exception on failure. InsertEntity generates the
 * ID column; updates and deletes address rows by that ID.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
	/// <summary>
	/// User_FavRul
	/// </summary>
	public class User_FavRul
	{
		public User_FavRul()
		{
		}
		/// <summary>
		/// 新增一条记录
		///本方法生成新的ID
		/// </summary>
		/// <param name="obj">对象</param>
		/// <returns></returns>
		public bool InsertEntity(User_Fav obj)
		{
			//实体类ID赋值
			int iId= CreateID.GetIntID("User_Fav","ID");
			// The ID from CreateID.GetIntID replaces obj.ID and is not copied back to obj, so the
			// caller gets only the bool.
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@ID", iId);
			param.Add("@Username", obj.Username);
			param.Add("@Title", obj.Title);
			param.Add("@FavURL", obj.FavURL);
			param.Add("@IsDelete", obj.IsDelete);
			param.Add("@DeleteTime", obj.DeleteTime);
			param.Add("@CreateTime", obj.CreateTime);
			#endregion
			#region 循环增加所有字段
			//插入记录的SQL文本
			string sql = "Insert Into ";
			sql += "[User_Fav] ";
			sql += "( ";
			sql += "[ID], [Username], [Title], [FavURL], [IsDelete], [DeleteTime], [CreateTime] ";
			sql += ") ";
			sql += "Values";
			sql += "(";
			// All seven values are written, including IsDelete and DeleteTime, so the soft-delete
			// state of a new favourite comes from the caller.
			sql += "@ID, @Username, @Title, @FavURL, @IsDelete, @DeleteTime, @CreateTime )";
            #endregion
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // The database error and SQL go only to the log; callers see the generic table
                // message.
                throw new Exception("操作User_Fav出错");
            }
		}
		
		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="obj">对象.修改对像中的属性为新修改过的.再把该对象传入本方法</param>
		/// <returns></returns>
		public bool UpdateEntity(User_Fav obj)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@Username", obj.Username);
			param.Add("@Title", obj.Title);
			param.Add("@FavURL", obj.FavURL);
			param.Add("@IsDelete", obj.IsDelete);
			param.Add("@DeleteTime", obj.DeleteTime);

			param.Add("@CreateTime", obj.CreateTime);
			param.Add("@ID", obj.ID);
			#endregion
			string sql;
			sql = "Update ";
			sql += "[User_Fav] ";
			sql += "Set ";
			// CreateTime is left out of the SET list, so an update keeps the stored creation time
			// whatever obj.CreateTime holds; every listed column is overwritten, so obj must be
			// fully loaded.
			sql += "[Username]=@Username, [Title]=@Title, [FavURL]=@FavURL, [IsDelete]=@IsDelete, [DeleteTime]=@DeleteTime ";
			sql += "Where ";
			// The row is chosen by ID alone; Username is just another column here and can be
			// changed.
			sql += "[ID]=@ID";
            #region 循环增加所有字段
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作User_Fav出错");
            }
            #endregion
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public bool DeleteEntity(int ID)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			param.Add("@ID",ID);
			// This is a hard delete that removes the row; setting IsDelete and DeleteTime through
			// UpdateEntity keeps it instead.
			string sql = "Delete From [User_Fav] Where [ID] =@ID";
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作User_Fav出错");
            }
		}
	}
}
