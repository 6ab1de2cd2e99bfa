/*
 * Writes rows of the [Area_City] table. Insert, update and delete each build one SQL statement and
 * pass it with an entity to the private Execute, which binds the columns as parameters and runs
 * the statement through Access. On failure, Execute logs the message with the SQL text and throws
 * a new generic exception, so callers get either the bool from ExecuteSql or an exception.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// Area_City Rule 规则类,实现对数据库表[Area_City]的数据操作
    /// </summary>
    public class Area_CityRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Area_CityRul() { }

        /// <summary>
        /// 插入记录到[Area_City]表中
        /// </summary>
        public bool InsertEntity(Area_City obj)
        {
            // The key comes from CreateID.GetStringID before the insert, so any City_ID the caller
            // set is overwritten, and the passed entity holds the new key afterwards.
            obj.City_ID = CreateID.GetStringID("Area_City", "City_ID", 6);
            return Execute("Insert Into [Area_City] ([City_ID], [CityChineseName], [Province_ID]) Values(@City_ID, @CityChineseName, @Province_ID)", obj);
        }

        /// <summary>
        /// 更新[Area_City]的记录
        /// </summary>
        public bool UpdateEntity(Area_City obj)
        {
            return Execute("Update [Area_City] Set [CityChineseName]=@CityChineseName, [Province_ID]=@Province_ID Where [City_ID]=@City_ID", obj);
        }

        /// <summary>
        /// 删除[Area_City]表中的记录
        /// </summary>
        public bool DeleteEntity(string city_ID)
        {
            Area_City obj = new Area_City();
            obj.City_ID = city_ID;
            return Execute("Delete From [Area_City] Where [City_ID]=@City_ID", obj);
        }

        bool Execute(string strSql, Area_City obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@City_ID", obj.City_ID);
            p.Add("@CityChineseName", obj.CityChineseName);
            p.Add("@Province_ID", obj.Province_ID);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                // The new exception does not wrap the caught one, so its message and the SQL text
                // survive only in the log written just above.
                throw new Exception("操作Area_City表出错");
            }
        }
    }
}
