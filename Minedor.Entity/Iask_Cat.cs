/*
 * Holds one [Iask_Cat] row. EntityBase fills it by column name, ignoring case, and skips DBNull
 * columns.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Iask_Cat]
    /// </summary>
    public class Iask_Cat : EntityBase
    {
        public string IaskCatID { get; set; }
        public string ParentID { get; set; }
        public string IaskCatName { get; set; }
        public string IaskCatCode { get; set; }
        public string CatPath { get; set; }
        /// <summary>
        /// Converts from a numeric column as true for any non-zero value.
        /// </summary>
        public bool IsShow { get; set; }
        public int TepID { get; set; }
        public int IaskNum { get; set; }
        public string MetaKeyword { get; set; }
        public string MetaDes { get; set; }
        public int Pri { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime CreateTime { get; set; }
        public string UserGroupCanAsk { get; set; }
        public string UserGroupCanAnswer { get; set; }
        /// <summary>
        /// This is an int, not a bool. A true bit column converts to 1, and DBNull leaves it 0.
        /// </summary>
        public int OnlyPowerUser { get; set; }
        public string CartAd { get; set; }
        public string AskAd { get; set; }
        public string ShareAd { get; set; }
    }
}
