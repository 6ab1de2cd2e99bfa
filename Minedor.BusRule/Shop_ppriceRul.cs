/*
 * Inserts, updates and deletes rows of the Shop_pprice table, where each row ties a ppid and a
 * user role to a point value and a price. Each method binds entity values to named parameters,
 * builds fixed SQL text, runs it on a new Minedor.Access.Access and returns ExecuteSql's bool. On
 * failure the exception is logged with the SQL and replaced by a generic one carrying only the
 * table message. Rows are keyed by ppriceid, which InsertEntity takes from CreateID rather than
 * from the entity.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
    /// <summary>
    /// Shop_ppriceRul
    /// </summary>
    public class Shop_ppriceRul
    {
        public Shop_ppriceRul()
        {
        }
        #region 基本操作，CURD

        /// <summary>
        /// 新增一条记录
        ///本方法生成新的ppriceid
        /// </summary>
        /// <param name="obj">对象</param>
        /// <returns></returns>
        public bool InsertEntity(Shop_pprice obj)
        {
            //实体类ID赋值
            int iId = CreateID.GetIntID("Shop_pprice", "ppriceid");
            // The key comes from CreateID.GetIntID for the ppriceid column of Shop_pprice, so
            // obj.Ppriceid is ignored, and the new value is not written back to obj; the caller
            // learns only the bool.
            QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
            #region 字段绑定值
            param.Add("@ppriceid", iId);
            param.Add("@ppid", obj.Ppid);
            param.Add("@userroleid", obj.Userroleid);
            param.Add("@point", obj.Point);
            param.Add("@price", obj.Price);
            #endregion
            #region 循环增加所有字段
            //插入记录的SQL文本
            string sql = "Insert Into ";
            sql += "[Shop_pprice] ";
            sql += "( ";
            sql += "[ppriceid], [ppid],[userroleid],[point],[price] ";
            sql += ") ";
            sql += "Values";
            sql += "(";
            // Columns and placeholders are paired by position, and each placeholder must match a
            // name added to param above; adding a field means changing all three places.
            sql += "@ppriceid,@ppid,@userroleid ,@point,@price) ";
            #endregion
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                // The log entry holds the database error and the SQL text, while the thrown
                // exception holds only the table message.
                throw new Exception("操作Shop_pprice表出错");
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="obj">对象.修改对像中的属性为新修改过的.再把该对象传入本方法</param>
        /// <returns></returns>
        public bool UpdateEntity(Shop_pprice obj)
        {
            // All four data columns are overwritten, so obj must carry every current value, not
            // just the changed ones; a property left at its default is written as is.
            QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
            #region 字段绑定值
            param.Add("@ppid", obj.Ppid);
            param.Add("@userroleid", obj.Userroleid);
            param.Add("@point", obj.Point);
            param.Add("@price", obj.Price);
            param.Add("@ppriceid", obj.Ppriceid);
            #endregion
            string sql;
            sql = "Update ";
            sql += "[Shop_pprice] ";
            sql += "Set ";
            sql += "[ppid]=@ppid,[userroleid]=@userroleid,[point]=@point,[price]=@price ";
            sql += "Where ";
            // Only ppriceid selects the row; it is bound last and is never changed by an update.
            sql += "[ppriceid]=@ppriceid";
            #region 循环增加所有字段
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作Shop_pprice表出错");
            }
            #endregion
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="ppriceid"></param>
        /// <returns></returns>
        public bool DeleteEntity(int ppriceid)
        {
            QueryParameterCollection param = new QueryParameterCollection();//建立参数绑定对像
            param.Add("@ppriceid", ppriceid);
            // Removes the row with this ppriceid; an ID with no row leaves the table unchanged,
            // and the result is whatever ExecuteSql reports.
            string sql = "Delete From [Shop_pprice] Where  [ppriceid]=@ppriceid ";
            try
            {
                Minedor.Access.Access d = new Minedor.Access.Access();
                return d.ExecuteSql(sql, param);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + sql, LogType.Error);
                throw new Exception("操作Shop_pprice表出错");
            }
        }
        #endregion
    }
}
