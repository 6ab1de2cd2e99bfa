/*
 * Holds one [Shop_pprice] row. EntityBase fills its ints, string and double by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_pprice]
    /// </summary>
    public class Shop_pprice : EntityBase
    {
        public int Ppriceid { get; set; }
        public string Ppid { get; set; }
        public int Userroleid { get; set; }
        public int Point { get; set; }
        public double Price { get; set; }
    }
}
