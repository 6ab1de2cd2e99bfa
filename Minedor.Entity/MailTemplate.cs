/*
 * Holds one [MailTemplate] row. EntityBase fills its three strings by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[MailTemplate]
    /// </summary>
    public class MailTemplate : EntityBase
    {
        public string MailID { get; set; }
        public string MailTitle { get; set; }
        public string MailContent { get; set; }
    }
}
