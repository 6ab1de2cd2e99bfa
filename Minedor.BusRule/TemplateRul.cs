/*
 * Writes rows of the [Template] table and manages which template is the default within one Type.
 * All SQL goes through Execute, which binds the five columns, logs a failure and throws a generic
 * exception. SetDefault depends on running two statements in a fixed order.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// Template Rule 规则类,实现对数据库表[Template]的数据操作
    /// </summary>
    public class TemplateRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public TemplateRul() { }

        /// <summary>
        /// 插入记录到[Template]表中
        /// </summary>
        public bool InsertEntity(Template obj)
        {
            // TepID is generated before the insert, overwriting any caller value.
            obj.TepID = CreateID.GetIntID("Template", "TepID");
            return Execute("Insert Into [Template] ([TepID], [TepName], [TepUrl], [Type], [IsDefault]) Values(@TepID, @TepName, @TepUrl, @Type, @IsDefault)", obj);
        }

        /// <summary>
        /// 更新[Template]的记录
        /// </summary>
        public bool UpdateEntity(Template obj)
        {
            return Execute("Update [Template] Set [TepName]=@TepName, [TepUrl]=@TepUrl, [Type]=@Type, [IsDefault]=@IsDefault Where [TepID]=@TepID", obj);
        }

        /// <summary>
        /// 设为同类模板中的默认模板:先取消同类其它模板的默认,再更新本模板
        /// </summary>
        public bool SetDefault(Template obj)
        {
            obj.IsDefault = true;
            // Order matters. The first statement clears IsDefault for every template of this Type,
            // this one included, and then UpdateEntity sets it back to true along with the other
            // fields. If the first returns false, && skips the update. The two run as separate
            // Execute calls, so a throw in the update leaves the Type with no default.
            return Execute("Update [Template] Set [IsDefault]=0 Where [Type]=@Type", obj) && UpdateEntity(obj);
        }

        /// <summary>
        /// 删除[Template]表中的记录
        /// </summary>
        public bool DeleteEntity(int tepID)
        {
            Template obj = new Template();
            obj.TepID = tepID;
            return Execute("Delete From [Template] Where [TepID]=@TepID", obj);
        }

        bool Execute(string strSql, Template obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@TepID", obj.TepID);
            p.Add("@TepName", obj.TepName);
            p.Add("@TepUrl", obj.TepUrl);
            p.Add("@Type", obj.Type);
            p.Add("@IsDefault", obj.IsDefault);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                // The message names the table but drops the original error, which is only in the
                // log.
                throw new Exception("操作Template表出错");
            }
        }
    }
}
