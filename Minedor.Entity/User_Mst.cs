/*
 * Holds one [User_Mst] row. EntityBase fills every property whose name matches a column, ignoring
 * case, and converts each value with Convert.ChangeType. DBNull columns are skipped, so those
 * properties keep their defaults: null, 0, false or DateTime.MinValue.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[User_Mst]
    /// </summary>
    public class User_Mst : EntityBase
    {
        public string Username { get; set; }
        public int RoleID { get; set; }
        public string LoginPwd { get; set; }
        public string PayPwd { get; set; }
        public string Realname { get; set; }
        public string Nominater { get; set; }
        public string Mail { get; set; }
        public bool IsInceptMail { get; set; }
        /// <summary>
        /// This is a short, so a column value outside -32768 to 32767 makes ChangeType throw.
        /// </summary>
        public short Sex { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when its column is DBNull, as do RegTime, LoginTime, AuditTime
        /// and DeleteTime.
        /// </summary>
        public DateTime Birthday { get; set; }
        public int GetMoneyID { get; set; }
        public string GetMoneyRemark { get; set; }
        public int CardType { get; set; }
        public string CardID { get; set; }
        public bool IsAuthedCard { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }
        public int TaskSignNum { get; set; }
        public int TaskJoinNum { get; set; }
        public int TaskPublishNum { get; set; }
        public int EPoint { get; set; }
        public string Phone { get; set; }
        public string Mobel { get; set; }
        public bool IsAuthedMobel { get; set; }
        public bool IsInceptMMS { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Area { get; set; }
        public string Address { get; set; }
        public string Postcode { get; set; }
        public string HomePage { get; set; }
        public string Head { get; set; }
        public string MSN { get; set; }
        public string QQ { get; set; }
        /// <summary>
        /// This is a byte, like IsDelete below, so ChangeType throws OverflowException for 256 or
        /// for a negative value.
        /// </summary>
        public byte IsKeepSecret { get; set; }
        public string Remark { get; set; }
        public DateTime RegTime { get; set; }
        public DateTime LoginTime { get; set; }
        public int LoginTimes { get; set; }
        public DateTime AuditTime { get; set; }
        public string Auditer { get; set; }
        /// <summary>
        /// This is a short. UserStatus.WaitAudit has the value 0, but UserStatus is int-based, so
        /// comparing it with this property needs a cast.
        /// </summary>
        public short AuditState { get; set; }
        /// <summary>
        /// Converts from a numeric column as true for any non-zero value, for example 1.
        /// </summary>
        public bool IsAdmin { get; set; }
        public bool IsForbidden { get; set; }
        public byte IsDelete { get; set; }
        public DateTime DeleteTime { get; set; }
        public string ClassBelong { get; set; }
        public string TagNo { get; set; }
        public string TagUserID { get; set; }
        /// <summary>
        /// Realchecktype and RealNameChk are ints, so a DBNull column leaves them 0.
        /// </summary>
        public int Realchecktype { get; set; }
        public string LaskUserIP { get; set; }
        public int TitlePoint { get; set; }
        public int RealNameChk { get; set; }
        public bool AdminIntro { get; set; }
    }
}
