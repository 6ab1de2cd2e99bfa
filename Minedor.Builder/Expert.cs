/*
 * Renders expert markup from the IAskPowerUser facades. PowerUserList requests one page of power
 * users, returns "no data" when none come back, and otherwise writes either a list with head
 * images (style 1) or a plain list of names and comments. The shorter overload passes an empty
 * poweruserclass. getExpertPic is static and takes setuppath as a parameter; it returns an icon
 * img tag for an audited power user and an empty string otherwise.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using Minedor.Entity;
using Minedor.BusFacade;

namespace Minedor.Builder
{
    public class Expert : baselink
    {
        /// <summary>
        /// 列出专家列表
        /// </summary>
        public string PowerUserList(int num, int namelength, bool isintro, string bestclass, string poweruserclass, int style)
        {
            int dacount = 0;
            // Requests page 1 with num as the count, passing poweruserclass, isintro and bestclass
            // along with fixed literal arguments.
            DataTable dt = IAskPowerUserFac.GetList("", poweruserclass, num, 1, 1, isintro, "", bestclass, out dacount);
            if (dt.Rows.Count <= 0) return "no data";
            StringBuilder strreturn = new StringBuilder();
            DataRow dr;
            User_Mst um;
            switch (style)
            {
                case 1:
                    strreturn.Append("<ul class='PowerUserList_ul'>\n");
                    foreach (DataRow row1 in dt.Rows)
                    {
                        dr = row1;
                        um = User_MstFac.GetEntity(dr["PowerUserName"].ToString());
                        strreturn.Append("<li class='PowerUserList_li'>");
                        // Style 1 adds a head image built from the user name and PowerUserPic, and
                        // nests the comment span inside the user span. The default layout keeps
                        // the two as siblings and puts a colon after the label.
                        strreturn.Append("<span class='PowerUserList_head'>" + getExpertHead(dr["PowerUserName"].ToString(), dr["PowerUserPic"].ToString()) + "</span>");
                        strreturn.Append("<span class='PowerUserList_user'>" + getpowerUserLink(dr["PowerUserName"].ToString(), namelength) + "");
                        // Comment is HTML-encoded before it is inserted, while the name goes
                        // through getpowerUserLink together with namelength.
                        strreturn.Append("<span class='PowerUserList_comment'>擅长" + HttpUtility.HtmlEncode(dr["Comment"].ToString()) + "</span></span>");
                        strreturn.Append("</li>");
                    }
                    strreturn.Append("</ul><div style='height:1px; clear:both'></div>\n");
                    break;
                default:
                    strreturn.Append("<ul class='PowerUserList_ul'>\n");
                    foreach (DataRow row2 in dt.Rows)
                    {
                        dr = row2;
                        strreturn.Append("<li class='PowerUserList_li'>");
                        strreturn.Append("<span class='PowerUserList_user'>" + getpowerUserLink(dr["PowerUserName"].ToString(), namelength) + "</span>");
                        strreturn.Append("<span class='PowerUserList_comment'>擅长:" + HttpUtility.HtmlEncode(dr["Comment"].ToString()) + "</span>");
                        strreturn.Append("</li>");
                    }
                    strreturn.Append("</ul><div style='height:1px; clear:both'></div>\n");
                    break;
            }
            return strreturn.ToString();
        }


        /// <summary>
        /// 专家列表
        /// </summary>
        public string PowerUserList(int num, int namelength, bool isintro, string bestclass, int style)
        {
            // Delegates to the full overload with an empty poweruserclass argument.
            return PowerUserList(num, namelength, isintro, bestclass, "", style);
        }

        public static string getExpertPic(string setuppath, string username)
        {
            IAskPowerUser powuser = IAskPowerUserFac.GetEntity(username);
            // Returns an empty string when the lookup yields an empty entity or the record is not
            // audited, so only audited power users get an icon.
            if (powuser.IsEmpty || !powuser.IsAudit)
            {
                return "";
            }
            else
            {
                // When there is no class id, the default icon images/icn_spe.gif is used with
                // fixed alt text. The class entity is fetched only when an id is present.
                if (powuser.PowerUserClass == null)
                    return "<img border='0' src='/" + setuppath + "images/icn_spe.gif' alt='专家回答'/>";
                IAskPowerUserClass powclass = IAskPowerUserClassFac.GetEntity(powuser.PowerUserClass);
                if (!powclass.IsEmpty)
                {
                    // A class with a non-empty PowerClassPic uses that path under setuppath;
                    // otherwise the default icon is shown with the class name as alt. For example,
                    // setuppath "ask/" and pic "images/gold.gif" give src='/ask/images/gold.gif'.
                    if (powclass.PowerClassPic != null && powclass.PowerClassPic != "")
                    {
                        return "<img border='0' src='/" + setuppath + powclass.PowerClassPic + "' alt='" + powclass.PowerClassName + "'/>";
                    }
                    else
                    {
                        return "<img border='0' src='/" + setuppath + "images/icn_spe.gif' alt='" + powclass.PowerClassName + "'/>";
                    }
                }
                else
                {
                    // A class id that resolves to an empty entity falls back to the default icon
                    // with fixed alt text.
                    return "<img border='0' src='/" + setuppath + "images/icn_spe.gif' alt='专家回答'/>";
                }

            }
        }



    }
}
