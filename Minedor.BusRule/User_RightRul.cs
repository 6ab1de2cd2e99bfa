/*
 * Writes rows of the [User_Right] table, keyed by the string Right. Insert, update and delete
 * build SQL for Execute. On an error, Execute logs it and returns false, so callers get no
 * exception.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// User_Right Rule 规则类,实现对数据库表[User_Right]的数据操作
    /// </summary>
    public class User_RightRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public User_RightRul() { }

        /// <summary>
        /// 插入记录到[User_Right]表中
        /// </summary>
        public bool InsertEntity(User_Right obj)
        {
            // The key Right is supplied by the caller, and nothing is generated.
            return Execute("Insert Into [User_Right] ([Right], [Name]) Values(@Right, @Name)", obj);
        }

        /// <summary>
        /// 更新[User_Right]的记录
        /// </summary>
        public bool UpdateEntity(User_Right obj)
        {
            // Only Name can change; a row's Right cannot be edited, only deleted and re-inserted.
            return Execute("Update [User_Right] Set [Name]=@Name Where [Right]=@Right", obj);
        }

        /// <summary>
        /// 删除[User_Right]表中的记录
        /// </summary>
        public bool DeleteEntity(string right)
        {
            User_Right obj = new User_Right();
            obj.Right = right;
            return Execute("Delete From [User_Right] Where [Right]=@Right", obj);
        }

        bool Execute(string strSql, User_Right obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@Right", obj.Right);
            p.Add("@Name", obj.Name);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                return false;
            }
        }
    }
}
