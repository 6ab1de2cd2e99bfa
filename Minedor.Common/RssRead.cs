/*
 * Fetches an RSS 2.0 feed over HTTP and renders its items as a list of HTML links. Read must be
 * called first: it clears and fills the private items list, and ConvertToHTML only formats what is
 * there. Titles are HTML-encoded, and links pass through SafeLink before attribute encoding.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace Minedor.Common
{
    /// <summary>
    /// 读取 RSS 2.0 源
    /// </summary>
    public class RssRead
    {
        private string url;
        /// <summary>
        /// Each entry holds two elements: [0] is the title and [1] is the link, never null.
        /// </summary>
        private List<string[]> items = new List<string[]>();   //每项: 标题, 链接

        /// <summary>
        /// RSS 源地址
        /// </summary>
        public RssRead(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// 取得并解析RSS源,成功返回true
        /// </summary>
        public bool Read()
        {
            // The list is cleared first, so after a failed Read, ConvertToHTML outputs an empty
            // list and not the earlier feed.
            items.Clear();
            if (url == null || url.Trim() == "")
                return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                WebRequest request = WebRequest.Create(url.Trim());
                using (WebResponse response = request.GetResponse())
                {
                    doc.Load(response.GetResponseStream());
                }
                // Only documents with an rss root and a channel child are accepted, so Atom feeds
                // return false.
                XmlNode channel = doc.SelectSingleNode("/rss/channel");
                if (channel == null)
                    return false;
                foreach (XmlNode item in channel.SelectNodes("item"))
                {
                    XmlNode title = item.SelectSingleNode("title");
                    XmlNode link = item.SelectSingleNode("link");
                    // A missing title or link element becomes an empty string.
                    items.Add(new string[] { title == null ? "" : title.InnerText.Trim(), link == null ? "" : link.InnerText.Trim() });
                }
                return true;
            }
            catch
            {
                // Any network or XML error gives false, and no exception reaches the caller.
                return false;
            }
        }

        /// <summary>
        /// 前num条生成HTML链接列表: &lt;ul&gt;&lt;li&gt;&lt;a href="链接" target="_blank"&gt;标题&lt;/a&gt;&lt;/li&gt;...&lt;/ul&gt;
        /// </summary>
        public string ConvertToHTML(int num)
        {
            StringBuilder sb = new StringBuilder("<ul>");
            // num caps the count; num of zero or less, or no items, gives "<ul></ul>".
            for (int i = 0; i < items.Count && i < num; i++)
            {
                sb.Append("<li><a href=\"" + HttpUtility.HtmlAttributeEncode(SafeLink(items[i][1])) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(items[i][0]) + "</a></li>");
            }
            sb.Append("</ul>");
            return sb.ToString();
        }

        private static string SafeLink(string link)
        {
            int colon = link.IndexOf(':');
            int delim = link.IndexOfAny(new char[] { '/', '?', '#' });
            if (colon < 0 || (delim >= 0 && delim < colon))
                return link;
            string scheme = link.Substring(0, colon).ToLowerInvariant();
            return scheme == "http" || scheme == "https" ? link : "#";
        }
    }
}
