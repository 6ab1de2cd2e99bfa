/*
 * Inserts, updates and deletes IAsk_SubTopicItem rows with parameterized SQL run through a new
 * Minedor.Access.Access instance per call. InsertEntity takes an integer key from CreateID and
 * writes it back onto the entity. Every failure is logged with its SQL through LogRul before a new
 * Exception is thrown.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Minedor.Access;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
    /// <summary>
    ///IAsk_SubTopicItemRul 的摘要说明
    /// </summary>
    public class IAsk_SubTopicItemItemRul
    {

        public IAsk_SubTopicItemItemRul()
        {
        }


        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        public bool InsertEntity( IAsk_SubTopicItem  obj)
        {
            // This insert writes the generated key back onto obj, and it does so before the SQL
            // runs. After the call, obj.SubTopicItemID holds the new ID even if the insert itself
            // then fails.
            int id = CreateID.GetIntID("IAsk_SubTopicItem","SubTopicItemID");
            obj.SubTopicItemID = id;

            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@SubTopicItemID",id);
            pc.Add("@SubTopicAskTitle",obj.SubTopicAskTitle);
            pc.Add("@SubTopicAskLink",obj.SubTopicAskLink);
            pc.Add("@SubTopicId",obj.SubTopicId);
            pc.Add("@SortID",obj.SortID);

            string strSQL = "Insert Into [IAsk_SubTopicItem] ( [SubTopicItemID], [SubTopicAskTitle], [SubTopicAskLink], [SubTopicId], [SortID]) Values(  @SubTopicItemID,@SubTopicAskTitle, @SubTopicAskLink, @SubTopicId, @SortID)";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                // This message appends ex.Message, while UpdateEntity and DeleteEntity throw only
                // the fixed text; in every case the SQL appears only in the log.
                throw new Exception("操作IAsk_SubTopicItem出错"+ex.Message);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="obj"></param>
        public bool UpdateEntity( IAsk_SubTopicItem  obj)
        {
            QueryParameterCollection pc=new QueryParameterCollection ();
            pc.Add("@SubTopicAskTitle",obj.SubTopicAskTitle);
            pc.Add("@SubTopicAskLink",obj.SubTopicAskLink);
            pc.Add("@SubTopicId",obj.SubTopicId);
            pc.Add("@SortID",obj.SortID);
            // The key is added last to match its place in the WHERE clause.
            pc.Add("@SubTopicItemID",obj.SubTopicItemID);

            // Every non-key column is overwritten, so obj must carry current values for the title,
            // link, SubTopicId and SortID, not only the field being changed.
            string strSQL = "Update [IAsk_SubTopicItem] Set [SubTopicAskTitle]=@SubTopicAskTitle, [SubTopicAskLink]=@SubTopicAskLink, [SubTopicId]=@SubTopicId, [SortID]=@SortID Where [SubTopicItemID]=@SubTopicItemID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作IAsk_SubTopicItem出错");
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="SubTopicItemID"></param>
        public bool DeleteEntity(int SubTopicItemID)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@SubTopicItemID",SubTopicItemID);

            // Deletes by the integer key; a key with no matching row reaches ExecuteSql just the
            // same, and its result is returned unchanged.
            string strSQL = "Delete From [IAsk_SubTopicItem] Where [SubTopicItemID] =@SubTopicItemID";
            try
            {
                Minedor.Access.Access a = new Minedor.Access.Access();
                return a.ExecuteSql(strSQL,pc);
            }
            catch (Exception ex)
            {
                LogRul.WriteLog(ex.Message + "SQL:" + strSQL, LogType.Error);
                throw new Exception("操作IAsk_SubTopicItem出错");
            }
        }

    }
}
