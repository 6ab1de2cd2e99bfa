/*
 * Reads User_Lod records: one by ID, all of them, two filtered pages, and a count for a given
 * UserNameLoded. The lists and the count skip rows whose IsDelete is not 0. Direct queries open
 * their own Websharp DataAccess and close it after use. The finally block closes it again only if
 * it is still open, and any failure is wrapped in a new Exception with a fixed message. Paged
 * queries only build a WHERE fragment and hand it to commFacade. ToIntList turns a comma-separated
 * state list into whole numbers for an IN clause.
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
    public class User_LodFac
    {
        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The entity.</returns>
        public static User_Lod GetEntity(int id)
        {
            // id is an int, so concatenation puts only digits and an optional minus sign into the
            // query. Unlike the lists, this lookup does not exclude deleted rows.
            string sqlStr = "Select * From [User_Lod] Where [ID] = " + id + "";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                User_Lod model = new User_Lod();
                // If ExecuteDataset yields no DataSet, the model is returned with no table
                // assigned.
                if (ds != null)
                    model.MetaDataTable = ds.Tables[0];
                dataAccess.Close();
                return model;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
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
        /// <returns>A list.</returns>
        public static DataTable GetList()
        {
            string sqlStr = "Select * From [User_Lod] Where [IsDelete] = 0";
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                DataSet ds = dataAccess.ExecuteDataset(CommandType.Text, sqlStr);

                dataAccess.Close();
                if (ds != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch
            {
                throw new Exception("读取User_Grade错误");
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
        /// <param name="username">The username.</param>
        /// <param name="keywords">The keywords.</param>
        /// <param name="type">The type.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A table.</returns>
        public static DataTable GetList(string username, string keywords, int type, int pagesize, int pageindex, out int recordcount)
        {
            // The fragment starts with IsDelete=0 so that every added clause can begin with "and".
            // Username and Content use substring LIKE matches.
            string sqlStr = " IsDelete=0 ";
            if (username != "")
            {
                sqlStr = sqlStr + "and Username like '%" + commFacade.CheckSqlStr(username) + "%' ";
            }
            if (keywords != "")
            {
                sqlStr = sqlStr + "and Content like '%" + commFacade.CheckSqlStr(keywords) + "%' ";
            }
            // -1 means any audit state. Any other value filters AuditState exactly; for example, 2
            // adds "AuditState = 2".
            if (type != -1)
            {
                sqlStr = sqlStr + "and AuditState = " + type + " ";
            }
            return commFacade.GetRecordFromPage("User_Lod", "ID", pagesize, pageindex, true, sqlStr, out recordcount);
        }


        /// <summary>
        /// Gets the list portal.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="usernameloded">The usernameloded.</param>
        /// <param name="state">The state.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A table.</returns>
        public static System.Data.DataTable GetListPortal(string username
           , string usernameloded
           , int state
           , int pagesize
           , int pageindex, out int recordcount)
        {
            // Unlike GetList, Username and usernameloded are compared exactly rather than with
            // LIKE.
            string sqlStr = " IsDelete=0 ";
            if (username != "")
            {
                sqlStr = sqlStr + "and Username = '" + commFacade.CheckSqlStr(username) + "' ";
            }
            if (usernameloded != "")
            {
                sqlStr = sqlStr + "and usernameloded = '" + commFacade.CheckSqlStr(usernameloded) + "' ";
            }
            if (state != -1)
            {
                sqlStr = sqlStr + "and AuditState = " + state + " ";
            }
            // Uses GetRecordFromPage2 and names CreateTime beside the ID key, where GetList pages
            // through GetRecordFromPage on ID alone.
            return commFacade.GetRecordFromPage2("User_Lod", "ID", "CreateTime", pagesize, pageindex, true, sqlStr, out recordcount);
        }


        /// <summary>
        /// Counts the user lod.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="state">The state.</param>
        /// <returns>The int.</returns>
        public static int CountUserLod(string username, string state)
        {
            // Stays 0 when the scalar comes back null.
            int ret = 0;
            string state1 = "";
            // An empty state counts all audit states; for example, "1,2" adds " and AuditState in
            // (1,2)".
            if (state != "")
            {
                state1 = " and AuditState in (" + ToIntList(state) + ")";
            }
            // Counts the records whose UserNameLoded, not Username, equals username.
            string sqlStr = "Select count(1) From [User_Lod] Where [IsDelete] = 0 and UserNameLoded='" + commFacade.CheckSqlStr(username) + "' " + state1;
            Websharp.Data.DatabaseProperty dp = Access.Access.GetDatabaseProperty();
            Websharp.Data.DataAccess dataAccess = Websharp.Data.DataAccessFactory.CreateDataAccess(dp); ;
            try
            {
                dataAccess.Open();

                // ExecuteScalar returns the first column of the first row, which is the count.
                object obj = dataAccess.ExecuteScalar(CommandType.Text, sqlStr);
                dataAccess.Close();
                if (obj != null)
                    ret = int.Parse(obj.ToString());
            }
            catch
            {
                throw new Exception("读取User_Lod错误");
            }
            finally
            {
                // Runs only when an exception skipped the Close after ExecuteScalar.
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
            return ret;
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
            // Same cleaning as in Shop_porderFac: "1, x, 02" gives "1,2", and a null list gives an
            // empty string.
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
