/*
 * Holds one [Sysalert] row. EntityBase fills InfoID and the three strings by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Sysalert]
    /// </summary>
    public class Sysalert : EntityBase
    {
        public int InfoID { get; set; }
        public string InfoTitle { get; set; }
        public string InfoContent { get; set; }
        public string Redirect { get; set; }
    }
}
