/*
 * Builds an RSS 2.0 feed from rows returned by IAskContentFac and writes it to the response.
 * Page_Load reads the optional "cid" and "count" query values, GetList fetches the first page of
 * matching rows, and buildrss20 turns each row into one item. The whole document is assembled in a
 * StringBuilder and sent as one string. Channel text comes from config, and the XML encoding name
 * comes from the "charset" app setting.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Minedor.BusFacade;
using Minedor.UICode;
using System.Text;
namespace Minedor.PortalPage
{
    public class rss20 :PageBase
    {
        /// <summary>
        /// The category filter passed to GetList; it stays an empty string when the query has no
        /// "cid".
        /// </summary>
        protected string cid = "";
        /// <summary>
        /// Number of rows requested, which is also the number of feed items at most.
        /// </summary>
        protected int count = 10;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Request["cid"] != null)
                cid = Request["cid"];
            // A non-numeric "count" makes int.Parse throw, so no feed is written.
            if (Request["count"] != null)
                count = int.Parse(Request["count"]);

            buildrss20(GetList(cid, count));
        }

        #region 构建 RSS 2.0
        private void buildrss20(DataTable dt)
        {
            // Used only as the encoding name in the XML declaration, with GB2312 unless the app
            // setting overrides it.
            string charset = "GB2312";
            if (System.Configuration.ConfigurationManager.AppSettings["charset"] != null)
            {
                charset = System.Configuration.ConfigurationManager.AppSettings["charset"];
            }
            System.Text.StringBuilder strXML = new System.Text.StringBuilder();
            strXML.Append("<?xml version=\"1.0\" encoding=\"" + charset + "\" ?>\n");
            strXML.Append("<?xml-stylesheet type=\"text/xsl\" href=\"rss.xsl\" media=\"screen\"?>\r\n");
            strXML.Append("<!-- generator=\"AskEngine askportal 2007\" -->\n");
            strXML.Append("<rss version=\"2.0\" xmlns:sns=\"" + config.WebSiteURL + "\">\n");
            strXML.Append("<channel>\n");
            strXML.Append("<title>" + config.WebSiteName + "</title>\n");
            strXML.Append("<description>" + config.WebSiteDescription + "</description>\n");
            strXML.Append("<link>" + config.WebSiteURL + "</link>\n");
            strXML.Append("<link>" + config.WebSiteURL + "</link>\n");
            strXML.Append("<lastBuildDate>" + DateTime.Now.ToUniversalTime().ToString() + "</lastBuildDate>\n");
            strXML.Append("<generator>bulid by www.askportal.example</generator>\n");
            strXML.Append("<language>zh-cn</language>\n");
            strXML.Append("<copyright>Copyright " + config.WebSiteName + " power by askhost.example</copyright>\n");
            strXML.Append("<pubDate>" + DateTime.Now.ToUniversalTime().ToString() + "</pubDate>\n");

            foreach (DataRow dr in dt.Rows)
            {
                strXML.Append("<item>\n");
                // The title is HTML-encoded and followed by the KeyName looked up from AskState,
                // giving e.g. "Title[KeyName]".
                strXML.Append("<title>" + Server.HtmlEncode(dr["AskTitle"].ToString()) + "["
                    + Minedor.BusRule.DictionaryRul.GetIAskContentStatuDictionaryByValue(dr["AskState"].ToString()).KeyName
                    + "]</title>\n");
                strXML.Append("<link>" + config.WebSiteURL + "/iaskdetail.aspx?id=" + dr["AskContentID"].ToString() + "</link>\n");
                // The CDATA section keeps the markup from formathtml unescaped; AskTitle goes in
                // here without encoding.
                strXML.Append("<description><![CDATA[<div>"
                        + dr["AskTitle"].ToString()
                        + "</div><div>"
                        + Minedor.BusRule.commRul.formathtml(dr["AskContent"].ToString())
                        + "</div>]]></description>\n");
                strXML.Append("<author>" + Server.HtmlEncode(dr["Username"].ToString()) + "</author>\n");
                strXML.Append("<comments>" + config.WebSiteURL + "/iaskdetail.aspx?id=" + dr["AskContentID"].ToString() + "</comments>\n");
                // AskTime is parsed from its string form and converted to UTC, then formatted with
                // the default culture format.
                strXML.Append("<pubDate>" + DateTime.Parse(dr["AskTime"].ToString()).ToUniversalTime().ToString()
                    + "</pubDate>\n");
                // The same detail URL serves as link, comments and guid, so each item is
                // identified by AskContentID.
                strXML.Append("<guid>" + config.WebSiteURL + "/iaskdetail.aspx?id=" + dr["AskContentID"].ToString()
                    + "</guid>\n");
                strXML.Append("</item>\n");
            }
            strXML.Append("</channel>\n");
            strXML.Append("</rss>\n");
            Response.Write(strXML.ToString());
        }
        #endregion
        private DataTable GetList(string taskCatID, int pageSize)
        {
            int totalRecordCount = 0;
            // Requests page 1 with pageSize rows, sorted by "AskTime"; the total count is returned
            // through the out value and not used.
            DataTable dt = IAskContentFac.GetList("", pageSize, 1, "", "1,2", 0, taskCatID, "AskTime", -1, "", "", false, out totalRecordCount);
            return dt;
        }
    }
}
