/*
 * Holds one [Shop_sendtype] row. EntityBase fills it by column name and converts Psendmoney to
 * double.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_sendtype]
    /// </summary>
    public class Shop_sendtype : EntityBase
    {
        public int Psendid { get; set; }
        public string Sendtype { get; set; }
        public string Psenddetail { get; set; }
        public double Psendmoney { get; set; }
    }
}
