/*
 * Holds one [Article_Cat] row, which EntityBase fills by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Article_Cat]
    /// </summary>
    public class Article_Cat : EntityBase
    {
        public string ArtCatID { get; set; }
        public string ArtCatName { get; set; }
        public string ParentID { get; set; }
        /// <summary>
        /// A numeric column converts to true when it is non-zero.
        /// </summary>
        public bool IsLock { get; set; }
    }
}
