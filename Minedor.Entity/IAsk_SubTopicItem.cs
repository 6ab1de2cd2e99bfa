/*
 * Holds one [IAsk_SubTopicItem] row. EntityBase fills it by column name, ignoring case.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAsk_SubTopicItem]
    /// </summary>
    public class IAsk_SubTopicItem : EntityBase
    {
        public int SubTopicItemID { get; set; }
        public string SubTopicAskTitle { get; set; }
        public string SubTopicAskLink { get; set; }
        public string SubTopicId { get; set; }
        /// <summary>
        /// A DBNull column leaves it 0.
        /// </summary>
        public int SortID { get; set; }
    }
}
