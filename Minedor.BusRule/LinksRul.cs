/*
 * Writes rows of the [Links] table. Insert, update and delete each pass one SQL string and an
 * entity to Execute, which binds all six columns and runs the statement through Access. Errors are
 * logged with the SQL and turned into a generic exception.
 */
using System;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    /// Links Rule 规则类,实现对数据库表[Links]的数据操作
    /// </summary>
    public class LinksRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public LinksRul() { }

        /// <summary>
        /// 插入记录到[Links]表中
        /// </summary>
        public bool InsertEntity(Links obj)
        {
            // LinkID is generated here, so callers don't supply it; the passed object carries the
            // new ID after the call.
            obj.LinkID = CreateID.GetIntID("Links", "LinkID");
            string strSql = "Insert Into [Links] ([LinkID], [LinkText], [LinkURL], [Logo], [IsAudit], [AddTime]) Values(@LinkID, @LinkText, @LinkURL, @Logo, @IsAudit, @AddTime)";
            return Execute(strSql, obj);
        }

        /// <summary>
        /// 更新[Links]的记录
        /// </summary>
        public bool UpdateEntity(Links obj)
        {
            // AddTime and IsAudit are overwritten from the entity too, so an update that should
            // keep them must carry the stored values.
            string strSql = "Update [Links] Set [LinkText]=@LinkText, [LinkURL]=@LinkURL, [Logo]=@Logo, [IsAudit]=@IsAudit, [AddTime]=@AddTime Where [LinkID]=@LinkID";
            return Execute(strSql, obj);
        }

        /// <summary>
        /// 删除[Links]表中的记录
        /// </summary>
        public bool DeleteEntity(int linkID)
        {
            Links obj = new Links();
            obj.LinkID = linkID;
            return Execute("Delete From [Links] Where [LinkID]=@LinkID", obj);
        }

        bool Execute(string strSql, Links obj)
        {
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@LinkID", obj.LinkID);
            p.Add("@LinkText", obj.LinkText);
            p.Add("@LinkURL", obj.LinkURL);
            p.Add("@Logo", obj.Logo);
            p.Add("@IsAudit", obj.IsAudit);
            p.Add("@AddTime", obj.AddTime);
            try
            {
                return new Access.Access().ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                // The rethrown exception has only a fixed message, with no inner exception.
                throw new Exception("操作Links表出错");
            }
        }
    }
}
