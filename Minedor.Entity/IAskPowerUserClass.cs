/*
 * Holds one [IAskPowerUserClass] row. EntityBase fills PID and the three strings by column name.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAskPowerUserClass]
    /// </summary>
    public class IAskPowerUserClass : EntityBase
    {
        public int PID { get; set; }
        public string PowerClassName { get; set; }
        public string PowerClassPic { get; set; }
        public string PowerClassSummary { get; set; }
    }
}
