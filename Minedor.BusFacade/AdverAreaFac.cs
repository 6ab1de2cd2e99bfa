/*
 * Reads AdverArea rows as one entity, a full table or a page, and resolves the Remark text of a
 * type-1 Adver row for an area, optionally narrowed by category. GetAdver falls back in steps:
 * first a category match, then any type-1 row for the area, then the area's AdverDefaultText, and
 * finally an empty string. Each call runs its own query through Access.Access or commFacade, and
 * no state is kept between calls.
 */
using System.Data;
using Websharp.Data;
using Minedor.Entity;
using Minedor.Access;

namespace Minedor.BusFacade
{
    /// <summary>
    /// Description of the class.
    /// </summary>
    public class AdverAreaFac
    {

        /// <summary>
        /// Gets the entity.
        /// </summary>
        /// <param name="AdverAreaID">The adver area ID.</param>
        /// <returns>The entity.</returns>
		public static AdverArea GetEntity(string AdverAreaID)
		{
			string sqlStr = "Select * From [AdverArea] Where [AdverAreaID] =@AdverAreaID";
			QueryParameterCollection paras =new QueryParameterCollection();
			paras.Add("@AdverAreaID",AdverAreaID);
            AdverArea model = new AdverArea();
			// The entity is built over whatever table the query returns, so an ID with no matching
			// row still yields an AdverArea object rather than null.
			model.MetaDataTable = Minedor.Access.Access.GetList(sqlStr,paras);            
			return model;
 		}

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns>A list.</returns>
		public static DataTable GetList()
		{
			string sqlStr = "Select * From [AdverArea]";
			return Access.Access.GetList(sqlStr);
			
		}

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <param name="pagesize">The pagesize.</param>
        /// <param name="pageindex">The pageindex.</param>
        /// <param name="recordcount">The recordcount.</param>
        /// <returns>A list.</returns>
        public static DataTable GetList(int pagesize, int pageindex, out int recordcount)
        {
            return commFacade.GetRecordFromPage("AdverArea", "AdverAreaID", pagesize, pageindex, true, "", out recordcount);
        }

        /// <summary>
        /// Gets the adver.
        /// </summary>
        /// <param name="AreaID">The area ID.</param>
        /// <param name="CatID">The cat ID.</param>
        /// <returns>The adver.</returns>
        public static string GetAdver(string AreaID, string CatID)
        {
            string sqlStr = "select * from Adver where AdverType=1 and AdverAreaID='" + commFacade.CheckSqlStr(AreaID) + "'";
            if ((CatID != null) && (CatID != ""))
            {
                // CatIdList is matched as a substring, so a CatID of "12" also hits a list holding
                // "112"; top 1 keeps a single row.
                string sqlStr1 = "select top 1 * from Adver where AdverType=1 and AdverAreaID='" + commFacade.CheckSqlStr(AreaID) + "' and CatIdList like '%" + commFacade.CheckSqlStr(CatID) + "%'";

                DataTable dt = Access.Access.GetList(sqlStr1);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["Remark"].ToString();

                }
                else
                {
                    // With no category match the call repeats with an empty CatID, which takes the
                    // else branch below. For example, AreaID "3" and CatID "7" with no matching
                    // row returns the first type-1 Remark for area 3.
                    return GetAdver(AreaID, "");
                }
            }
            else
            {
                DataTable dt = Access.Access.GetList(sqlStr);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["Remark"].ToString();

                }
                else
                {
                    sqlStr = "select AdverDefaultText from [AdverArea] where AdverAreaID='" + commFacade.CheckSqlStr(AreaID) + "'";
                    object obj = Access.Access.GetScalar(sqlStr);
                    // A NULL AdverDefaultText comes back as DBNull, whose ToString gives an empty
                    // string.
                    if (obj != null)
                        return obj.ToString();
                    else
                        return "";
                }

            }
        }
    }

}
