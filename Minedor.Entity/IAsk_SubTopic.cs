/*
 * Holds one [IAsk_SubTopic] row. EntityBase fills it by column name, ignoring case.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAsk_SubTopic]
    /// </summary>
    public class IAsk_SubTopic : EntityBase
    {
        public string SubTopicId { get; set; }
        public string SubTopicImg { get; set; }
        public string SubTopicTitle { get; set; }
        public string SubTopicSummary { get; set; }
        public string SubTopicKeyWord { get; set; }
        public string TopicID { get; set; }
        /// <summary>
        /// A DBNull column leaves it 0.
        /// </summary>
        public int SortID { get; set; }
    }
}
