/*
 * Holds one [IAskPowerUser] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAskPowerUser]
    /// </summary>
    public class IAskPowerUser : EntityBase
    {
        public string PowerUserName { get; set; }
        public string BestClass { get; set; }
        public string PowerUserIntro { get; set; }
        public string PowerUserPic { get; set; }
        /// <summary>
        /// A numeric column value converts to true when it is non-zero, for example 1.
        /// </summary>
        public bool IsAudit { get; set; }
        /// <summary>
        /// Keeps DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime AuditTime { get; set; }
        public bool AdminIntro { get; set; }
        public string Comment { get; set; }
        public string PowerUserClass { get; set; }
    }
}
