/*
 * Builds HTML fragments listing questions from the ask section. iasklist fetches rows from
 * IAskContentFac.GetList and turns each row into markup, and the style argument decides which
 * fields appear and whether the result is a list or a table. Category links, title links, reward
 * icons, user links and state icons come from helpers inherited from baselink. The table layout
 * also asks IAskAnswerFac for each question's answer count. The class keeps no state of its own,
 * so each call stands alone.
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
    /// 所以IAsk问题的动态hql集合
    /// 本类为举例，您可以直接编辑本文件为自己站点的需要添加新功能
    /// </summary>
    public class IAskContent : baselink
    {
        public IAskContent()
        {
        }
        /// <summary>
        /// Returns the whole fragment as one string, or the literal text "no data" when the query
        /// yields no rows. The filter arguments go straight to the facade, while titlelength and
        /// catnamelength only reach the link helpers. Style picks the layout: 1 is the full list, 2
        /// titles only, 3 category and title, 4 a table, and anything else gives category, title
        /// and points.
        /// </summary>
        public string iasklist(int num, string askusername, string answerusername, string powerusername, int titlelength, int catnamelength, string catid, string state, string ordercolom, bool istitle, bool isdesc, short style)
        {
            int SumCount = 0;
            // All filters go to the facade in one query, and every layout below writes rows in the
            // order the facade returns them.
            DataTable dt = IAskContentFac.GetList("", num, 1, askusername, state, 0, catid, ordercolom, -1, answerusername, powerusername, istitle, isdesc, out SumCount);
            if (dt.Rows.Count > 0)
            {
                StringBuilder SB = new StringBuilder();
                DataRow dr;
                switch (style)
                {

                    // Style 1 is the fullest list, with five spans per item: category, title,
                    // reward points, date and poster.
                    case 1:
                        SB.Append("<ul class='iasklist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='iasklist_li'>");
                            SB.Append("<span class='iasklist_catname'>[" + getAskCatLink(dr["AskClass"].ToString(), catnamelength) + "]</span>");
                            SB.Append("<span class='iasklist_title'>" + getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), titlelength) + "</span>");
                            SB.Append("<span class='iasklist_point'>" + moneypic() + dr["AskIntegral"].ToString() + "</span>");
                            // The stored time is turned into text and parsed again with the
                            // current culture, then printed as a two-digit year, month and day. A
                            // null or unparsable value throws FormatException and aborts the
                            // fragment.
                            SB.Append("<span class='iasklist_date'>" + DateTime.Parse(dr["asktime"].ToString()).ToString("yy-MM-dd") + "</span>");
                            // The poster is linked only when IsOverClose prints exactly "False". A
                            // true flag, a null field (which prints as an empty string) or any
                            // other text shows the gray anonymous label instead.
                            SB.Append("<span class='iasklist_user'>" + (dr["IsOverClose"].ToString() == "False" ? getUserLink(dr["username"].ToString(), 10) : "<span style='color:gray'>匿名</span>") + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul>\n");
                        break;
                    // Style 2 keeps only the linked title, so catnamelength has no effect here.
                    case 2:
                        SB.Append("<ul class='iasklist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='iasklist_li'>");
                            SB.Append("<span class='iasklist_title'>" + getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), titlelength) + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul>\n");
                        break;
                    // Style 3 puts the linked category before the title but omits points, date and
                    // poster.
                    case 3:
                        SB.Append("<ul class='iasklist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='iasklist_li'>");
                            SB.Append("<span class='iasklist_catname'>[" + getAskCatLink(dr["AskClass"].ToString(), catnamelength) + "]</span>");
                            SB.Append("<span class='iasklist_title'>" + getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), titlelength) + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul>\n");
                        break;
                    case 4:
                        SB.Append("<table class='iasklist_ul'>\n");
                        // A header row of column titles is written first, and each data row then
                        // fills the same six columns in the same order.
                        SB.Append("<tr class='iasklist_top'><th>标题</th><th>悬赏</th><th>回答数</th><th>状态</th><th>日期</th><th>提问者</th></tr>");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<tr class='iasklist_li'>");
                            SB.Append("<td class='iasklist_title'>" + getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), titlelength) + "</td>");
                            SB.Append("<td class='iasklist_point'>" + moneypic() + dr["AskIntegral"].ToString() + "</td>");
                            // The answer count is fetched per row through
                            // IAskAnswerFac.SumAskAnswer with the question id, so a table of n
                            // rows makes n calls beyond the list query.
                            SB.Append("<td class='iasklist_answernum'>" + IAskAnswerFac.SumAskAnswer(dr["AskContentID"].ToString()) + "</td>");
                            // AskState must hold an integer text, because int.Parse throws on
                            // empty or non-numeric values.
                            SB.Append("<td class='iasklist_statu'>" + getAskStatePic(int.Parse(dr["AskState"].ToString())) + "</td>");
                            SB.Append("<td class='iasklist_date'>" + DateTime.Parse(dr["asktime"].ToString()).ToString("yy-MM-dd") + "</td>");
                            SB.Append("<td class='iasklist_user'>" + (dr["IsOverClose"].ToString() == "False" ? getUserLink(dr["username"].ToString(), 10) : "<span style='color:gray'>匿名</span>") + "</td>");
                            SB.Append("</tr>");
                        }
                        SB.Append("</table>\n");
                        break;
                    // Any style other than 1 to 4, including 0, lands here and shows category,
                    // title and reward points without date or poster.
                    default:
                        SB.Append("<ul class='iasklist_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='iasklist_li'>");
                            SB.Append("<span class='iasklist_catname'>[" + getAskCatLink(dr["AskClass"].ToString(), catnamelength) + "]</span>");
                            SB.Append("<span class='iasklist_title'>" + getAskLink(dr["AskContentID"].ToString(), dr["AskTitle"].ToString(), titlelength) + "</span>");
                            SB.Append("<span class='iasklist_point'>" + moneypic() + dr["AskIntegral"].ToString() + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul>\n");
                        break;
                }
                return SB.ToString();
            }
            else
                return "no data";
        }
    }
}
