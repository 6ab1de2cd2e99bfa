/*
 * Inserts, updates and deletes rows of the Sysalert table keyed by InfoID, each through one
 * parameterized statement run on a new Access.Access. Each method returns the bool from
 * ExecuteSql. On any exception, the message and the SQL are logged through LogRul.WriteLog, and
 * then a generic exception naming the table is thrown instead.
 */
using System;
using System.Data;
using System.Web;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
	/// <summary>
	/// Sysalert Rule 规则类,实现对数据库表[Sysalert]的数据操作
    /// 如果其中某方法已经定义,用户可以修改此规则
    /// </summary>
    public class SysalertRul
	{
	    /// <summary>
	    /// 默认构造函数
	    /// </summary>
	    public SysalertRul(){}
	    #region 基本函数
	    /// <summary>
		/// 插入记录到[Sysalert]表中
		/// </summary>
		/// <param name="obj">类Sysalert的实体</param>
		/// <returns>返回操作是否成功</returns>
	    public bool InsertEntity(Sysalert obj)
		{
	        // A key is requested on every insert, even when the caller's own InfoID ends up being
	        // kept.
	        int id = CreateID.GetIntID("Sysalert","InfoID");
		    // Only zero counts as unassigned: an entity with InfoID 0 gets the generated key,
		    // while one with InfoID 7 is inserted as 7.
		    if (obj.InfoID == 0) obj.InfoID = id;
	        //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
	        QueryParameterCollection p = new QueryParameterCollection();
			p.Add("@InfoID",obj.InfoID);
			p.Add("@InfoTitle",obj.InfoTitle);
			p.Add("@InfoContent",obj.InfoContent);
			p.Add("@Redirect",obj.Redirect);
			// The column list and the placeholder list follow the same order as the parameters
			// added above.
			string strSql = @"Insert Into [Sysalert] ( [InfoID], [InfoTitle], [InfoContent], [Redirect]) Values( @InfoID, @InfoTitle, @InfoContent, @Redirect ) ";
			try
			{
				Access.Access acc=new Access.Access();
		  		return acc.ExecuteSql(strSql, p);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog( ex.Message+"SQL:"+strSql,LogType.Error);
				throw new Exception("操作Sysalert表出错");
			}
	    }
		/// <summary>
		/// 更新[Sysalert]的记录
		/// </summary>
		/// <param name="obj">类Sysalert的实体</param>
		/// <returns>返回操作是否成功</returns>
        public bool UpdateEntity(Sysalert obj)
        {
	        //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
	        QueryParameterCollection p = new QueryParameterCollection();
			p.Add("@InfoTitle",obj.InfoTitle);
			p.Add("@InfoContent",obj.InfoContent);
			p.Add("@Redirect",obj.Redirect);
			// InfoID appears only in the Where clause, so this method can never change a row's
			// key.
			p.Add("@InfoID",obj.InfoID);
			// All three content columns are rewritten, so null or empty values on the entity
			// overwrite what is stored.
			string strSql = @"Update [Sysalert] Set [InfoTitle]=@InfoTitle, [InfoContent]=@InfoContent, [Redirect]=@Redirect Where  [InfoID]=@InfoID";
			try
			{
				Access.Access acc=new Access.Access();
		  		return acc.ExecuteSql(strSql, p);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+strSql,LogType.Error);
				throw new Exception("操作Sysalert表出错");
			}
        }
		/// <summary>
		/// 删除[Sysalert]表中的记录
		/// </summary>
		/// <param name="InfoID">记录的InfoID</param>
		/// <returns>返回操作是否成功</returns>
	    public bool DeleteEntity(int InfoID)
		{
	        //预防SQL注入式攻击,把所有要插入的内容加入对象QueryParameterCollection参数集合(QueryParameterCollection)中
	        QueryParameterCollection p = new QueryParameterCollection();
			// Only the key is needed; the row matching this InfoID is removed.
			p.Add("@InfoID",InfoID);
			string strSql = @"Delete From [Sysalert] Where [InfoID]=@InfoID ";
			try
			{
				Access.Access acc=new Access.Access();
		  		// The bool from ExecuteSql is passed straight back to the caller.
		  		return acc.ExecuteSql(strSql, p);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog( ex.Message+"SQL:"+strSql,LogType.Error);
				throw new Exception("操作Sysalert表出错");
			}
		}
	    #endregion
    }
}
