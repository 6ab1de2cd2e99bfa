/*
 * Holds one [Area_Province] row. EntityBase fills both string properties by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Area_Province]
    /// </summary>
    public class Area_Province : EntityBase
    {
        public string Province_ID { get; set; }
        public string ProvinceChineseName { get; set; }
    }
}
