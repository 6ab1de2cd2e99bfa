namespace Minedor.Entity
{
    /// <summary>
    /// 用户状态,对应User_Mst表的AuditState
    /// </summary>
    public enum UserStatus
    {
        /// <summary>
        /// 等待审核(未通过邮箱激活)
        /// </summary>
        WaitAudit = 0
    }
}
