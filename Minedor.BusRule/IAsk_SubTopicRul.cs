/*
 * Writes IAsk_SubTopic rows: an insert with a generated string key, a full update by SubTopicId,
 * and a hard delete. Each method builds named parameters and runs a fixed parameterised statement
 * through a new Access.Access instance, returning ExecuteSql's result. Failures are logged with
 * the SQL text through LogRul.WriteLog and rethrown as a new Exception.
 */
using System;
using Minedor.Access;
using Minedor.Entity;
using Websharp.Data;
using Minedor.BusFacade;

namespace Minedor.BusRule
{
	public class IAsk_SubTopicRul
	{
		public IAsk_SubTopicRul()
		{
		}
		public bool InsertEntity(IAsk_SubTopic obj)
        {
            // The key comes from CreateID.GetStringID for table IAsk_SubTopic and column
            // SubTopicId. It is stored on obj before the insert, so the caller sees it even if the
            // insert fails.
            string newID = CreateID.GetStringID("IAsk_SubTopic", "SubTopicId", 6);
            obj.SubTopicId = newID;            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@SubTopicId", newID);            colParas.Add("@SubTopicImg", obj.SubTopicImg);            colParas.Add("@SubTopicTitle", obj.SubTopicTitle);            colParas.Add("@SubTopicSummary", obj.SubTopicSummary);            colParas.Add("@SubTopicKeyWord", obj.SubTopicKeyWord);            colParas.Add("@TopicID", obj.TopicID);
            colParas.Add("@SortID", obj.SortID);
            string sql="Insert Into [IAsk_SubTopic] ( [SubTopicId], [SubTopicImg], [SubTopicTitle], [SubTopicSummary], [SubTopicKeyWord], [TopicID], [SortID]) Values(  @SubTopicId, @SubTopicImg, @SubTopicTitle, @SubTopicSummary, @SubTopicKeyWord, @TopicID, @SortID)";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                // Unlike the other catch blocks in this class, the thrown message carries the
                // original error text, so the database error reaches the caller.
                throw new Exception("操作IAsk_SubTopic出错"+err.Message);
            }
		}
		/// <summary>
		/// Every non-key column is overwritten from obj, so an object with unset fields blanks
		/// those columns. SubTopicId only selects the row and is not changed.
		/// </summary>
		public bool UpdateEntity(IAsk_SubTopic obj)
		{      QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@SubTopicImg", obj.SubTopicImg);            colParas.Add("@SubTopicTitle", obj.SubTopicTitle);            colParas.Add("@SubTopicSummary", obj.SubTopicSummary);            colParas.Add("@SubTopicKeyWord", obj.SubTopicKeyWord);            colParas.Add("@TopicID", obj.TopicID);            colParas.Add("@SortID", obj.SortID);            colParas.Add("@SubTopicId", obj.SubTopicId);
            string sql="Update [IAsk_SubTopic] Set [SubTopicImg]=@SubTopicImg, [SubTopicTitle]=@SubTopicTitle, [SubTopicSummary]=@SubTopicSummary, [SubTopicKeyWord]=@SubTopicKeyWord, [TopicID]=@TopicID, [SortID]=@SortID  Where [SubTopicId]=@SubTopicId";
            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAsk_SubTopic出错");
            }
		}
		/// <summary>
		/// Deletes the row outright by SubTopicId; there is no soft-delete path for this table
		/// here.
		/// </summary>
		public bool DeleteEntity(string SubTopicId)
		{            QueryParameterCollection colParas = new QueryParameterCollection();            colParas.Add("@SubTopicId", SubTopicId);
            string sql="Delete From [IAsk_SubTopic] Where [SubTopicId] =@SubTopicId";            try            {
                Access.Access access = new Access.Access();
                return access.ExecuteSql(sql,colParas);
            }
            catch (Exception err)
            {
                LogRul.WriteLog(err.Message+"SQL:" +sql, 7);
                throw new Exception("操作IAsk_SubTopic出错");
            }
		}
	}
}
