/*
 * Holds one [Adver] row. EntityBase fills these properties from the first row of a DataTable,
 * matching column names without regard to case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Adver]
    /// </summary>
    public class Adver : EntityBase
    {
        public int AdverID { get; set; }
        public string AdverText { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime AddTime { get; set; }
        public string Remark { get; set; }
        public string AdverTitle { get; set; }
        public int OrderID { get; set; }
        public int AdverType { get; set; }
        public string CatIdList { get; set; }
        public string AdverAreaID { get; set; }
    }
}
