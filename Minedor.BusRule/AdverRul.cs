/*
 * Inserts, updates and deletes rows of the Adver table, each through one parameterized SQL
 * statement. Each method fills a QueryParameterCollection, runs the statement on a new
 * Access.Access and returns the bool from ExecuteSql. Inserts first draw a new key from
 * CreateID.GetIntID and bind it. On any exception, the message and the SQL text are logged through
 * LogRul.WriteLog, and then a generic exception naming the table is thrown in its place.
 */
using System;
using System.Data;
using System.Web;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;
using Minedor.BusFacade;
namespace Minedor.BusRule
{
    /// <summary>
    /// Adver Rule 规则类,实现对数据库表[Adver]的数据操作
    /// 如果其中某方法已经定义,用户可以修改此规则
    /// </summary>
    public class AdverRul
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AdverRul() { }
        #region 基本函数
        /// <summary>
        /// 插入记录到[Adver]表中
        /// </summary>
        /// <param name="obj">类Adver的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool InsertEntity(Adver obj)
        {
            // A fresh key is drawn on every insert, so any AdverID the caller already set is
            // replaced.
            int id = CreateID.GetIntID("Adver", "AdverID");

            // The key is written back before the insert runs, so the caller can read the new ID
            // afterwards, but the entity also keeps that ID if the insert then fails.
            obj.AdverID = id;

            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            // Each parameter name must match a placeholder in strSql exactly; values are bound
            // rather than joined into the SQL text.
            p.Add("@AdverID", id);
            p.Add("@AdverText", obj.AdverText);
            p.Add("@AddTime", obj.AddTime);
            p.Add("@Remark", obj.Remark);
            p.Add("@AdverTitle", obj.AdverTitle);
            // The entity property OrderID is bound under the name @OrderId that the statement
            // uses.
            p.Add("@OrderId", obj.OrderID);
            p.Add("@AdverType", obj.AdverType);
            p.Add("@CatIdList", obj.CatIdList);
            p.Add("@AdverAreaID", obj.AdverAreaID);

            string strSql = @"Insert Into [Adver] ( [AdverID], [AdverText], [AddTime], [Remark],[AdverTitle],[OrderId],[AdverType],[CatIdList],[AdverAreaID]) Values( @AdverID, @AdverText, @AddTime, @Remark,@AdverTitle,@OrderId,@AdverType,@CatIdList,@AdverAreaID) ";
            try
            {
                // A new Access.Access is created on each call, so calls share no connection object
                // in this class.
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                // The log gets the full message and statement, but the thrown exception carries
                // only a fixed message and no inner exception.
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Adver表出错");
            }
        }
        /// <summary>
        /// 更新[Adver]的记录
        /// </summary>
        /// <param name="obj">类Adver的实体</param>
        /// <returns>返回操作是否成功</returns>
        public bool UpdateEntity(Adver obj)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象SqlParameterEx参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@AdverText", obj.AdverText);
            p.Add("@AddTime", obj.AddTime);
            p.Add("@Remark", obj.Remark);
            p.Add("@AdverTitle", obj.AdverTitle);
            p.Add("@OrderId", obj.OrderID);
            p.Add("@AdverType", obj.AdverType);
            p.Add("@CatIdList", obj.CatIdList);
            p.Add("@AdverAreaID", obj.AdverAreaID);
            // The key is added last, in step with its place in the Where clause after the Set
            // list.
            p.Add("@AdverID", obj.AdverID);
            // Every non-key column is overwritten, so a field left unset on the entity replaces
            // the stored value.
            string strSql = @"Update [Adver] Set  [AdverText]=@AdverText, [AddTime]=@AddTime, [Remark]=@Remark, [AdverTitle]=@AdverTitle,[OrderID]=@OrderId,[AdverType]=@AdverType,[CatIdList]=@CatIdList,[AdverAreaID]=@AdverAreaID Where [AdverID]=@AdverID";
            try
            {
                Access.Access acc = new Access.Access();
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Adver表出错");
            }
        }
        /// <summary>
        /// 删除[Adver]表中的记录
        /// </summary>
        /// <param name="adverID">广告的AdverID</param>
        /// <returns>返回操作是否成功</returns>
        public bool DeleteEntity(int adverID)
        {
            //预防SQL注入式攻击,把所有要插入的内容加入对象QueryParameterCollection参数集合(QueryParameterCollection)中
            QueryParameterCollection p = new QueryParameterCollection();
            p.Add("@AdverID", adverID);
            string strSql = @"Delete From [Adver] Where [AdverID]=@AdverID";
            try
            {
                Access.Access acc = new Access.Access();
                // No check is made here that a row with this AdverID exists; the result is
                // whatever ExecuteSql returns.
                return acc.ExecuteSql(strSql, p);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSql, LogType.Error);
                throw new Exception("操作Adver表出错");
            }
        }
        #endregion
    }
}
