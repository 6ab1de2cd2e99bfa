/*
 * Holds one [IAskApp] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAskApp]
    /// </summary>
    public class IAskApp : EntityBase
    {
        /// <summary>
        /// This is an int, so a string column such as "7" is parsed to 7.
        /// </summary>
        public int AppID { get; set; }
        public string UserName { get; set; }
        public DateTime AppTime { get; set; }
        public string IAskContentID { get; set; }
        public string AppContent { get; set; }
        public int AppType { get; set; }
        public string UserIP { get; set; }
    }
}
