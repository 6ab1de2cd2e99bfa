/*
 * Maintains rows of IAskPowerUser keyed by PowerUserName rather than a generated id: insert, full
 * update, delete, and two methods that set IsAudit or AdminIntro to 1. Every method has the same
 * shape. It fills a QueryParameterCollection, runs one statement through a new
 * Minedor.Access.Access and returns its bool. On failure it logs the message with the SQL through
 * LogRul and throws a new Exception with a fixed text.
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
	/// IAskPowerUserRul 的规则。
	/// </summary>
	public class IAskPowerUserRul
	{
		public IAskPowerUserRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.IAskPowerUser obj)
		{
			// No key is generated: PowerUserName is inserted as supplied and is the row key used
			// by every other method in this class.
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@PowerUserName",obj.PowerUserName);
			sqlparams.Add("@BestClass",obj.BestClass);
			sqlparams.Add("@PowerUserIntro",obj.PowerUserIntro);
			sqlparams.Add("@PowerUserPic",obj.PowerUserPic);
			sqlparams.Add("@IsAudit",obj.IsAudit);
			sqlparams.Add("@AuditTime",obj.AuditTime);
			sqlparams.Add("@AdminIntro",obj.AdminIntro);
			sqlparams.Add("@Comment",obj.Comment);
			sqlparams.Add("@PowerUserClass",obj.PowerUserClass);
				
			// AuditTime is stored as given even when IsAudit is false; nothing here keeps the two
			// consistent.
			string sql = "Insert Into [IAskPowerUser] ( [PowerUserName], [BestClass], [PowerUserIntro], [PowerUserPic],[IsAudit],[AuditTime],[AdminIntro],[Comment],[PowerUserClass]) Values( @PowerUserName, @BestClass, @PowerUserIntro, @PowerUserPic,@IsAudit,@AuditTime,@AdminIntro,@Comment,@PowerUserClass)";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				// The original exception is dropped from the thrown one; its message survives only
				// in the log entry.
				throw new Exception("操作IAskPowerUser出错");
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.IAskPowerUser obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@BestClass",obj.BestClass);
			sqlparams.Add("@PowerUserIntro",obj.PowerUserIntro);
			sqlparams.Add("@PowerUserPic",obj.PowerUserPic);
			sqlparams.Add("@IsAudit",obj.IsAudit);
			sqlparams.Add("@AuditTime",obj.AuditTime);
			sqlparams.Add("@AdminIntro",obj.AdminIntro);
			sqlparams.Add("@Comment",obj.Comment);
            sqlparams.Add("@PowerUserClass", obj.PowerUserClass);
			// PowerUserName goes only into the WHERE clause, so this method cannot rename a user.
			// Every other column is overwritten from obj, including IsAudit and AuditTime.
			sqlparams.Add("@PowerUserName",obj.PowerUserName);
			string sql = "Update [IAskPowerUser] Set [BestClass]=@BestClass, [PowerUserIntro]=@PowerUserIntro, [PowerUserPic]=@PowerUserPic,[IsAudit]=@IsAudit,[AuditTime]=@AuditTime ,[AdminIntro]=@AdminIntro , [Comment]=@Comment,[PowerUserClass]=@PowerUserClass Where [PowerUserName]=@PowerUserName";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				throw new Exception("操作IAskPowerUser出错");
			}
		}
		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(string PowerUserName)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@PowerUserName",PowerUserName);			
			// A name that matches no row still runs as a valid statement without an SQL error;
			// what ExecuteSql returns in that case is decided by Access.
			string sql = "Delete From [IAskPowerUser] Where [PowerUserName] =@PowerUserName";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				return deleteAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作IAskPowerUser出错");	
			}
		}
        /// <summary>
        /// Marks one user as audited by setting IsAudit to 1 and stamping AuditTime with
        /// DateTime.Now, the local clock of the machine running this code, not the database's.
        /// Calling it again overwrites the earlier AuditTime.
        /// </summary>
        public bool AuditPowerUser(string PowerUserName)
        {
            QueryParameterCollection sqlparams = new QueryParameterCollection();
            sqlparams.Add("@AuditTime", DateTime.Now);
            sqlparams.Add("@PowerUserName", PowerUserName);
            string sql = "Update [IAskPowerUser] set IsAudit=1 ,AuditTime=@AuditTime Where [PowerUserName] =@PowerUserName";
            try
            {
                Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
                return deleteAccess.ExecuteSql(sql, sqlparams);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作IAskPowerUser出错");
            }
        }
        /// <summary>
        /// Sets AdminIntro to 1 for the named user and touches nothing else; within this class only
        /// UpdateEntity, which writes the whole row, can set it back.
        /// </summary>
        public bool AdminIntroPowerUser(string PowerUserName)
        {
            QueryParameterCollection sqlparams = new QueryParameterCollection();
            sqlparams.Add("@PowerUserName", PowerUserName);
            string sql = "Update [IAskPowerUser] set AdminIntro=1 Where [PowerUserName] =@PowerUserName";
            try
            {
                Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
                return deleteAccess.ExecuteSql(sql, sqlparams);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作IAskPowerUser出错");
            }
        }
	}
}
