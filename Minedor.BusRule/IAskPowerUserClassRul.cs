/*
 * Inserts, updates and deletes rows of the IAskPowerUserClass table through Minedor.Access.Access,
 * keyed by an int PID that InsertEntity gets from CreateID. Each method fills a
 * QueryParameterCollection whose names match the placeholders in its SQL text and runs one
 * statement. It returns the bool from ExecuteSql. On any exception it logs the message plus the
 * SQL through LogRul, then throws a new Exception.
 */
using System;
using Websharp.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Data.SqlClient;

namespace Minedor.BusRule
{
	/// <summary>
	/// IAskPowerUserClassRul 的规则。
	/// </summary>
	public class IAskPowerUserClassRul
	{
		public IAskPowerUserClassRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.IAskPowerUserClass obj)
		{
			// The new key is written back to obj so the caller can read it after the insert, and
			// the same value is bound as @PID, so the two always agree.
			int newPID=Minedor.BusFacade.CreateID.GetIntID("IAskPowerUserClass","PID");
			obj.PID=newPID;
            QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@PID",newPID);
			sqlparams.Add("@PowerClassName",obj.PowerClassName);
			sqlparams.Add("@PowerClassPic",obj.PowerClassPic);
			sqlparams.Add("@PowerClassSummary",obj.PowerClassSummary);
				
			string sql = "Insert Into [IAskPowerUserClass] ( [PID], [PowerClassName], [PowerClassPic], [PowerClassSummary]) Values(  @PID,@PowerClassName, @PowerClassPic, @PowerClassSummary)";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				// The original exception is not attached as InnerException; only its message text
				// is appended here.
				throw new Exception("操作IAskPowerUserClass出错" + ex.Message);
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.IAskPowerUserClass obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@PowerClassName",obj.PowerClassName);
			sqlparams.Add("@PowerClassPic",obj.PowerClassPic);
			sqlparams.Add("@PowerClassSummary",obj.PowerClassSummary);
			sqlparams.Add("@PID",obj.PID);
			// Every column is overwritten from obj, so a partly filled entity blanks the fields it
			// leaves unset; PID only selects the row and cannot itself be changed here.
			string sql = "Update [IAskPowerUserClass] Set [PowerClassName]=@PowerClassName, [PowerClassPic]=@PowerClassPic, [PowerClassSummary]=@PowerClassSummary Where [PID]=@PID";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				// Unlike InsertEntity, the thrown message leaves out ex.Message, so the cause
				// reaches only the log.
				throw new Exception("操作IAskPowerUserClass出错");
			}
		}
		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(int PID)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@PID",PID);			
			string sql = "Delete From [IAskPowerUserClass] Where [PID] =@PID";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				return deleteAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作IAskPowerUserClass出错");	
			}
		}
	}
}
