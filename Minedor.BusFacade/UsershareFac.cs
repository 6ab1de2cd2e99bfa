/*
 * Reads Usershare records in three ways: every row, one row by numeric Shareid wrapped in a
 * Usershare entity, or a filtered page from commFacade.GetRecordFromPage2 keyed and ordered by
 * Shareid. The paged query can narrow by user name, a search key in title or comment, audit state,
 * the AdminIntro flag and category path.
 */
using Minedor.Access;
using Minedor.Entity;
using System.Data;

namespace Minedor.BusFacade
{
    public class UsershareFac
    {

        public static DataTable GetList()
        {

            string sql = "Select * From [Usershare]";
            return Access.Access.GetList(sql);
        }

        public static Usershare GetEntity(int Shareid)
        {
            // Shareid is an int, so the text joined into the SQL is always a number.
            string sql = "Select * From [Usershare] Where [Shareid] = " + Shareid + "";
            DataTable dt = Access.Access.GetList(sql);
            Usershare usershare = new Usershare();
            usershare.MetaDataTable = dt;
            return usershare;
        }

        public static DataTable GetList(string searchkey, int pagesize, int pageindex, int IsAudit,bool IsIntro,string username,string IaskCat, out int recordcount)
        {
            string swh = " 1=1 ";
            if (username != "")
                swh += "and [UserName] = '" + commFacade.CheckSqlStr(username) + "'";
            // 判断标题或关键字不能为空关键字不能为空
            if (searchkey != "")
                swh += "and  ([ShareTitle] like '%" + commFacade.CheckSqlStr(searchkey) + "%' or [ShareComment] like '%" + commFacade.CheckSqlStr(searchkey) + "%')";

            string is_aud;
            // An IsAudit of -1 adds no audit filter. 1 keeps audited rows, and any other value
            // keeps unaudited rows; the condition is written with the literals true and false.
            if (IsAudit != -1)
            {
                is_aud = "false";
                if (IsAudit == 1) is_aud = "true";
                swh = swh + " and IsAudit=" + is_aud;
            }

            //判断是否为精华帖子
            if (IsIntro)
            {
                swh += " and AdminIntro=true ";
            }

            if (IaskCat != "")
            {
                // The category test is a substring match on CatPath. For example, an IaskCat of
                // "5" also matches any path containing "15".
                swh = swh + " and IaskCat in (select IaskCatID from IAsk_Cat where CatPath like '%" + commFacade.CheckSqlStr(IaskCat) + "%') ";
            }
            return commFacade.GetRecordFromPage2("Usershare", "Shareid", "Shareid", pagesize, pageindex, true, swh, out recordcount);
        }
    }
}
