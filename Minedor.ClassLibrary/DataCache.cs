/*
 * Stores and fetches DataTables in the process-wide ASP.NET cache by string key, with an absolute
 * expiry fixed when the table is inserted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace Minedor.ClassLibrary
{
    /// <summary>
    /// 数据缓存(应用程序缓存 HttpRuntime.Cache)
    /// </summary>
    public class DataCache
    {
        /// <summary>
        /// 取得缓存的数据表,没有时返回null
        /// </summary>
        public static DataTable Get(string key)
        {
            // Null is also returned when the entry has expired or been evicted, or when the key
            // holds something that is not a DataTable.
            return HttpRuntime.Cache.Get(key) as DataTable;
        }

        /// <summary>
        /// 缓存数据表,seconds秒后过期
        /// </summary>
        public static void Insert(string key, DataTable dt, int seconds)
        {
            // With seconds = 60 the entry expires 60 seconds after insertion however often it is
            // read, and inserting an existing key replaces the old entry.
            HttpRuntime.Cache.Insert(key, dt, null, DateTime.Now.AddSeconds(seconds), Cache.NoSlidingExpiration);
        }

        /// <summary>
        /// 移除缓存
        /// </summary>
        public static void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
