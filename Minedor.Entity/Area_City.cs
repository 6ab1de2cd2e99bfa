/*
 * Holds one [Area_City] row as strings. EntityBase converts each matching column value to text.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Area_City]
    /// </summary>
    public class Area_City : EntityBase
    {
        public string City_ID { get; set; }
        public string CityChineseName { get; set; }
        public string Province_ID { get; set; }
    }
}
