/*
 * Holds one [Links] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Links]
    /// </summary>
    public class Links : EntityBase
    {
        public int LinkID { get; set; }
        public string LinkText { get; set; }
        public string LinkURL { get; set; }
        public string Logo { get; set; }
        public bool IsAudit { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime AddTime { get; set; }
    }
}
