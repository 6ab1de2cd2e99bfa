/*
 * Generates the next key for a table column, either by reading the column's current top value and
 * deriving the following one, or from the clock plus a random suffix. Each database method builds
 * a "Select Top 1 … Order By … Desc" query, opens a DataAccess from the configured database
 * property, reads one scalar, computes the next key from it and closes the connection in its
 * finally block. The only shared state is the static Random used by the time-based generator,
 * guarded by a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Websharp.Data;

namespace Minedor.BusFacade
{
    public class CreateID
    {
        /// <summary>
        /// Returns one more than the largest value in an integer column, or 1 when the table has no
        /// rows.
        /// </summary>
        public static int GetIntID(string tableName, string columnID)
        {
            string sql = "Select Top 1 [" + columnID + "] From [" + tableName + "] Order By [" + columnID + "] Desc";
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess dataAccess = DataAccessFactory.CreateDataAccess(property);
            dataAccess.Open();

            try
            {
                object o = dataAccess.ExecuteScalar(CommandType.Text, sql);
                // ExecuteScalar yields null when the query returns no row; otherwise the boxed
                // value must be an int for the cast, e.g. a top value of 41 returns 42.
                if (o != null)
                    return ((int)o) + 1;
                else
                    return 1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }
        }
        /// <summary>
        /// One shared instance is used so that calls in quick succession draw from a single
        /// sequence rather than from several freshly seeded ones.
        /// </summary>
        private static readonly Random ran = new Random();
        public static  string getlongTimeid()
        {
            int RandKey;
            // Random is not thread-safe, so concurrent callers are serialised around Next.
            lock (ran)
            {
                RandKey = ran.Next(0, 99);
            }
            // The key's digits are appended to the custom date format, where they are copied
            // literally, giving 14 timestamp digits plus one or two unpadded digits (key 7 gives
            // 15 characters, key 42 gives 16).
            return System.DateTime.Now.ToString("yyyyMMddHHmmss" + RandKey.ToString());
        }
        /// <summary>
        /// 生成并获取string型自动编号，length表示总长度，tableName表示表名，columnID表示字段名
        /// </summary>
        public static string GetStringTimeID(string tableName, string columnID, int length)
        {
            string sql = "Select Top 1 [" + columnID + "] From [" + tableName + "] Order By [" + columnID + "] Desc";
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess dataAccess = DataAccessFactory.CreateDataAccess(property);
            dataAccess.Open();

            // The prefix is the first letter of the column name in upper case; an empty columnID
            // makes Substring throw before the query runs.
            string head = columnID.ToUpper().Substring(0, 1);
            try
            {
                object o = dataAccess.ExecuteScalar(CommandType.Text, sql);
                string ID = "";
                if (o != null)
                {
                    // The first 8 characters of the stored top value are dropped, and the new ID
                    // is built without them.
                    o = o.ToString().Remove(0, 8);
                    int maxID = int.Parse(o.ToString().Replace(head, "")) + 1;
                    // Zero-padding to a fixed width keeps string ordering equal to numeric
                    // ordering for the Desc query. PadLeft never truncates, so a number wider than
                    // length − 1 yields a longer ID.
                    ID = head + maxID.ToString().PadLeft(length - head.Length, '0');
                }
                else
                {
                    // Empty table: with head "C" and length 6 this returns "C00001"; a length
                    // below 1 makes PadLeft throw.
                    ID = head + "1".PadLeft(length - 1, '0');
                }
                return ID;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }

        }
        /// <summary>
        /// 生成并获取string型自动编号，length表示总长度，tableName表示表名，columnID表示字段名
        /// </summary>
        public static string GetStringID(string tableName, string columnID, int length)
        {
            string sql = "Select Top 1 [" + columnID + "] From [" + tableName + "] Order By [" + columnID + "] Desc";
            DatabaseProperty property = Minedor.Access.Access.GetDatabaseProperty();
            DataAccess dataAccess = DataAccessFactory.CreateDataAccess(property);
            dataAccess.Open();

            string head = columnID.ToUpper().Substring(0, 1);
            try
            {
                object o = dataAccess.ExecuteScalar(CommandType.Text, sql);
                string ID = "";
                if (o != null)
                {
                    // Every occurrence of the head letter is removed before parsing, e.g. column
                    // "code", length 6, top value "C00041" gives "00041", then 42, and finally
                    // "C00042".
                    int maxID = int.Parse(o.ToString().Replace(head, "")) + 1;
                    ID = head + maxID.ToString().PadLeft(length - head.Length, '0');
                }
                else
                {
                    ID = head + "1".PadLeft(length - 1, '0');
                }
                return ID;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (!dataAccess.IsClosed)
                    dataAccess.Close();
            }

        }

    }
}
