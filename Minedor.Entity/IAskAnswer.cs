/*
 * Holds one [IAskAnswer] row. EntityBase fills it by column name, ignoring case.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAskAnswer]
    /// </summary>
    public class IAskAnswer : EntityBase
    {
        /// <summary>
        /// This is a string, so a numeric key column arrives as text; for example, 42 becomes "42".
        /// </summary>
        public string AnswerID { get; set; }
        public string UserName { get; set; }
        public DateTime AnswerTime { get; set; }
        public string IAskContentID { get; set; }
        public string AnswerContent { get; set; }
        public bool DelFlag { get; set; }
        public DateTime DelTime { get; set; }
        public string RefURL { get; set; }
        public bool IsBest { get; set; }
        public string UserIP { get; set; }
    }
}
