namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Log]
    /// </summary>
    public class Log : EntityBase
    {
    }
}
