namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Parameter]
    /// </summary>
    public class Parameter : EntityBase
    {
    }
}
