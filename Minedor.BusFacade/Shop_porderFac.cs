/*
 * Reads Shop_porder orders in four ways: one order by porderid, the full table, a filtered page,
 * and a check of whether a user has no order in state 0. The full-table read and the check each
 * open their own Websharp DataAccess from Access.Access.GetDatabaseProperty. They close it after
 * the query, and the finally block closes it again only if an exception left it open. Any failure
 * inside a try is replaced by a new Exception with a fixed message, so the caught exception is not
 * passed on. ToIntList cleans a comma-separated state list before it goes into an IN clause.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class Shop_porderFac
    {
        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="Shop_porderid">The Shop_porderid.</param>
        /// <returns>The entity.</returns>
        public static Shop_porder GetEntity(string Shop_porderid)
        {
            string sqlStr = "Select * From [Shop_porder] Where [porderid] = @porderid";
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@porderid", Shop_porderid);

            try
            {
                Shop_porder model = new Shop_porder();
                // The entity wraps whatever table comes back, so an unknown id gives a Shop_porder
                // object, not null.
                model.MetaDataTable = Minedor.Access.Access.GetList(sqlStr, paras);
                return model;
            }
            catch
            {
                throw new Exception("读取Shop_porder错误");
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
        public static DataTable GetList()
        {
            string sqlStr = "Select * From [Shop_porder]";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                // Callers must handle a null return when ExecuteDataset yields no DataSet.
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取Shop_porder错误");
            }
            finally
            {
                // Close already ran on success, so this only matters when a throw happens between
                // Open and Close.
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }

        /// <summary>
        /// Determines whether this instance [can user order] the specified username.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can user order] the specified username; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanUserOrder(string username)
        {
            // Counts the user's orders with orderstate 0. The result below is true only when that
            // count is 0; for example, a user with two such orders gets a count of "2" and false.
            string sqlStr = "Select count(1) From [Shop_porder] where username='" + commFacade.CheckSqlStr(username) + "' and orderstate=0";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                    return (ds.Tables[0].Rows[0][0] == null || ds.Tables[0].Rows[0][0].ToString() == "0");
                else
                    return false;
            }
            catch
            {
                throw new Exception("读取Shop_porder错误");
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }


        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="Shop_porderid">The Shop_porderid.</param>
        /// <param name="username">The username.</param>
        /// <param name="orderstate">The orderstate.</param>
        /// <param name="btime">The btime.</param>
        /// <param name="etime">The etime.</param>
        /// <param name="delflag">The delflag.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList
            (int pagesize, int pageindex
            , string Shop_porderid
            , string username, string orderstate
            , DateTime btime, DateTime etime, string delflag
            , out int recordcount)
        {
            string condition = "1=1 ";
            if (Shop_porderid != "")
            {
                condition = condition + " and porderid like '%" + commFacade.CheckSqlStr(Shop_porderid) + "%' ";
            }
            if (username != "")
            {
                condition = condition + "and username ='" + commFacade.CheckSqlStr(username) + "' ";
            }
            if (orderstate != "")
            {
                // orderstate is a comma-separated list reduced to whole numbers, so "0, 2,x"
                // becomes "0,2".
                condition = condition + "and orderstate in (" + ToIntList(orderstate) + ") ";
            }
            // Both bounds are inclusive. Each is formatted with DateTime.ToString() in the current
            // culture and wrapped in # as a date literal.
            condition = condition + "and addtime >=#" + btime.ToString() + "# ";
            condition = condition + "and addtime <=#" + etime.ToString() + "# ";
            // An empty delflag leaves deletion unfiltered, "1" selects delflag=1, and any other
            // value selects delflag=0.
            if (delflag != "")
            {
                if (delflag == "1")
                {
                    condition += " and delflag=1";
                }
                else
                {
                    condition += " and delflag=0";
                }
            }
            // Pages on addtime rather than porderid, using the condition built above.
            return commFacade.GetRecordFromPage("Shop_porder", "addtime", pagesize, pageindex, true,
                condition, out recordcount);

        }

        /// <summary>
        /// Keeps only the whole numbers of a comma separated list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>The cleaned list.</returns>
        private static string ToIntList(string list)
        {
            if (list == null)
                return "";
            // Each item is trimmed and parsed. Non-numbers are dropped and numbers are
            // re-formatted, so " 3, a,007" yields "3,7", and a null list yields an empty string.
            List<string> items = new List<string>();
            foreach (string item in list.Split(','))
            {
                int value;
                if (int.TryParse(item.Trim(), out value))
                    items.Add(value.ToString());
            }
            return string.Join(",", items.ToArray());
        }
    }

}
