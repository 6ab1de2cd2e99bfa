/*
 * Queries IAsk_SubTopicItem rows in four ways: every row, one row by ID wrapped in an
 * IAsk_SubTopicItem entity, or rows filtered by topic and subtopic. The filtered rows come either
 * one page at a time through commFacade.GetRecordFromPage2 or all at once ordered by SortID
 * descending. Both filtered overloads build the same WHERE text, starting from "1=1" so that each
 * optional condition can be appended with "and".
 */
using Minedor.Access;
using Minedor.Entity;
using System.Data;

namespace Minedor.BusFacade
{
    public class IAsk_SubTopicItemFac
    {

        public static DataTable GetList()
        {

            string sql = "Select * From [IAsk_SubTopicItem]";
            return Access.Access.GetList(sql);
        }

        public static IAsk_SubTopicItem GetEntity(int SubTopicItemID)
        {
            Websharp.Data.QueryParameterCollection qp = new Websharp.Data.QueryParameterCollection();
            qp.Add("@SubTopicItemID", SubTopicItemID);
            string sql = "Select * From [IAsk_SubTopicItem] Where [SubTopicItemID] = @SubTopicItemID";
            DataTable dt = Access.Access.GetList(sql, qp);
            IAsk_SubTopicItem iAsk_SubTopicItem = new IAsk_SubTopicItem();
            iAsk_SubTopicItem.MetaDataTable = dt;
            return iAsk_SubTopicItem;
        }

        public static DataTable GetList(int pagesize, int pageindex, string TopicID, string subtopicid, out int recordcount)
        {
            // An empty TopicID or subtopicid skips that filter, and both empty leave only 1=1,
            // which matches every row. A TopicID keeps items whose SubTopicId belongs to that
            // topic in IAsk_SubTopic. Both filters can apply together.
            string swh = " 1=1 ";

            // 判断TopicID不能为空
            if (TopicID != "")
                swh += "and SubTopicId in (select SubTopicId from IAsk_SubTopic where IAsk_SubTopic.TopicID='" + commFacade.CheckSqlStr(TopicID) + "')";
            if (subtopicid != "")
                swh += " and SubTopicId='" + commFacade.CheckSqlStr(subtopicid) + "'";
            // SubTopicItemID is passed as the key column and SortID as the order column;
            // recordcount is set by commFacade.
            return commFacade.GetRecordFromPage2("IAsk_SubTopicItem", "SubTopicItemID", "SortID", pagesize, pageindex, true, swh, out recordcount);
        }

        public static DataTable GetList(string TopicID, string subtopicid)
        {
            string swh = " 1=1 ";

            // 判断TopicID不能为空
            if (TopicID != "")
                swh += "and SubTopicId in (select SubTopicId from IAsk_SubTopic where IAsk_SubTopic.TopicID='" + commFacade.CheckSqlStr(TopicID) + "')";
            if (subtopicid != "")
                swh += " and SubTopicId='" + commFacade.CheckSqlStr(subtopicid) + "'";
            // Uses the same filter as the paged overload but returns every match in one table,
            // highest SortID first.
            return Access.Access.GetList("Select * From [IAsk_SubTopicItem] Where " + swh + " order by SortID desc");
        }
    }
}
