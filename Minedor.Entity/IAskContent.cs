/*
 * Holds one [IAskContent] row. EntityBase copies each column whose name matches a property here,
 * ignoring case, and skips DBNull columns.
 */
using System;

namespace Minedor.Entity
{
    /// <summary>
    /// 实体类,对应数据库表[IAskContent]
    /// </summary>
    public class IAskContent : EntityBase
    {
        public string AskContentID { get; set; }
        public string UserName { get; set; }
        public DateTime AskTime { get; set; }
        public string AskTitle { get; set; }
        public string AskContent { get; set; }
        public int AskState { get; set; }
        public DateTime LastUpdate { get; set; }
        public bool DelFlag { get; set; }
        /// <summary>
        /// Like LastUpdate, this stays DateTime.MinValue when its column is DBNull.
        /// </summary>
        public DateTime DelTime { get; set; }
        public int AskIntegral { get; set; }
        public int ViewCount { get; set; }
        public string AskClass { get; set; }
        public bool IsTitle { get; set; }
        public string Comment { get; set; }
        public bool IsOverClose { get; set; }
        public int VoteYes { get; set; }
        public int VoteNo { get; set; }
        public string BestAnswer { get; set; }
        public string AnswerUserName { get; set; }
        public string PowerUserName { get; set; }
        public string UserIP { get; set; }
        public string BestAnswerIP { get; set; }
        /// <summary>
        /// This is an int rather than a bool like the other flags. A DBNull column leaves it 0, and
        /// a true bit column converts to 1.
        /// </summary>
        public int IsSendMail { get; set; }
    }
}
