/*
 * Holds one [User_Lod] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Lod]
    /// </summary>
    public class User_Lod : EntityBase
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public string UsernameLoded { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// This is a short, so a column value above 32767 makes ChangeType throw OverflowException.
        /// </summary>
        public short AuditState { get; set; }
        public string AuditRemark { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime AuditTime { get; set; }
        public int IsDelete { get; set; }
        public DateTime DeleteTime { get; set; }
        public string LodedExplain { get; set; }
    }
}
