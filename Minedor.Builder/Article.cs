/*
 * Builds HTML fragments for article and topic pages by asking the business facades for rows or
 * entities and appending markup to a StringBuilder. The list methods request page 1 with num as
 * the count and return the literal text "no data" when the table is empty. Otherwise they pick a
 * layout by style: 1 gives an image, title, summary and entry-link block per row, and any other
 * value gives a plain ul of titles. Link markup comes from helper methods of baselink, and its
 * setuppath value prefixes site-relative search and profile URLs. The two bindSubTopic overloads
 * render the same sub-topic box, one from an entity looked up by id and one from a row the caller
 * already holds.
 */
using System;
using System.Text;
using System.Data;
using Minedor.Entity;
using Minedor.BusFacade;
namespace Minedor.Builder
{
    public class Article : baselink
    {


        /// <summary>
        /// 获得主题列表
        /// </summary>
        public string getTopicList(int num, int titlelength, bool haspic, string catid, int style)
        {
            int dacount = 0;

            // Requests page 1 for the given catid, with num passed as the count, and passes the
            // remaining literals as fixed arguments.
            DataTable dt = Article_MstFac.GetList(num, 1, catid, "", "0", out dacount);

            // An empty result returns the plain text "no data" instead of empty markup, so callers
            // embed that text directly in the page.
            if (dt.Rows.Count <= 0) return "no data";
            StringBuilder strreturn = new StringBuilder();
            DataRow dr;
            // Style 1 selects the picture layout. Every other value, including 0 or a negative
            // number, falls through to the default title list.
            switch (style)
            {
                case 1:             //带图片
                    strreturn.Append("<div class='artlist_ul'>\n");
                    foreach (DataRow row1 in dt.Rows)
                    {
                        dr = row1;
                        // The image div is written only when ArtTitleImg holds non-blank text, so
                        // rows without a picture still get their title, summary and go link. A
                        // DBNull value converts to an empty string and is skipped the same way.
                        if (dr["ArtTitleImg"] != null && dr["ArtTitleImg"].ToString().Trim() != "")
                            strreturn.Append("<div class='artlist_img'>" + this.getArticleLinkpic(int.Parse(dr["ArtID"].ToString()), dr["Title"].ToString(), dr["ArtTitleImg"].ToString(), "topic.aspx") + "</div>");
                        // ArtID goes through int.Parse, so a non-numeric or empty id throws
                        // FormatException and ends the whole list rather than skipping that row.
                        strreturn.Append("<div class='artlist_title'>" + getArticleLink(int.Parse(dr["ArtID"].ToString()), dr["Title"].ToString(), titlelength, "topic.aspx") + "</div>");
                        strreturn.Append("<div class='artlist_sumery'>" + dr["ArtSummery"].ToString() + "</div>");
                        // The entry link reuses the same article id with fixed bold text and a
                        // length argument of 30, and targets topic.aspx like the title link above
                        // it.
                        strreturn.Append("<div class='artlist_go'>" + getArticleLink(int.Parse(dr["ArtID"].ToString()), "<b>进入本期主题</b>", 30, "topic.aspx") + "</div>");

                    }
                    strreturn.Append("</div>\n");
                    break;
                // Writes one li per row with the title link only; summary and image columns are
                // not read here.
                default:
                    strreturn.Append("<ul class='artlist_ul'>\n");
                    foreach (DataRow row2 in dt.Rows)
                    {
                        dr = row2;
                        strreturn.Append("<li class='artlist_li'>");
                        strreturn.Append("<span class='artlist_title'>" + getArticleLink(int.Parse(dr["ArtID"].ToString()), dr["Title"].ToString(), titlelength, "topic.aspx") + "</span>");
                        strreturn.Append("</li>");
                    }
                    strreturn.Append("</ul>\n");
                    break;
            }
            return strreturn.ToString();
        }

        
        /// <summary>
        /// 获得全部主题列表
        /// </summary>
        public string getFullTopicList(int num, int titlelength, int style)
        {
            int dacount = 0;

            // Reads from IAsk_TopicFac instead of the article facade, so the columns are TopicID,
            // TopicTitle, TopicPic and TopicSummary. Ids stay strings and go to the topic helpers
            // without parsing, so no FormatException is possible here.
            DataTable dt = IAsk_TopicFac.GetList(num, 1, "", out dacount);

            if (dt.Rows.Count <= 0) return "no data";
            StringBuilder strreturn = new StringBuilder();
            DataRow dr;
            switch (style)
            {
                case 1:             //带图片
                    strreturn.Append("<div class='artlist_ul'>\n");
                    foreach (DataRow row1 in dt.Rows)
                    {
                        dr = row1;
                        // This is the same blank check as the article list, applied to TopicPic.
                        if (dr["TopicPic"] != null && dr["TopicPic"].ToString().Trim() != "")
                            strreturn.Append("<div class='artlist_img'>" + this.getTopicLinkpic(dr["TopicID"].ToString(), dr["TopicTitle"].ToString(), dr["TopicPic"].ToString()) + "</div>");
                        strreturn.Append("<div class='artlist_title'>" + getTopicLink(dr["TopicID"].ToString(), dr["TopicTitle"].ToString(), titlelength) + "</div>");
                        strreturn.Append("<div class='artlist_sumery'>" + dr["TopicSummary"].ToString() + "</div>");
                        strreturn.Append("<div class='artlist_go'>" + getTopicLink(dr["TopicID"].ToString(), "<b>进入本期主题</b>", 30) + "</div>");

                    }
                    strreturn.Append("</div>\n");
                    break;
                default:
                    strreturn.Append("<ul class='artlist_ul'>\n");
                    foreach (DataRow row2 in dt.Rows)
                    {
                        dr = row2;
                        strreturn.Append("<li class='artlist_li'>");
                        strreturn.Append("<span class='artlist_title'>" + getTopicLink(dr["TopicID"].ToString(), dr["TopicTitle"].ToString(), titlelength) + "</span>");
                        strreturn.Append("</li>");
                    }
                    strreturn.Append("</ul>\n");
                    break;
            }
            return strreturn.ToString();
        }

        /// <summary>
        /// 获得某个主题的所有信息
        /// </summary>
        public string getFullTopic(string topicid)
        {
            return "";
        }

        public string bindSubTopic(string topicid)
        {
            // The entity is loaded by id first and supplies the title, summary and keyword string.
            // The question links come from a second query for item rows with the same id.
            IAsk_SubTopic subtopic = Minedor.BusFacade.IAsk_SubTopicFac.GetEntity(topicid);
            StringBuilder strreturn = new StringBuilder();

            strreturn.Append("<div class=\"tit_1\"> " + subtopic.SubTopicTitle + "</div>\r\n");
            strreturn.Append("<div class=\"sub_1\">" + subtopic.SubTopicSummary + "</div>"); 
            strreturn.Append("<div class=\"box_1\">");
            strreturn.Append( "<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            strreturn.Append("<tr>\r\n");
            // This overload always shows the image img/3.jpg, whereas the DataRow overload takes
            // the image from the row's SubTopicImg column.
            strreturn.Append("<td rowspan=\"2\" valign=\"top\" class=\"pad_1\"><img src=\"img/3.jpg\" width=\"125\" height=\"125\"/></td>\r\n");
            strreturn.Append("<td valign=\"top\" class=\"pad_1 f14\">");
            // Each item row becomes an anchor that opens in a new window, followed by a line
            // break. When there are no item rows the cell is left empty.
            foreach (DataRow dr in IAsk_SubTopicItemFac.GetList("", topicid).Rows)
            {
                strreturn.Append("<a href=\"" + dr["SubTopicAskLink"] + "\" target=\"_blank\">" + dr["SubTopicAskTitle"] + "</a><br/>");
            }
            strreturn.Append("</td>\r\n");
            strreturn.Append("</tr>\r\n");
            strreturn.Append("<tr>\r\n");
            strreturn.Append("<td height=\"30\" valign=\"bottom\" class=\"pad_1 f14\"><strong>相关知识：</strong>\r\n");
            // Keywords are split on commas, and blank or whitespace-only pieces, such as those
            // from "a,,b" or a trailing comma, are skipped. Each remaining word is URL-encoded for
            // the query string and HTML-encoded for the link text, so "a b" becomes word=a+b.
            // Pieces are not trimmed: in "tea, cup" the second word keeps its leading space.
            foreach (string tagword in subtopic.SubTopicKeyWord.Split(','))
            {
                if (tagword.Trim() != "")
                    strreturn.Append("<a href=\"/" + setuppath + "iasksearch.aspx?word=" + System.Web.HttpUtility.UrlEncode(tagword) + "\" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(tagword) + "</a>&nbsp;\r\n");
            }
            strreturn.Append("</td></tr></table></div>");

            return strreturn.ToString();
        }

        /// <summary>
        /// Renders the same box as bindSubTopic(string) from a row that already holds the sub-topic
        /// columns, so no entity lookup happens. The box div also sets overflow to visible.
        /// </summary>
        public string bindSubTopic(DataRow r)
        {
            StringBuilder strreturn = new StringBuilder();
            strreturn.Append("<div class=\"tit_1\"> " + r["SubTopicTitle"] + "</div>\r\n");
            strreturn.Append("<div class=\"sub_1\">" + r["SubTopicSummary"] + "</div>"); 
            strreturn.Append("<div class=\"box_1\" style='overflow:visible;'>");
            strreturn.Append("<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            strreturn.Append("<tr>\r\n");
            strreturn.Append("<td rowspan=\"2\" valign=\"top\" class=\"pad_1\"><img src=\"" + r["SubTopicImg"] + "\" width=\"125\" height=\"125\"/></td>\r\n");
            strreturn.Append("<td valign=\"top\" class=\"pad_1 f14\">");
            // Item rows are fetched by this row's SubTopicID converted to a string.
            foreach (DataRow dr in IAsk_SubTopicItemFac.GetList("", r["SubTopicID"].ToString()).Rows)
            {
                strreturn.Append("<a href=\"" + dr["SubTopicAskLink"] + "\" target=\"_blank\">" + dr["SubTopicAskTitle"] + "</a><br/>");
            }
            strreturn.Append("</td>\r\n");
            strreturn.Append("</tr>\r\n");
            strreturn.Append("<tr>\r\n");
            strreturn.Append("<td height=\"30\" valign=\"bottom\" class=\"pad_1 f14\"><strong>相关知识：</strong>\r\n");
            // Uses the same keyword splitting and encoding as the other overload. A DBNull keyword
            // column converts to an empty string and produces no links.
            foreach (string tagword in r["SubTopicKeyWord"].ToString().Split(','))
            {
                if (tagword.Trim() != "")
                    strreturn.Append("<a href=\"/" + setuppath + "iasksearch.aspx?word=" + System.Web.HttpUtility.UrlEncode(tagword) + "\" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(tagword) + "</a>&nbsp;\r\n");
            }
            strreturn.Append("</td></tr></table></div>");

            return strreturn.ToString();
        }


       /// <summary>
       /// 获得主题在主题列表页显示方式
       /// </summary>
        public string getTopicManager(IAsk_Topic topic)
        {
            // Builds a small table with the manager's picture and a profile link under setuppath,
            // followed by the intro. The user name is URL-encoded in the href and HTML-encoded as
            // link text, and the intro is HTML-encoded as well.
            StringBuilder strreturn = new StringBuilder();
            strreturn.Append(" <div class=\"box_2 flh22\" style='overflow:visible;'>");
            strreturn.Append( "<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">");
            strreturn.Append("<tr><td width=\"81\"><img src=\"" + topic.TopicManagerPic + "\" width=\"71\"></td>");
            strreturn.Append("<td valign=\"top\"><a href=\"/" + setuppath + "userinfo.aspx?u=" + System.Web.HttpUtility.UrlEncode(topic.TopicManager) + " \" target=\"_blank\">" + System.Web.HttpUtility.HtmlEncode(topic.TopicManager) + "</a><br/>");
            strreturn.Append("</td>");
            strreturn.Append("</tr></table>");
            strreturn.Append("<br/>"+System.Web.HttpUtility.HtmlEncode(topic.TopicManagerIntro)+"</div>");
            return strreturn.ToString();

        }

        /// <summary>
        /// 获得文章列表
        /// </summary>
        public string getArtcleList(int num, int titlelength, bool haspic, string catid, int style)
        {
            int dacount = 0;

            // Runs the same query as getTopicList but always writes the plain title list. It
            // passes an empty page name to getArticleLink, while the topic lists pass topic.aspx.
            DataTable dt = Article_MstFac.GetList(num, 1, catid, "", "0", out dacount);

            if (dt.Rows.Count <= 0) return "no data";
            StringBuilder strreturn = new StringBuilder();
            DataRow dr;
            
            strreturn.Append("<ul class='artlist_ul'>\n");
            foreach (DataRow row2 in dt.Rows)
            {
                dr = row2;
                strreturn.Append("<li class='artlist_li'>");
                strreturn.Append("<span class='artlist_title'>" + getArticleLink(int.Parse(dr["ArtID"].ToString()), dr["Title"].ToString(), titlelength, "") + "</span>");
                strreturn.Append("</li>");
            }
            strreturn.Append("</ul>\n");
            return strreturn.ToString();
        }


    }


}
