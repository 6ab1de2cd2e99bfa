using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class IAsk_TopicFac
    {
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
        public static DataTable GetList()
        {
            string sqlStr = "Select * From [IAsk_Topic]";
           

            return Access.Access.GetList(sqlStr);
        }
		
		public static System.Data.DataTable GetColorList()
		{
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ColorCode");
            dt.Columns.Add("ColorName");

            dt.Rows.Add("黄色", "#FFFFC4");
            dt.Rows.Add("绿色", "#CEE7B6");
            dt.Rows.Add("蓝色", "#D7F5FF");
            dt.Rows.Add("红色", "#FFDFD7");

            return dt;
			
		}

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="TopicID">The topic ID.</param>
        /// <returns>The entity.</returns>
		public static IAsk_Topic GetEntity(string TopicID)
		{
			QueryParameterCollection paras = new  QueryParameterCollection();
			paras.Add("@TopicID",TopicID);
			string sqlStr = "Select * From [IAsk_Topic] Where [TopicID] = @TopicID";
            System.Data.DataTable dt = Minedor.Access.Access.GetList(sqlStr, paras);

            Minedor.Entity.IAsk_Topic iex = new Minedor.Entity.IAsk_Topic();
            iex.MetaDataTable = dt;

            return iex;
		}

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="username">The username.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(int pagesize, int pageindex, string username,out int recordcount)
        {
            string searchstr = " 1=1 ";

            if (username != "")
                searchstr = searchstr + "and [TopicManager]='" + commFacade.CheckSqlStr(username) + "'";

            return commFacade.GetRecordFromPage2("IAsk_Topic", "TopicID", "TopicID", pagesize, pageindex, true, searchstr, out recordcount);
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(string username)
        {
            string searchstr = " 1=1 ";
            if (username != "")
                searchstr = searchstr + "and [TopicManager]='" + commFacade.CheckSqlStr(username) + "'";

            string sqlStr = "Select * From [IAsk_Topic] Where " + searchstr;
            
            return Access.Access.GetList(sqlStr);
        }
    }

}
