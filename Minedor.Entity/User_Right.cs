/*
 * Holds one [User_Right] row. EntityBase fills Right and Name by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Right]
    /// </summary>
    public class User_Right : EntityBase
    {
        public string Right { get; set; }
        public string Name { get; set; }
    }
}
