/*
 * Holds one [User_Point] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Point]
    /// </summary>
    public class User_Point : EntityBase
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public int Point { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public int ChangeLeavl { get; set; }
    }
}
