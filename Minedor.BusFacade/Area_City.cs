/*
 * Reads city rows from the Area_City table through Access.Access.GetList. It can return one city
 * by ID, all cities, or the cities of one province, and each filtered query passes its value as a
 * named parameter instead of splicing it into the SQL.
 */
using System.Data;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
	public class Area_CityFac
	{
		#region 获取实体
		/// <summary>
		/// 根据城市编号获取城市实体
		/// </summary>
		public static Area_City GetEntity(string City_ID)
		{
			string sql="Select * From [Area_City] Where [City_ID] =@City_ID";

			QueryParameterCollection paras=new QueryParameterCollection();
			paras.Add("@City_ID",City_ID);
			Area_City entity=new Area_City();
			// No row count is checked here; the returned table is handed to the entity as is.
			entity.MetaDataTable=Access.Access.GetList(sql,paras);
			return entity;
		}
		#endregion
		#region 获取数据集合
		/// <summary>
		/// 获取全部城市
		/// </summary>
		public static DataTable GetList()
		{
			string sql="Select * From [Area_City]";
            return Access.Access.GetList(sql);
		}
		public static DataTable GetList(string province_ID) 
		{
			QueryParameterCollection paras=new QueryParameterCollection();
			paras.Add("@province_ID",province_ID);
            string sql = "Select * From [Area_City] Where [province_ID] =@province_ID";
            return Access.Access.GetList(sql, paras);
		}
		#endregion
	}
}
