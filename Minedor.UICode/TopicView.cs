/*
 * Renders one topic's page. Page_Load sends visitors without a "tid" query value back to the
 * referring page or to the site root. Otherwise it loads the topic into the shared topic field.
 * The markup helpers read that field, so they depend on binddata having run first. bindsublist
 * reads the "tid" value itself.
 */
using System;
using System.Text;
using System.Web;
using Minedor.Common;
using Minedor.Entity;
using Minedor.BusRule;
using Minedor.BusFacade;
using Minedor.Builder;
using Minedor.ClassLibrary;
using Minedor.WebCtrlLib;
using System.Data;
namespace Minedor.UICode
{
    /// <summary>
    /// 专题文章列表
    /// </summary>
    public class TopicView : UIBase
    {
        protected IAsk_Topic topic;
        /// <summary>
        /// Default background colour. binddata replaces it only when the topic has a non-empty
        /// TopicColor.
        /// </summary>
        protected string color = "#FAFAC8";
        protected string head()
        {
            return head(topic.TopicTitle, topic.TopicTitle, "", "");
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["tid"] == null || Request["tid"] == "")
            {

                // With no referrer header, the redirect falls back to the install path under the
                // site root.
                Response.Redirect(Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "/" + setuppath);
            }
            else
            {

                binddata();
            }
        }
        protected string bindsublist()
        {
            StringBuilder sb = new StringBuilder();
            Article bu = new Article();
            // Sub-topics are looked up by the raw "tid" value. Article.bindSubTopic turns each row
            // into markup, appended in table order, so an empty table yields an empty string.
            DataTable dt=IAsk_SubTopicFac.GetList(Request["tid"]);
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append(bu.bindSubTopic(dr));
            }
            return sb.ToString();
        }
        protected string bindnav()
        {
            return bindnav(topic.TopicTitle);
        }

        protected string getmanager()
        {
            return new Article().getTopicManager(topic);
        }

        protected string getTopic()
        {
            // Topics with a picture get a 760-pixel-wide banner before the HTML-encoded title and
            // summary. The image URL is attribute-encoded.
            if (topic.TopicPic != "")
            {
                return "<div><img src='" + HttpUtility.HtmlAttributeEncode(topic.TopicPic) + "' width=\"760\" border=\"0\"/></div><div class=\"bnr_text\">" + HttpUtility.HtmlEncode(topic.TopicTitle) + "</b><br/>" + HttpUtility.HtmlEncode(topic.TopicSummary) + "</div>";
            }
            else
            {
                return "<div class=\"bnr_text\">" + HttpUtility.HtmlEncode(topic.TopicTitle) + "</b><br/>" + HttpUtility.HtmlEncode(topic.TopicSummary) + "</div>";
            }
        }

        private void binddata()
        {
            // Uses the same raw "tid" value that bindsublist reads.
            topic = IAsk_TopicFac.GetEntity(Request["tid"]);
            if (topic.TopicColor == null || topic.TopicColor == "")
            {
            }
            else
            {
                this.color = topic.TopicColor;
            }
        }
    }
}
