/*
 * Holds one [User_Grade] row. EntityBase fills its properties by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Grade]
    /// </summary>
    public class User_Grade : EntityBase
    {
        public int GradeID { get; set; }
        public string Name { get; set; }
        public int Point { get; set; }
        public string SignPic { get; set; }
    }
}
