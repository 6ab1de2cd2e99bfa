/*
 * Holds one [Shop_ptype] row as two strings filled by EntityBase.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Shop_ptype]
    /// </summary>
    public class Shop_ptype : EntityBase
    {
        public string Ptypeid { get; set; }
        public string Ptypename { get; set; }
    }
}
