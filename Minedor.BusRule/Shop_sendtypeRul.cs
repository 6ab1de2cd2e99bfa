/*
 * Inserts, updates and deletes rows of Shop_sendtype keyed by an int psendid. Each method binds
 * its values into a QueryParameterCollection, runs one statement through a new
 * Minedor.Access.Access and returns its bool. On failure it logs the message and SQL through
 * LogRul, then throws a new Exception with a fixed text.
 */
using System;
using Websharp.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	/// <summary>
	/// Shop_sendtypeRul 的规则。
	/// </summary>
	public class Shop_sendtypeRul
	{
		public Shop_sendtypeRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.Shop_sendtype obj)
		{
			// The new key is bound as @psendid but not written back to obj, so obj.Psendid keeps
			// its earlier value and the caller cannot learn the key from the entity.
			int newIPID=Minedor.BusFacade.CreateID.GetIntID("Shop_sendtype","psendid");
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@psendid",newIPID);
			sqlparams.Add("@sendtype",obj.Sendtype);
			sqlparams.Add("@psenddetail",obj.Psenddetail);
			sqlparams.Add("@psendmoney",obj.Psendmoney);
				
			string sql = "Insert Into [Shop_sendtype] ( [psendid], [sendtype],[psenddetail],[psendmoney] ) Values( @psendid,@sendtype,@psenddetail,@psendmoney) ";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				// The original exception is not attached; callers see only the fixed text, and the
				// details are only in the log.
				throw new Exception("操作Shop_sendtype表出错");
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.Shop_sendtype obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@sendtype",obj.Sendtype);
			sqlparams.Add("@psenddetail",obj.Psenddetail);
			sqlparams.Add("@psendmoney",obj.Psendmoney);
			sqlparams.Add("@psendid",obj.Psendid);
			// All three data columns are overwritten from obj; psendid only picks the row.
			string sql = "Update [Shop_sendtype] Set [sendtype]=@sendtype,[psenddetail]=@psenddetail,[psendmoney]=@psendmoney Where [psendid]=@psendid ";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				throw new Exception("操作Shop_sendtype表出错");
			}
		}
		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(int typeid)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			// The typeid argument is used as the psendid key.
			sqlparams.Add("@psendid",typeid);			
			string sql = "Delete From [Shop_sendtype] Where [psendid]=@psendid";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				return deleteAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作Shop_sendtype表出错");	
			}
		}

	}
}
