/*
 * Reads Shop_pgoods goods records in three ways: one by Pid as a Shop_pgoods entity, all rows with
 * delflag = 0, or a filtered page from commFacade.GetRecordFromPage ordered by addtime. The paged
 * filter combines an optional category, a name substring, a list of states and a deletion flag.
 * SafeInList turns the comma-separated state list into values for an SQL IN clause.
 */
using System;
using Minedor.Access;
using Minedor.Entity;
using System.Data;
using Websharp.Data;


namespace Minedor.BusFacade
{
    public class Shop_pgoodsFac
    {

        public static Shop_pgoods GetEntity(string Pid)
        {
            string sql = "Select * From [Shop_pgoods] Where [Pid] = @Pid";
            QueryParameterCollection qp = new QueryParameterCollection();
            qp.Add("@Pid", Pid);
            try
            {
                Shop_pgoods shop_pgoods = new Shop_pgoods();
                shop_pgoods.MetaDataTable = Access.Access.GetList(sql, qp);
                return shop_pgoods;
            }
            catch
            {
                throw new Exception("读取Shop_pgoods错误");
            }
        }

        public static DataTable GetList()
        {
            string sql = "Select * From [Shop_pgoods] Where [delflag] = 0";
            DatabaseProperty property = Access.Access.GetDatabaseProperty();
            DataAccess da = DataAccessFactory.CreateDataAccess(property);
            try
            {
                // Opens its own DataAccess connection and returns the first table, or null when no
                // DataSet comes back. The finally block closes the connection if the query threw
                // before the Close call.
                da.Open();
                DataSet ds = da.ExecuteDataset(CommandType.Text, sql);
                da.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取Shop_pgoods错误");
            }
            finally
            {
                if (!da.IsClosed)
                    da.Close();
            }
        }

        public static DataTable GetList(int pagesize, int pageindex, string catid, string goodsName, string delflag,string goodsstate, out int recordcount)
        {
            string swh = "1=1 ";
            if (catid != "")
            {
                swh += " and ptype='" + commFacade.CheckSqlStr(catid) + "' ";
            }
            if (goodsName != "")
            {
                swh += "and goodsName like '%" + commFacade.CheckSqlStr(goodsName) + "%' ";
            }
            // Here goodsstate is a comma-separated list; for example "1,2" stays 1,2, while "a,b"
            // becomes 'a','b'.
            if (goodsstate != "") swh += "and goodsstate in (" + SafeInList(goodsstate) + ") ";
            // A delflag of "-1" adds no deletion filter. "1" keeps only rows with delflag=1, and
            // any other value, including empty, keeps only rows with delflag=0.
            if (delflag != "-1")
            {
                if (delflag == "1")
                {
                    swh += " and delflag=1";
                }
                else
                {
                    swh += " and delflag=0";
                }

            }



            return commFacade.GetRecordFromPage("Shop_pgoods", "addtime", pagesize, pageindex, true, swh, out recordcount);

        }

        private static string SafeInList(string list)
        {
            // Each item is trimmed. Items that parse as a long stay bare numbers. Other items lose
            // their outer single quotes, get inner quotes doubled and are wrapped in quotes again.
            // For example, "3, o'k" gives 3,'o''k', and an empty item becomes ''.
            string[] items = list.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                long number;
                if (!long.TryParse(item, out number))
                    item = "'" + item.Trim('\'').Replace("'", "''") + "'";
                items[i] = item;
            }
            return string.Join(",", items);
        }
    }
}
