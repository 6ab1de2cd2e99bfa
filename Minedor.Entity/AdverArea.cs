/*
 * Holds one [AdverArea] row. EntityBase copies same-named columns in and leaves DBNull columns
 * null.
 */
namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[AdverArea]
    /// </summary>
    public class AdverArea : EntityBase
    {
        public string AdverAreaID { get; set; }
        public string AdverDefaultText { get; set; }
        public string AdverAreaTitle { get; set; }
    }
}
