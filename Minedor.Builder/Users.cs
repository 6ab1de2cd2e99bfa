/*
 * Builds HTML member lists. userlist shows members from User_MstFac.GetList, and UserpointSort
 * shows a points ranking from User_MstFac.GetTopPointUserList. Both methods number the returned
 * rows 1..n in a RowID column added to the fetched table, then emit list markup whose fields
 * depend on style. Level text comes from User_GradeFac.GetUserGrade and is passed through
 * commRul.subcat. Every list ends with an empty div using clear:both, and a query with no rows
 * returns the literal "no data".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
namespace Minedor.Builder
{
    /// <summary>
    /// 所有会员的动态hql集合
    /// </summary>
    public class Users : baselink
    {
        public Users()
        {
        }
        /// <summary>
        /// Userlist(最近会员注册表)生成测试代码
        /// </summary>
        /// <param name="num">行数</param>
        /// <param name="namelength">会员名最大长度设1是可设0不限制</param>
        /// <param name="orderColum">排序字段，null不排</param>
        /// <param name="isintro"></param>
        /// <param name="isdesc">是否降序</param>
        /// <param name="style">样式表,可返回用户ID号、会员名、积分、用户级别</param>
        /// <returns></returns>
        public string userlist(int num, int namelength, string orderColum, bool isintro, bool isdesc, int style)
        {
            // The fetched table is changed in place below, so RowID follows exactly the order in
            // which GetList returned the rows.
            DataTable dt = User_MstFac.GetList(num, orderColum, isintro, isdesc);
            if (dt.Rows.Count > 0)
            {
                // Columns.Add with only a name creates a string column, so the numbers are stored
                // as text. The call throws DuplicateNameException if the query already returned a
                // RowID column.
                dt.Columns.Add("RowID");
                int i = 0;
                // The counter is raised before it is assigned, so numbering starts at 1: three
                // rows get 1, 2 and 3.
                foreach (DataRow row in dt.Rows)
                {
                    i++;
                    row["RowID"] = i;
                }
                StringBuilder SB = new StringBuilder();
                DataRow dr;
                switch (style)
                {
                    // Style 1 shows avatar, nickname and level, but not the row number.
                    case 1:
                        SB.Append("<ul class='userlist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='userlist_li'>");
                            SB.Append("<span class='userlist_head'>" + getUserHead(dr["username"].ToString(), dr["Head"].ToString()) + "</span>");
                            // This uses the getUserLink overload that takes userid, username and
                            // namelength. The level comes from epoint parsed as an integer, so a
                            // null or non-numeric epoint throws FormatException. The grade text is
                            // then passed to commRul.subcat with 5.
                            SB.Append("<span class='userlist_user'>昵称:" + getUserLink(dr["userid"].ToString(), dr["username"].ToString(), namelength) + "<br/>级别:" + commRul.subcat(User_GradeFac.GetUserGrade(int.Parse(dr["epoint"].ToString())), 5) + "</span>");
                            SB.Append("<span class='userlist_point'>" + dr["epoint"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                    // Style 2 adds the level after number, name and points. Any other style except
                    // 1 falls to the default, which shows only number, name and points.
                    case 2:
                        SB.Append("<ul class='userlist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='userlist_li'>");
                            SB.Append("<span class='userlist_id'>" + dr["RowID"].ToString() + "</span>");
                            SB.Append("<span class='userlist_user'>" + getUserLink(dr["userid"].ToString(), dr["username"].ToString(), namelength) + "</span>");
                            SB.Append("<span class='userlist_point'>" + dr["epoint"].ToString() + "</span>");
                            SB.Append("<span class='userlist_level'>级别:" + commRul.subcat(User_GradeFac.GetUserGrade(int.Parse(dr["epoint"].ToString())), 5) + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                    default:
                        SB.Append("<ul class='userlist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='userlist_li'>");
                            SB.Append("<span class='userlist_id'>" + dr["RowID"].ToString() + "</span>");
                            SB.Append("<span class='userlist_user'>" + getUserLink(dr["userid"].ToString(), dr["username"].ToString(), namelength) + "</span>");
                            SB.Append("<span class='userlist_point'>" + dr["epoint"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                }
                return SB.ToString();
            }
            else
                return "no data";
        }

        /// <summary>
        /// 积分排行测试生成
        /// </summary>
        /// <param name="num"></param>
        /// <param name="namelength"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public string UserpointSort(int num, int namelength, int type, int style)
        {
            // num and type go straight to the facade. The rows must carry username and sumpoint
            // columns, and style 1 also reads Head.
            DataTable dt = User_MstFac.GetTopPointUserList(num, type);
            if (dt.Rows.Count > 0)
            {
                dt.Columns.Add("RowID");
                int i = 0;
                foreach (DataRow row in dt.Rows)
                {
                    i++;
                    row["RowID"] = i;
                }
                StringBuilder SB = new StringBuilder();
                DataRow dr;
                // entity is loaded only in styles 1 and 2, where the level is shown.
                User_Mst entity;
                switch (style)
                {
                    case 1:
                        SB.Append("<ul class='UserpointSort_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            // The level is computed from the EPoint of a separate GetEntity call
                            // per row, not from the sumpoint printed beside it. So n rows cost n
                            // extra lookups, and the level and the shown points come from
                            // different fields.
                            entity = User_MstFac.GetEntity(dr["username"].ToString());
                            SB.Append("<li class='UserpointSort_li'>");
                            SB.Append("<span class='UserpointSort_head'>" + getUserHead(dr["username"].ToString(), dr["Head"].ToString()) + "</span>");
                            // Unlike userlist, this uses the getUserLink overload with only
                            // username and namelength, without the user id.
                            SB.Append("<span class='UserpointSort_user'>昵称:" + getUserLink(dr["username"].ToString(), namelength) + "<br/>级别:" + commRul.subcat(User_GradeFac.GetUserGrade(entity.EPoint), 5) + "</span>");
                            SB.Append("<span class='UserpointSort_point'>" + dr["sumpoint"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                    case 2:
                        SB.Append("<ul class='UserpointSort_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            entity = User_MstFac.GetEntity(dr["username"].ToString());
                            SB.Append("<li class='UserpointSort_li'>");
                            SB.Append("<span class='UserpointSort_id'>" + dr["RowID"].ToString() + "</span>");
                            SB.Append("<span class='UserpointSort_user'>" + getUserLink(dr["username"].ToString(), namelength) + "</span>");
                            // Style 2 passes 10 to commRul.subcat, where style 1 passes 5.
                            SB.Append("<span class='UserpointSort_level'>级别:" + commRul.subcat(User_GradeFac.GetUserGrade(entity.EPoint), 10) + "</span>");
                            SB.Append("<span class='UserpointSort_point'>积分:" + dr["sumpoint"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                    // The default layout skips the entity lookup and shows only rank, name and
                    // sumpoint.
                    default:
                        SB.Append("<ul class='UserpointSort_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='UserpointSort_li'>");
                            SB.Append("<span class='UserpointSort_id'>" + dr["RowID"].ToString() + "</span>");
                            SB.Append("<span class='UserpointSort_user'>" + getUserLink(dr["username"].ToString(), namelength) + "</span>");
                            SB.Append("<span class='UserpointSort_point'>" + dr["sumpoint"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul><div style='height:1px; clear:both'></div>\n");
                        break;
                }
                return SB.ToString();
            }
            else
                return "no data";
        }
    }
}
