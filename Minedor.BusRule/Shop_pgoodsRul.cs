/*
 * Writes rows of Shop_pgoods keyed by a string pid that InsertEntity gets from
 * CreateID.GetStringID. There are two ways to remove goods: DeleteEntity only sets delflag to 1
 * and keeps the row, while DeleteEntityPhy removes it. Each method runs one parameterized
 * statement through a new Minedor.Access.Access and returns its bool. On failure it logs the
 * message and SQL through LogRul, then throws a new Exception with a fixed text.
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
	/// Shop_pgoodsRul 的规则。
	/// </summary>
	public class Shop_pgoodsRul
	{
		public Shop_pgoodsRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.Shop_pgoods obj)
		{
			// The argument 12 is passed to CreateID as is. The generated pid is stored on obj
			// first and then bound from obj.Pid.
			string newpid=Minedor.BusFacade.CreateID.GetStringID("Shop_pgoods","pid",12);
			obj.Pid=newpid;
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@pid",obj.Pid);
			sqlparams.Add("@num",obj.Num);
			sqlparams.Add("@producer",obj.Producer);
			sqlparams.Add("@tel",obj.Tel);
			sqlparams.Add("@comment",obj.Comment);
			sqlparams.Add("@detail",obj.Detail);
			sqlparams.Add("@pic",obj.Pic);
			sqlparams.Add("@ptype",obj.Ptype);
			sqlparams.Add("@price",obj.Price);
			sqlparams.Add("@delflag",obj.Delflag);
			sqlparams.Add("@deltime",obj.Deltime);
			sqlparams.Add("@addtime",obj.Addtime);
            sqlparams.Add("@goodsstate", obj.Goodsstate);
            sqlparams.Add("@goodsName", obj.GoodsName);
            sqlparams.Add("@viewCount", obj.ViewCount);

			// delflag, deltime and addtime are taken from obj as supplied, so the caller decides
			// the initial deleted state and timestamps; nothing here fills in defaults.
			string sql = "Insert Into [Shop_pgoods] ( [pid],[num], [producer],[tel],[comment],[detail],[pic],[ptype],[price],[delflag],[deltime],[addtime],[goodsstate] ,[goodsName],[viewCount]) Values(@pid,@num, @producer,@tel,@comment,@detail,@pic,@ptype,@price,@delflag,@deltime,@addtime,@goodsstate ,@goodsName,@viewCount) ";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				// The original exception is not attached; callers see only this fixed text, and
				// the details are only in the log.
				throw new Exception("操作Shop_pgoods表出错");
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.Shop_pgoods obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@num",obj.Num);
			sqlparams.Add("@producer",obj.Producer);
			sqlparams.Add("@tel",obj.Tel);
			sqlparams.Add("@comment",obj.Comment);
			sqlparams.Add("@detail",obj.Detail);
			sqlparams.Add("@pic",obj.Pic);
			sqlparams.Add("@ptype",obj.Ptype);
			sqlparams.Add("@price",obj.Price);
			sqlparams.Add("@delflag",obj.Delflag);
			sqlparams.Add("@deltime",obj.Deltime);
			sqlparams.Add("@addtime",obj.Addtime);
            sqlparams.Add("@goodsstate", obj.Goodsstate);
            sqlparams.Add("@goodsName", obj.GoodsName);
            sqlparams.Add("@viewCount", obj.ViewCount);
			sqlparams.Add("@pid",obj.Pid);
            // Every column except pid is overwritten, including addtime, viewCount and delflag, so
            // updating from a partly loaded entity replaces those stored values.
            string sql = "Update [Shop_pgoods] Set [num]=@num, [producer]=@producer,[tel]=@tel,[comment]=@comment,[detail]=@detail,[pic]=@pic,[ptype]=@ptype,[price]=@price,[delflag]=@delflag,[deltime]=@deltime,[addtime]=@addtime,goodsstate=@goodsstate,[goodsname]=@goodsname,[viewcount]=@viewcount Where [pid]=@pid ";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				throw new Exception("操作Shop_pgoods表出错");
			}
		}
		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntityPhy(string pid)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@pid",pid);			
			// The 1=1 term is always true, so the row is selected by pid alone. This removes the
			// row outright, unlike DeleteEntity below.
			string sql = "Delete From [Shop_pgoods] Where 1=1 And [pid]=@pid ";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				return deleteAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作Shop_pgoods表出错");	
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(string pid)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@pid",pid);			
			// Soft delete: only delflag changes, deltime keeps its old value, and the row stays in
			// the table. Calling it twice leaves the same state.
			string sql = "update [Shop_pgoods] set [delflag]=1 Where [pid]=@pid";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作Shop_pgoods表出错");	
			}
		}

	}
}
