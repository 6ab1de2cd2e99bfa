/*
 * Builds an HTML list of shared items. getUserShare loads rows through UsershareFac.GetList,
 * passing uname as a filter, and wraps each row in list markup. Style chooses between an item with
 * only the linked title and one that also shows the sharer and the view count. Title and user
 * links come from helpers inherited from baselink.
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
    public class UserShare : baselink
    {
        public UserShare()
        {
        }
        /// <summary>
        /// Returns the literal text "no data" when no rows come back. Each title link gets the
        /// share id, title, titlelength and the row's ShareType.
        /// </summary>
        public string getUserShare(int num, bool istitle, string uname, int titlelength, int style)
        {
            int SumCount = 0;
            DataTable dt = UsershareFac.GetList("", num, 1, 1, istitle, uname, "", out SumCount);
            if (dt.Rows.Count > 0)
            {
                StringBuilder SB = new StringBuilder();
                DataRow dr;
                switch (style)
                {

                    // Style 1 shows only the linked title, and uname still filters the query even
                    // though no user is printed.
                    case 1:
                        SB.Append("<ul class='getUserShare_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='getUserShare_li'>");
                            SB.Append("<span class='getUserShare_title'>" + getUsershareLink(dr["ShareID"].ToString(), dr["ShareTitle"].ToString(), titlelength,dr["ShareType"].ToString()) + "</span>");
                            SB.Append("</li>");
                        }
                        SB.Append("</ul>\n");
                        break;

                    // Every style other than 1 adds the sharer's link, built from UserName with
                    // length argument 10, and the raw ViewCount value after the title.
                    default:
                        SB.Append("<ul class='getUserShare_ul'>\n");
                        foreach (Object o in dt.Rows)
                        {
                            dr = (DataRow)o;
                            SB.Append("<li class='getUserShare_li'>");
                            SB.Append("<span class='getUserShare_title'>" + getUsershareLink(dr["ShareID"].ToString(), dr["ShareTitle"].ToString(), titlelength, dr["ShareType"].ToString()) + "</span>");
                            SB.Append("<span class='getUserShare_user'>" + getUserLink(dr["UserName"].ToString(), 10) + "</span>");
                            SB.Append("<span class='getUserShare_view'>" + dr["ViewCount"].ToString() + "</span>");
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
