/*
 * Reads sub-topic rows from IAsk_SubTopic: all rows, one row by SubTopicId through a named
 * parameter, a page filtered by TopicID, or every sub-topic of one topic. The TopicID filters are
 * spliced into the SQL after commFacade.CheckSqlStr, and the paged read passes SubTopicId and
 * SortID to commFacade.GetRecordFromPage2.
 */
using System.Data;
using Websharp.Data;
using Minedor.Access;
using Minedor.Entity;

namespace Minedor.BusFacade
{
    /// <summary>
    /// 小调查业务操作
    /// </summary>
    public class IAsk_SubTopicFac
    {
        #region 获取列表
        /// <summary>
        /// 获取全部子题目
        /// </summary>
        public static DataTable GetList()
        {
            string sql = "Select * From [IAsk_SubTopic]";

            return Access.Access.GetList(sql);
        }
        #endregion
        #region   获取对象
        public static IAsk_SubTopic GetEntity(string SubTopicId)
        {
            QueryParameterCollection parms = new QueryParameterCollection();
            parms.Add("@SubTopicId", SubTopicId);
            string sql = "Select * From [IAsk_SubTopic] Where [SubTopicId] = @SubTopicId";

            DataTable list = Access.Access.GetList(sql, parms);

            IAsk_SubTopic entity = new IAsk_SubTopic();
            entity.MetaDataTable = list;

            return entity;
        }
        #endregion
        #region 分页获取
        /// <summary>
        /// 分页获取子题目
        /// </summary>
        public static DataTable GetList(int pagesize, int pageindex, string TopicID, out int recordcount)
        {
            string strWhere = " 1=1 ";
            // An empty TopicID leaves just 1=1, so every sub-topic is paged. The leading space in
            // the clause keeps the appended "and" separated.
            if (TopicID != "") strWhere = strWhere + "and [TopicID]='" + commFacade.CheckSqlStr(TopicID) + "'";

            return commFacade.GetRecordFromPage2("IAsk_SubTopic", "SubTopicId","SortID", pagesize, pageindex, true, strWhere, out recordcount);
        }
        #endregion

        public static DataTable GetList(string TopicID)
        {
            string strWhere = " 1=1 ";
            if (TopicID != "") strWhere = strWhere + "and [TopicID]='" + commFacade.CheckSqlStr(TopicID) + "'";
            // Rows come back highest SortID first. With an empty TopicID the query becomes Select
            // * From [IAsk_SubTopic] Where  1=1  order by SortID desc.
            return Access.Access.GetList("Select * From [IAsk_SubTopic] Where " + strWhere + " order by SortID desc");
        }
    }
}
