/*
 * Holds one [Shop_pgoods] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_pgoods]
    /// </summary>
    public class Shop_pgoods : EntityBase
    {
        public string Pid { get; set; }
        public int Num { get; set; }
        public string Producer { get; set; }
        public string Tel { get; set; }
        public string Comment { get; set; }
        public string Detail { get; set; }
        public string Pic { get; set; }
        public string Ptype { get; set; }
        /// <summary>
        /// This is a double, so ChangeType converts a decimal column value such as 12.50 to the
        /// double 12.5.
        /// </summary>
        public double Price { get; set; }
        public bool Delflag { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull, as does Addtime.
        /// </summary>
        public DateTime Deltime { get; set; }
        public DateTime Addtime { get; set; }
        public int Goodsstate { get; set; }
        public string GoodsName { get; set; }
        public int ViewCount { get; set; }
    }
}
