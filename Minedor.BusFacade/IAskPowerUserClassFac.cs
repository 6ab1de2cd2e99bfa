/*
 * Reads the IAskPowerUserClass table: all rows, or one row looked up by PowerClassName text or by
 * the numeric pid column. Each lookup binds its key as a query parameter and assigns the raw
 * result table to a new entity's MetaDataTable.
 */
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;

namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //问客高级用户栏目分表
	public class IAskPowerUserClassFac
	{
        /// <summary>
        /// 获取IAskPowerUserClass列表
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [IAskPowerUserClass]";
            return Access.GetList(sql);
        }

       /// <summary>
        /// 获取IAskPowerUserClass实体
        /// </summary>
        /// <param name="PowerClassName">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.IAskPowerUserClass GetEntity(string PowerClassName)
        {
            // This string overload matches PowerClassName while the int overload below matches
            // pid, so the argument type decides which column is searched.
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@PowerClassName",PowerClassName);
            string sql = "Select * From [IAskPowerUserClass] Where [PowerClassName] = @PowerClassName";
            System.Data.DataTable dt = Access.GetList(sql,pc);
            Minedor.Entity.IAskPowerUserClass Entity = new Minedor.Entity.IAskPowerUserClass();
            Entity.MetaDataTable = dt;
            return Entity;
        }
          public static Minedor.Entity.IAskPowerUserClass GetEntity(int  id)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@pid",id);
            string sql = "Select * From [IAskPowerUserClass] Where [pid] = @pid";
            System.Data.DataTable dt = Access.GetList(sql,pc);
            Minedor.Entity.IAskPowerUserClass Entity = new Minedor.Entity.IAskPowerUserClass();
            Entity.MetaDataTable = dt;
            return Entity;
        }
    
    }
}
