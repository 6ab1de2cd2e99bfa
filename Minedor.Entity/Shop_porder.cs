/*
 * Holds one [Shop_porder] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_porder]
    /// </summary>
    public class Shop_porder : EntityBase
    {
        public string Porderid { get; set; }
        public string Username { get; set; }
        public string Tel { get; set; }
        public string Address { get; set; }
        public string Postcode { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Converts from a numeric column as true for any non-zero value.
        /// </summary>
        public bool IsneedTick { get; set; }
        public string Tickcontent { get; set; }
        public string Realname { get; set; }
        public string Sendtype { get; set; }
        /// <summary>
        /// Sendmoney and Moneysum are doubles converted from the column value; for example, a
        /// decimal 8.00 becomes 8.
        /// </summary>
        public double Sendmoney { get; set; }
        public int Pointsum { get; set; }
        public double Moneysum { get; set; }
        public int Orderstate { get; set; }
        public DateTime Addtime { get; set; }
        public bool Delflag { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull, as does Addtime.
        /// </summary>
        public DateTime Deltime { get; set; }
    }
}
