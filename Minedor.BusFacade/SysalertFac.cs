/*
 * Reads the Sysalert table through the shared access layer. GetList returns every row, GetEntity
 * wraps the rows matching one InfoID in a Sysalert entity, and Getlist hands paging by InfoID to
 * commFacade. The class keeps no state between calls.
 */
using System.Data;
using System.Data.SqlClient;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	/// <summary>
	/// SysalertFac 的摘要说明。
	/// </summary>
	public class SysalertFac
	{
		#region 打开连接操作
		/// <summary>
		/// 获取所有Sysalert信息的列表明细表
		/// </summary>
		/// <returns>满足条件信息的所有信息</returns>
		public static DataTable GetList()
		{
			string strSql = "Select * From [Sysalert]";
			
			return Minedor.Access.Access.GetList(strSql);			
		}

		/// <summary>
		/// 根据Sysalert信息提取与之对应的Sysalert实体
		/// </summary>
		/// <param name="InfoID">Sysalert唯一标识</param>
		/// <returns>Sysalert实体</returns>
		public static Sysalert GetEntity(int InfoID)
		{
			// The integer id is concatenated straight into the query, and an id with no row yields
			// an empty table rather than an error.
			string strSql = "Select * From [Sysalert] Where [InfoID] = "+InfoID;
			DataTable dt = Access.Access.GetList(strSql);

			Sysalert entity = new Sysalert();
			// The entity receives the whole result table, so the caller reads the record through
			// it.
			entity.MetaDataTable = dt;
			return entity;
		}
		#endregion

		#region Sysalert 信息管理

		#region"管理页面列表显示"

		/// <summary>
		/// 根据提交的参数过滤查询Sysalert 信息的列表
		/// </summary>
		/// <returns>满足条件的明细信息</returns>
		public static DataTable Getlist(int pagesize,int pageindex, out int recordcount)
		{
			// An empty filter string is passed, so no condition is supplied, and recordcount is
			// filled by commFacade.
			return commFacade.GetRecordFromPage("Sysalert","InfoID" , pagesize, pageindex, false , "",out recordcount);
		}

		#endregion

		#endregion

    }
}
