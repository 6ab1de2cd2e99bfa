/*
 * Holds one [IAsk_Topic] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAsk_Topic]
    /// </summary>
    public class IAsk_Topic : EntityBase
    {
        /// <summary>
        /// This is a string, so a numeric key column arrives as text.
        /// </summary>
        public string TopicID { get; set; }
        public string TopicTitle { get; set; }
        public string TopicSummary { get; set; }
        public string TopicManager { get; set; }
        public string TopicManagerIntro { get; set; }
        public string TopicManagerPic { get; set; }
        public string TopicPic { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public string TopicColor { get; set; }
    }
}
