/*
 * Holds one [Shop_pordertail] row. EntityBase fills it by column name, ignoring case.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_pordertail]
    /// </summary>
    public class Shop_pordertail : EntityBase
    {
        public int Pdetailid { get; set; }
        public string Username { get; set; }
        public string Pgoodsid { get; set; }
        public string Porderid { get; set; }
        public int Pdetailstate { get; set; }
        public int Point { get; set; }
        public int Num { get; set; }
        /// <summary>
        /// This is a double converted from the column value, and a DBNull column leaves it 0.
        /// </summary>
        public double Money { get; set; }
    }
}
