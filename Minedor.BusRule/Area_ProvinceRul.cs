/*
 * Inserts, updates and deletes rows of the Area_Province table, one SQL statement per call with
 * values passed as named parameters. Each method opens its own Access instance and returns the
 * result of ExecuteSql. On failure it logs the message with the SQL text and throws a new
 * exception carrying only a fixed message.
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
    /// 表[Area_Province]的Entity
    /// 
    /// </summary>
    public class Area_ProvinceRul
    {
        public Area_ProvinceRul()
        { }

        /// <summary>
        /// 插入表[Area_Province] 信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool InsertEntity(Area_Province obj)
        {
            //生成主键
			string ProvinceID = CreateID.GetStringID("Area_Province","Province_ID",6);
            // Province_ID is generated here from CreateID rather than read from obj;
            // obj.Province_ID is ignored on insert and is not set to the new key.
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
			paramsCollection.Add("@Province_ID", ProvinceID);
            paramsCollection.Add("@ProvinceChineseName", obj.ProvinceChineseName);
            string strSql = "Insert Into [Area_Province] ([Province_ID], [ProvinceChineseName]) Values(@Province_ID,@ProvinceChineseName)";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                // The message and the full SQL text are logged before the new exception replaces
                // the original one, whose details are not passed on to the caller.
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Area_Province表出错");
            }
        }

        /// <summary>
        /// 更新 表[Area_Province]信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool UpdateEntity(Area_Province obj)
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
            paramsCollection.Add("@ProvinceChineseName", obj.ProvinceChineseName);
            paramsCollection.Add("@Province_ID", obj.Province_ID);
            // The leading 1=1 does not narrow the match, so the row whose Province_ID equals the
            // parameter is updated, and only its ProvinceChineseName changes.
            string strSql = "Update [Area_Province] Set [ProvinceChineseName]=@ProvinceChineseName Where 1=1 And [Province_ID]=@Province_ID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Area_Province表出错");
            }
        }

        /// <summary>
        /// 删除表[Area_Province]
        /// </summary>
        /// <param name="Province_ID"></param>
        /// <returns></returns>
        public bool DeleteEntity(string Province_ID)
        {
            QueryParameterCollection paramsCollection = new QueryParameterCollection();
            paramsCollection.Add("@Province_ID", Province_ID);
            // Removes the row outright rather than flagging it; a Province_ID that matches no row
            // simply matches nothing in the Where clause, and whatever ExecuteSql reports is
            // returned.
            string strSql = "Delete From [Area_Province] Where [Province_ID] = @Province_ID";
            try
            {
                Minedor.Access.Access myAccess  = new Minedor.Access.Access();
                return myAccess.ExecuteSql(strSql, paramsCollection);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Area_Province表出错");
            }
        }
    }
}
