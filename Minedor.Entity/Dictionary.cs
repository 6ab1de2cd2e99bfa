/*
 * Holds one [Dictionary] key and value pair as read by EntityBase.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Dictionary]
    /// </summary>
    public class Dictionary : EntityBase
    {
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
    }
}
