/*
 * Writes and deletes rows of the [Log] table, which the other rule classes use to record errors
 * with type LogType.Error (7). WriteLog is static and swallows every failure, so logging never
 * interrupts the caller. DeleteEntity lets database exceptions through.
 */
using System;
using Websharp.Data;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// 日志类型,与字典组12的KeyValue对应
    /// </summary>
    public static class LogType
    {
        /// <summary>系统操作</summary>
        public const int SystemOperating = 0;
        /// <summary>异常</summary>
        public const int Error = 7;
    }

    /// <summary>
    /// Log Rule 规则类,实现对数据库表[Log]的数据操作
    /// </summary>
    public class LogRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public LogRul() { }

        /// <summary>
        /// 写入一条日志,日志本身写入失败时不影响调用者
        /// </summary>
        /// <param name="content">日志内容</param>
        /// <param name="type">日志类型(字典组12)</param>
        public static void WriteLog(string content, int type)
        {
            // The time is taken from the web server's clock, not the database's.
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@Type", type);
            p.Add("@Content", content);
            p.Add("@CreateTime", DateTime.Now);
            string strSql = "Insert Into [Log] ([ID], [Type], [Content], [CreateTime]) Values(@ID, @Type, @Content, @CreateTime)";
            try
            {
                // ID generation sits inside the try, so a failure there is swallowed as well, and
                // no row is written.
                p.Add("@ID", CreateID.GetIntID("Log", "ID"));
                new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 删除[Log]表中的记录
        /// </summary>
        /// <param name="id">日志ID</param>
        /// <returns>返回操作是否成功</returns>
        public bool DeleteEntity(int id)
        {
            // There is no try here, so unlike WriteLog, any exception from Access reaches the
            // caller.
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@ID", id);
            return new Access.Access().ExecuteSql("Delete From [Log] Where [ID]=@ID", p);
        }
    }
}
