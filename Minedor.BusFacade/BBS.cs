/*
 * Reads forum user rows from the BBS database, either one user by exact name or one page of users
 * whose name contains a search string. The paged path builds a WHERE condition, lets
 * GetRecordFromPage2 count the matching rows, and then has commFacade.ComPaging build the page
 * query. Both queries run through Minedor.Access.Access.
 */
using System;
using System.Data;


using Minedor.Access;


using Websharp.Data;
namespace Minedor.BusFacade
{
    public class BBSFac
    {

        public static System.Data.DataTable GetList(int pageindex, int pagesize, string username, out  int recordcount)
        {
            string cond="";
            // An empty name adds no condition, so both the count and the page cover the whole
            // [Dv_User] table.
            if(username !="")
            {
                cond=" UserName like '%" + commFacade.CheckSqlStr(username) + "%'";
            }
           // The total number of matching rows comes back through recordcount, so callers can work
           // out how many pages there are.
           System.Data.DataTable  dt= GetRecordFromPage2("[Dv_User]", "UserID", "UserID", pagesize, pageindex, true, cond, out recordcount);
            return dt;
        }

        public static System.Data.DataTable GetDvUser(string username)
        {
            // The name is matched exactly, not with LIKE, so the table holds only rows for that
            // exact username.
            string sql = "select * from [dv_user] where username='" + commFacade.CheckSqlStr(username) + "'";
            DataTable dt = Minedor.Access.Access.GetBBSList(sql);
            return dt;
        }
        /// <summary>
        /// 带条件的读取表中的数据如果PageSize=-1为读取所有记录  
        /// </summary>
        /// <param name="tblName">要读取的表名</param> 
        /// <param name="pkey">主关键字</param> 
        /// <param name="queryFields">以","隔开的读取的字段名</param> 
        /// <param name="PageSize">每页大小说假如为-1返回所有数据</param> 
        /// <param name="PageIndex">当前是第几页</param> 
        /// <param name="OrderType">0:按升序排列;!0:按降序排列</param> 
        /// <param name="strWhere">where子句(不用加where)</param> 
        /// <param name="recordCount">返回记录总数, 非常重要</param> 
        /// <returns>返回一个datatable</returns>
        private static DataTable GetRecordFromPage2(string tblName, string pkey, string queryFields,
            int PageSize, int PageIndex, bool OrderType, string strWhere, out int recordCount)
        {
            string strSelect = "";
            string strCount = "";
            DatabaseProperty dbProp = Minedor.Access.Access.GetBBSDatabaseProperty();

           
            DataAccess dba = DataAccessFactory.CreateDataAccess(dbProp);
            try
            {
               

                //先获得记录总数
                if (strWhere != "")
                    strCount = "select count(*) as Total from " + tblName + " where " + strWhere;
                else
                    strCount = "select count(*) as Total from " + tblName + " ";
                dbProp = Minedor.Access.Access.GetBBSDatabaseProperty();
               
                dba = DataAccessFactory.CreateDataAccess(dbProp);
           // The count is taken before the page query is built, because ComPaging receives
           // recordCount. If the scalar result cannot be parsed, the catch below reports the
           // failure.
           recordCount = int.Parse(Minedor.Access.Access.GetBBSScalar( strCount).ToString());
                ///取分页数据
                strSelect = commFacade.ComPaging(tblName, " * ", PageSize, PageIndex, recordCount,
                            queryFields, OrderType, strWhere, pkey, false);
                dba.Open();
                DataTable tbl = Minedor.Access.Access.GetBBSList(strSelect);
                dba.Close();
                return tbl;
            }
            catch (Exception ex)
            {
                // strSelect is still empty if the failure happened while counting, so the message
                // then shows no query text.
                throw new Exception("读取论坛" + strSelect + "翻页错误" + ex.Message);
            }
            finally
            {

                // The connection is closed here when an exception is thrown between Open and
                // Close.
                if (!dba.IsClosed)
                    dba.Close();
            }
        }

    }
}
