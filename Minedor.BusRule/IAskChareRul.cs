/*
 * Adds and removes entries of the IAskChar word table, which has one text column, using
 * parameterised SQL run through Minedor.Access.Access. Both methods return the bool from
 * ExecuteSql and log any failure together with the SQL text before throwing.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
	/// <summary>
	/// IAskChareRul
	/// </summary>
	public class IAskChareRul
	{
		public IAskChareRul()
		{
		}
		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <param name="words">禁用词</param>
		/// <returns></returns>
		public bool InsertEntity(string words)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			#region 字段绑定值
			param.Add("@IaskCharText", words);

			#endregion
			#region 循环增加所有字段
			//插入记录的SQL文本
			string sql = "Insert Into ";
			sql += "[IAskChar] ";
			sql += "( ";
			sql += "[IaskCharText] ) ";
			sql += "Values";
			sql += "( ";
			sql += "@IaskCharText ";
			sql += ") ";
			#endregion
            try
            {
                // Only the text column is written, and no key is generated for the row here.
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql,param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // The caught exception is logged and replaced by a generic one, so callers lose
                // its type and details.
                throw new Exception("操作IAskChare表出错");
            }
		}


		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="words"></param>
		/// <returns></returns>
		public bool DeleteEntity(string words)
		{
			QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
			param.Add("@IaskCharText",words);
			// The match is on the whole text, so every row holding exactly this word is deleted,
			// not just one.
			string sql = "Delete From [IAskChar] Where  [IaskCharText]=@IaskCharText";
            try
            {
                Minedor.Access.Access d=new Minedor.Access.Access();
                return d.ExecuteSql(sql,param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // Unlike InsertEntity, this rethrows the caught exception object after logging it.
                throw ex;
            }
		}
	}
}
