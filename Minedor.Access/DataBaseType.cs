namespace Minedor.Access
{
    /// <summary>
    /// 数据库类型,与Access.getDBType()(web.config的conType)比较
    /// </summary>
    public static class DataBaseType
    {
        /// <summary>Access数据库(OleDb)</summary>
        public const int OleDb = 0;
        /// <summary>SQL Server数据库(SqlClient)</summary>
        public const int SqlClient = 1;
    }
}
