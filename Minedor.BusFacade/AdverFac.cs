using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class AdverFac
    {
        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
        public static DataTable GetList()
        {
            string sqlStr = "Select * From [Adver]";
            return Access.Access.GetList(sqlStr);

        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="adverareaid">The adverareaid.</param>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(string adverareaid,int pagesize,int pageindex,out int recordcount)
        {
            string searchstr = "1=1";
            if(adverareaid!="")
                searchstr=searchstr + " and AdverAreaID='" +commFacade.CheckSqlStr(adverareaid)+"'";

            return commFacade.GetRecordFromPage("Adver","AdverID",pagesize,pageindex,true,searchstr,out recordcount);
            
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="adverID">The adver ID.</param>
        /// <returns>The entity.</returns>
		public static Adver GetEntity(int adverID)
		{
			QueryParameterCollection paras  = new QueryParameterCollection();
            paras.Add("@AdverID", adverID);
            string sqlStr = "Select * From [Adver] Where [AdverID] =@AdverID";
            System.Data.DataTable dt = Minedor.Access.Access.GetList(sqlStr, paras);

            Minedor.Entity.Adver iex = new Minedor.Entity.Adver();
            iex.MetaDataTable = dt;

            return iex;
		}

        /// <summary>
        /// Gets the adver.
        /// </summary>
        /// <param name="adverID">The adver ID.</param>
        /// <returns>The adver.</returns>
        public static string GetAdver(int adverID)
        {
            QueryParameterCollection paras = new QueryParameterCollection();
            paras.Add("@AdverID", adverID);
            string sqlStr = "Select * From [Adver] Where [AdverID] = @AdverID";
            System.Data.DataTable dt = Minedor.Access.Access.GetList(sqlStr, paras);

            Minedor.Entity.Adver iex = new Minedor.Entity.Adver();
            iex.MetaDataTable = dt;
            if (iex.AdverText == null) iex.AdverText = "";
            return iex.AdverText;
        }
    }

}
