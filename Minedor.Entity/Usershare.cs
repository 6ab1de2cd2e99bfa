/*
 * Holds one [Usershare] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Usershare]
    /// </summary>
    public class Usershare : EntityBase
    {
        public int ShareID { get; set; }
        public string UserName { get; set; }
        public string ShareTitle { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime ShareTime { get; set; }
        public string ShareComment { get; set; }
        public string ShareFile { get; set; }
        public int ViewCount { get; set; }
        public int Downloadcount { get; set; }
        public int VoteYes { get; set; }
        public int VoteNo { get; set; }
        public int Downloadpoint { get; set; }
        /// <summary>
        /// AdminIntro and IsAudit convert from a numeric column as true for any non-zero value.
        /// </summary>
        public bool AdminIntro { get; set; }
        public bool IsAudit { get; set; }
        public string IaskCat { get; set; }
    }
}
