/*
 * Holds one [User_Msg] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Msg]
    /// </summary>
    public class User_Msg : EntityBase
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public string UsernameFrom { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime CreateTime { get; set; }
        public bool IsBrowsered { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime BrowserTime { get; set; }
        /// <summary>
        /// This is a byte, so ChangeType throws OverflowException for values below 0 or above 255,
        /// for example 256.
        /// </summary>
        public byte IsDelete { get; set; }
        public DateTime DeleteTime { get; set; }
        public int MsgType { get; set; }
        public string UserIP { get; set; }
    }
}
