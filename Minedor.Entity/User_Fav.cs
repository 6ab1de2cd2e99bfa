/*
 * Holds one [User_Fav] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Fav]
    /// </summary>
    public class User_Fav : EntityBase
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public string Title { get; set; }
        public string FavURL { get; set; }
        public int IsDelete { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull, as does CreateTime.
        /// </summary>
        public DateTime DeleteTime { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
