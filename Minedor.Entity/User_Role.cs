/*
 * Holds one [User_Role] row. EntityBase fills RoleID and the three strings by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Role]
    /// </summary>
    public class User_Role : EntityBase
    {
        public int RoleID { get; set; }
        public string Name { get; set; }
        public string Model { get; set; }
        public string TitlePic { get; set; }
    }
}
