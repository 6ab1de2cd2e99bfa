/*
 * Holds one [Template] row, filled by EntityBase.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[Template]
    /// </summary>
    public class Template : EntityBase
    {
        public int TepID { get; set; }
        public string TepName { get; set; }
        public string TepUrl { get; set; }
        /// <summary>
        /// This is a short, so ChangeType throws OverflowException for values outside -32768 to
        /// 32767.
        /// </summary>
        public short Type { get; set; }
        public bool IsDefault { get; set; }
    }
}
