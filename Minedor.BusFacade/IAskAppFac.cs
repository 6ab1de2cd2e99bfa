/*
 * Reads the IAskApp table: the whole table, one row by numeric AppID, or a filtered page for a
 * shop listing. The paged method builds a WHERE fragment and hands it to
 * commFacade.GetRecordFromPage2, which counts the matches and builds the page query.
 */
using Websharp.Data;
using Websharp.Data.Sql;
using Websharp.Data.Oledb;
using Minedor.Access;


namespace Minedor.BusFacade
{
    using Access = Minedor.Access.Access;

    //问吧应用分表
	public class IAskAppFac
	{
        /// <summary>
        /// 获取IAskApp列表
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetList()
        {
            string sql ="Select * From [IAskApp]";
            return Access.GetList(sql);
        }

        /// <summary>
        /// 获取IAskApp实体
        /// </summary>
        /// <param name="AppID">主键</param>
        /// <returns></returns>
        public static Minedor.Entity.IAskApp GetEntity(int AppID)
        {
            // AppID is an int, so its digits are joined straight into the SQL text.
            string sql = "Select * From [IAskApp] Where [AppID] = " + AppID;
            System.Data.DataTable dt = Access.GetList(sql);
            Minedor.Entity.IAskApp Entity = new Minedor.Entity.IAskApp();
            Entity.MetaDataTable = dt;
            return Entity;
        }

        //为商店读取应用列表
        public static System.Data.DataTable GetList(int pagesize,int pageindex,string username, string IAskContentID,int AppType,out int recordcount)
        {
            // The " 1=1 " start lets each later filter begin with "and" without checking whether
            // one came before; with username "tom" and AppType 2 the result is " 1=1 and
            // [UserName]='tom'and [AppType]=2".
            string strwhere=" 1=1 ";
            if(username!="")
                strwhere = strwhere + "and [UserName]='"+commFacade.CheckSqlStr(username)+"'";
            if(IAskContentID!="")
                strwhere = strwhere + "and [IAskContentID]='"+commFacade.CheckSqlStr(IAskContentID)+"'";
            // An AppType of -1 adds no AppType filter, just as an empty string skips the two text
            // filters.
            if(AppType==-1)
            {}
            else
            {
                strwhere =strwhere+"and [AppType]="+AppType;
            }
            // AppID is both key and sort column, and true asks for descending order, so the
            // highest AppID values come first.
            return commFacade.GetRecordFromPage2("IAskApp","AppID","AppID",pagesize,pageindex,true,strwhere,out recordcount);
        }
    }
}
