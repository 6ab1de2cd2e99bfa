/*
 * Reads the Shop_ptype table, either one row by ptypeid bound as a parameter or all rows. Any
 * failure in either method becomes a plain Exception with a fixed message.
 */
using System;
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;


namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //积分点卡主表
	public class Shop_ptypeFac
	{
        /// <summary>
        /// 获取Shop_ptype实体
        /// </summary>
        /// <param name="ptypeid">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.Shop_ptype GetEntity(string ptypeid)
        {
            string sql = "Select * From [Shop_ptype] Where [ptypeid] =@ptypeid";
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@ptypeid",ptypeid);

            try
            {
                // The raw result table is assigned to MetaDataTable without checking how many rows
                // it holds.
                Minedor.Entity.Shop_ptype Entity = new Minedor.Entity.Shop_ptype();
                Entity.MetaDataTable = Access.GetList(sql,pc);
                return Entity;
            
            }
            catch
            {
                throw new Exception("读取Shop_ptype错误");
            }
        }

        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [Shop_ptype]";
            try
            {
                // Any error from the query is replaced by the fixed message, so the original error
                // text does not reach callers.
                return Access.GetList(sql);
            }
            catch
            {
                throw new Exception("读取Shop_ptype错误");
            }
        }
          
           
    }
}
