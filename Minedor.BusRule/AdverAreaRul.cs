/*
 * Writes rows of the AdverArea table. Each public method builds a parameterised SQL statement,
 * runs it through a new Minedor.Access.Access instance and returns that call's result. On any
 * failure, the message and the SQL text go to LogRul, and a new exception with a fixed message is
 * thrown in place of the original.
 */
using System;
using System.Web;
using Minedor.Entity;
using Websharp.Data;
using Minedor.Access;
using Websharp.Data.Adapter;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	/// <summary>
	/// AdverAreaRul
	/// </summary>
	public class AdverAreaRul
	{
		public AdverAreaRul()
		{}
		
				
		#region 更新插入表

		/// <summary>
		/// 插入表[AdverArea] 信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool InsertEntity(AdverArea obj)
		{
			//生成主键
			string adverareaid =CreateID.GetStringID("AdverArea","AdverAreaID",6);
            // The key comes from CreateID, never from obj. It is not written back to obj either,
            // so the caller cannot read the new AdverAreaID from obj after the insert.
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@AdverAreaID", adverareaid);
            paramsCollection.Add("@AdverDefaultText",obj.AdverDefaultText);
			paramsCollection.Add("@AdverAreaTitle",obj.AdverAreaTitle);
			string strSql="Insert Into [AdverArea] ([AdverAreaID], [AdverDefaultText], [AdverAreaTitle]) Values(@AdverAreaID, @AdverDefaultText, @AdverAreaTitle)";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql, paramsCollection);
			}
			catch ( Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				// The original exception is not attached, so callers see only this fixed text; the
				// cause is only in the log entry written just above.
				throw new Exception("操作AdverArea表出错"); 
			}
		}

		/// <summary>
		/// 更新 表[AdverArea]信息
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool UpdateEntity(AdverArea obj)
		{
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@AdverDefaultText",obj.AdverDefaultText);
			paramsCollection.Add("@AdverAreaTitle",obj.AdverAreaTitle);
			// The key is added last, after the Set values, matching the order of the placeholders
			// in the statement; keep that order when adding columns.
			paramsCollection.Add("@AdverAreaID", obj.AdverAreaID);
			string strSql = "Update [AdverArea] Set [AdverDefaultText]=@AdverDefaultText, [AdverAreaTitle]=@AdverAreaTitle Where  [AdverAreaID]=@AdverAreaID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql, paramsCollection);
			}
			catch ( Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作AdverArea表出错"); 
			}
		}
		/// <summary>
		/// 删除表[AdverArea]
		/// </summary>
		/// <param name="adverareaid"></param>
		/// <returns></returns>
		public bool DeleteEntity(string adverareaid)
		{
			QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@AdverAreaID", adverareaid);
			string strSql = "Delete from [AdverArea] where [AdverAreaID] =@AdverAreaID";
			try
			{
				Minedor.Access.Access myAccess  = new Minedor.Access.Access();
				return myAccess.ExecuteSql(strSql, paramsCollection);
			}
			catch ( Exception ex)
			{
				LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
				throw new Exception("操作AdverArea表出错"); 
			}
		}
		#endregion
	}
}
