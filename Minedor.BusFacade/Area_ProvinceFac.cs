/*
 * Reads the Area_Province table through the shared Access helper, either one row by Province_ID or
 * the whole table. Both methods turn any failure into a plain Exception with a fixed message, so
 * callers see only that message.
 */
using System;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //地区主表
	public class Area_ProvinceFac
	{
        /// <summary>
        /// 获取Area_Province实体
        /// </summary>
        /// <param name="Province_ID">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.Area_Province GetEntity(string Province_ID)
        {
            // The key is bound as the @Province_ID parameter through the collection below instead
            // of being joined into the SQL text.
            string sql = "Select * From [Area_Province] Where [Province_ID] =@Province_ID";
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@Province_ID",Province_ID);

            try
            {
                System.Data.DataTable dt = Access.GetList(sql,pc);
                Minedor.Entity.Area_Province Entity = new Minedor.Entity.Area_Province();
                // The entity receives the result table as returned, whether it holds one row or
                // none.
                Entity.MetaDataTable = dt;
                return Entity;
            }
            catch
            {
                throw new Exception("读取Area_Province错误");
            }
        }

        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [Area_Province]";
            try
            {
                return Access.GetList(sql);
            }
            catch
            {
                throw new Exception("读取Area_Province错误");
            }
        }
          
           
    }
}
