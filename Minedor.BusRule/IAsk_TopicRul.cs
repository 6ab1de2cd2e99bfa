/*
 * Maintains IAsk_Topic rows keyed by a string TopicID that InsertEntity gets from
 * CreateID.GetStringID. DeleteEntity also removes the dependent IAsk_SubTopic rows and their
 * IAsk_SubTopicItem rows. Insert and update each run one statement, while delete runs three in a
 * fixed order on one Access object. Failures are logged with the SQL through LogRul and rethrown
 * as new Exception objects.
 */
using System;
using Websharp.Data;
using System.Data.SqlClient;
using Minedor.Entity;
using Minedor.BusFacade;
using System.Data.SqlClient;

namespace Minedor.BusRule
{
	/// <summary>
	/// IAsk_TopicRul 的规则。
	/// </summary>
    public class IAsk_TopicRul
    {
        public IAsk_TopicRul()
		{
		}
		/// <summary>
		/// 添加新的记录
		/// </summary>
        /// <param name="obj">实体类对象</param>
		public bool InsertEntity(Minedor.Entity.IAsk_Topic obj)
		{
			// The argument 6 is passed to CreateID unchanged. The returned string is written back
			// to obj.TopicID and also bound as @TopicID.
			string ITopicID=Minedor.BusFacade.CreateID.GetStringID("IAsk_Topic","TopicID",6);
			obj.TopicID=ITopicID;			
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@TopicID",ITopicID);
			sqlparams.Add("@TopicTitle",obj.TopicTitle);
			sqlparams.Add("@TopicSummary",obj.TopicSummary);
			sqlparams.Add("@TopicManager",obj.TopicManager);
			sqlparams.Add("@TopicManagerIntro",obj.TopicManagerIntro);
			sqlparams.Add("@TopicManagerPic",obj.TopicManagerPic);
			sqlparams.Add("@TopicPic",obj.TopicPic);
			sqlparams.Add("@CreateTime",obj.CreateTime);
			sqlparams.Add("@TopicColor",obj.TopicColor);
				
			string sql = "Insert Into [IAsk_Topic] ( [TopicID], [TopicTitle], [TopicSummary], [TopicManager], [TopicManagerIntro], [TopicManagerPic], [TopicPic], [CreateTime], [TopicColor]) Values(  @TopicID, @TopicTitle, @TopicSummary, @TopicManager, @TopicManagerIntro, @TopicManagerPic, @TopicPic, @CreateTime, @TopicColor)";
			try
			{
				Minedor.Access.Access addAccess = new Minedor.Access.Access();
				return addAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
                // ex.Message is appended to the thrown text here, unlike in UpdateEntity and
                // DeleteEntity, whose messages are fixed.
                throw new Exception("操作IAsk_Topic出错" + ex.Message);
			}
		}
		/// <summary>
		/// 更新一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool UpdateEntity(Minedor.Entity.IAsk_Topic obj)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@TopicTitle",obj.TopicTitle);
			sqlparams.Add("@TopicSummary",obj.TopicSummary);
			sqlparams.Add("@TopicManager",obj.TopicManager);
			sqlparams.Add("@TopicManagerIntro",obj.TopicManagerIntro);
			sqlparams.Add("@TopicManagerPic",obj.TopicManagerPic);
			sqlparams.Add("@TopicPic",obj.TopicPic);
			sqlparams.Add("@CreateTime",obj.CreateTime);
			sqlparams.Add("@TopicColor",obj.TopicColor);
			sqlparams.Add("@TopicID",obj.TopicID);
			// CreateTime is among the overwritten columns, so an entity loaded without it would
			// replace the stored creation time.
			string sql = "Update [IAsk_Topic] Set [TopicTitle]=@TopicTitle, [TopicSummary]=@TopicSummary, [TopicManager]=@TopicManager, [TopicManagerIntro]=@TopicManagerIntro, [TopicManagerPic]=@TopicManagerPic, [TopicPic]=@TopicPic, [CreateTime]=@CreateTime, [TopicColor]=@TopicColor Where [TopicID]=@TopicID";
			try
			{
				Minedor.Access.Access updateAccess = new Minedor.Access.Access();
				return updateAccess.ExecuteSql(sql,sqlparams);
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);
				throw new Exception("操作IAsk_Topic出错");
			}
		}
		/// <summary>
		/// 删除一条记录。
		/// <returns>成功与否</returns>
		/// </summary>
		public bool DeleteEntity(string TopicID)
		{
			QueryParameterCollection sqlparams = new QueryParameterCollection();
			sqlparams.Add("@TopicID",TopicID);

            // Items must be deleted first: their subquery finds the subtopics through
            // IAsk_SubTopic.TopicID. Once sql1 has removed those subtopics, the subquery would
            // match nothing and the items would remain.
            string sql = "Delete From [IAsk_SubTopicItem] Where [SubTopicId] in(select SubTopicId from IAsk_SubTopic where IAsk_SubTopic.TopicID= @TopicID)";
            
            string sql1 = "Delete From [IAsk_SubTopic] where IAsk_SubTopic.TopicID= @TopicID";
			
            string sql2 = "Delete From [IAsk_Topic] Where [TopicID] =@TopicID";
			try
			{
				Minedor.Access.Access deleteAccess = new Minedor.Access.Access();
				// The bool results of the three calls are ignored; the method reports true
				// whenever none of them throws, even if no topic row with that TopicID existed.
				deleteAccess.ExecuteSql(sql,sqlparams);
                deleteAccess.ExecuteSql(sql1, sqlparams);
                deleteAccess.ExecuteSql(sql2, sqlparams);
                return true;
			}
			catch(Exception ex)
			{
				LogRul.WriteLog(ex.Message+"SQL:"+sql,LogType.Error);				
				throw new Exception("操作IAsk_Topic出错");	
			}
		}
	}
}
