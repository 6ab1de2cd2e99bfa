/*
 * Holds one [Article_Mst] row. EntityBase fills it from the first row of a DataTable, matching
 * column names without regard to case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Article_Mst]
    /// </summary>
    public class Article_Mst : EntityBase
    {
        public int ArtID { get; set; }
        public string ArtCatID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// This is an int, not a bool, and a DBNull column leaves it 0.
        /// </summary>
        public int IsDelete { get; set; }
        public string OutUrl { get; set; }
        public string Username { get; set; }
        public string ArtTitleImg { get; set; }
        public string ArtSummery { get; set; }
    }
}
