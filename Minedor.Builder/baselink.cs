/*
 * Builds HTML link, icon and page-head snippets for the site's pages, putting the
 * virtual-directory prefix held in setuppath in front of every root-relative URL. The constructor
 * resolves that prefix and the template folder once, caching both in HttpContext Application
 * state, so it needs a current HTTP request to run. The link methods shorten display text with
 * commRul.subtitle or commRul.subcat, and most of them catch any exception and return an empty
 * string instead. BuildHead puts together the doctype, stylesheet, title, meta tags, RSS link and
 * script includes from SystemConfig, AppSettings and the cached paths.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using Minedor.BusRule;

namespace Minedor.Builder
{
    /// <summary>
    /// 所有连接地址都需要用这个类进行扩展，这样以后要改相应的地址方便
    /// </summary>
    public class baselink : _buildhtmlinterface
    {
        /// <summary>
        /// Prefix placed right after the leading slash of each URL, so a value of "minedor/" yields
        /// "/minedor/Rumery.aspx?id=5". When it is empty, the URLs start at the site root.
        /// </summary>
        public string setuppath = "";
        /// <summary>
        /// Each instance creates its own SystemConfig, and it supplies HtmlPath and the site name,
        /// meta, description and URL used below.
        /// </summary>
        SystemConfig config = new SystemConfig();
        /// <summary>
        /// Root-relative folder of the active template; BuildHead adds "/style/css.css" to it for
        /// the stylesheet link.
        /// </summary>
        string templatePath = "";

        /// <summary>
        /// The Application entry is checked first, then AppSettings, and setuppath stays empty if
        /// neither is set. templatePath is derived from whatever setuppath holds at this point, so
        /// the order of the two blocks matters.
        /// </summary>
        public baselink()
        {
            //
            //使用setuppath为virtualdir路径如：/minedor/
            //
            if (System.Web.HttpContext.Current.Application["setuppath"] != null)
                setuppath = System.Web.HttpContext.Current.Application["setuppath"].ToString();
            else
                if (ConfigurationManager.AppSettings["setuppath"] != null && ConfigurationManager.AppSettings["setuppath"] != "")
                {
                    // Only a non-empty AppSettings value is cached, so an unset setting is read
                    // again on every construction.
                    setuppath = ConfigurationManager.AppSettings["setuppath"];
                    System.Web.HttpContext.Current.Application["setuppath"] = setuppath;
                }
            if (System.Web.HttpContext.Current.Application["templatePath"] != null)
                templatePath = System.Web.HttpContext.Current.Application["templatePath"].ToString();
            else
            {
                // Computed once per application; with setuppath "minedor/" and a TepUrl of "blue"
                // this yields "/minedor/template/blue". A later change to the default template is
                // not picked up while the Application entry exists.
                templatePath = "/" + setuppath + "template/" + Minedor.BusFacade.TemplateFac.GetDefaultFloarEntity().TepUrl;
                System.Web.HttpContext.Current.Application["templatePath"] = templatePath;
            }
        }
        #region 连接函数

        /// <summary>
        /// The title is cut to titlelength by commRul.subtitle and the id fills {1} in the query
        /// string. setuppath is joined into the format string itself, so a brace in it makes
        /// string.Format throw, and the catch then returns "".
        /// </summary>
        public string getRummeryLink(string Rummeryid, string RumeryTitle, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "Rumery.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(RumeryTitle, titlelength), Rummeryid);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Follows the same pattern as getRummeryLink, pointing at Scenery.aspx; the tieba, cate,
        /// trip and diytrip methods below differ only in the page name.
        /// </summary>
        public string getSceneryLink(string Sceneryid, string Scenerytitle, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "Scenery.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(Scenerytitle, titlelength), Sceneryid);
            }
            catch
            {
                return "";
            }
        }
        public string getTiebaLink(string TiebaID, string TiebaTitle, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "tieba.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(TiebaTitle, titlelength), TiebaID);
            }
            catch
            {
                return "";
            }
        }
        public string getCateLink(string CateID, string CateTitle, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "cate.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(CateTitle, titlelength), CateID);
            }
            catch
            {
                return "";
            }
        }
        public string getTripLink(string TripID, string TripTitle, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "trip.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(TripTitle, titlelength), TripID);
            }
            catch
            {
                return "";
            }
        }
        public string getDiyTripLink(string DiyID, string Title, int titlelength)
        {
            try
            {
                return string.Format("<a href='/" + setuppath + "diytrip.aspx?id={1}' target='_blank'>{0}</a>", commRul.subtitle(Title, titlelength), DiyID);
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Asks are linked to a static HTML file instead of a page, so the entity is loaded to get
        /// its AskTime. For example, an id of "AB12" gives HtmlPath + six-digit year-month folder +
        /// "/qab12.html". Any exception, including one from the lookup, yields "".
        /// </summary>
        public string getAskLink(string askid, string asktitle, int titlelength)
        {
            try
            {
                Minedor.Entity.IAskContent IAC = Minedor.BusFacade.IAskContentFac.GetEntity(askid);
                string path = config.HtmlPath + IAC.AskTime.ToString("yyyyMM") + "/q" + askid.ToLower() + ".html";
                return string.Format("<a href='/" + setuppath + path + "' target='_blank'>{0}</a>", commRul.subtitle(asktitle, titlelength));
            }
            catch
            {
                return "";
            }
        }
        public string getAskCatLink(string catid, string catname, int titlelength)
        {
            try
            {
                // Unlike the other links, this one opens in the same window and shortens the text
                // with subcat; the format arguments are in reverse order, with {0} for the id and
                // {1} for the name.
                return string.Format("<a href='/" + setuppath + "Iasklist.aspx?cid={0}'>{1}</a>", catid, commRul.subcat(catname, titlelength));
            }
            catch
            {
                return "";
            }
        }
        public string getAskCatLink(string catid, int titlelength)
        {
            // Looks up the category name by id. This call is outside any try block, so a failing
            // lookup throws to the caller instead of returning "".
            return getAskCatLink(catid, Minedor.BusFacade.Iask_CatFac.GetEntity(catid).IaskCatName, titlelength);
        }
        public string getUserLink(string userid, string username, int titlelength)
        {
            try
            {
                // The username is URL-encoded for the query string and shortened by subcat for the
                // visible text; userid does not appear in the output.
                return string.Format("<a href='/" + setuppath + "userinfo.aspx?u={0}'target='_blank'>{1}</a>", HttpContext.Current.Server.UrlEncode(username), commRul.subcat(username, titlelength));
            }
            catch
            {
                return "";
            }
        }
        public string getUserLink(string username, int titlelength)
        {
            try
            {
                // Built by concatenation instead of string.Format, so the braces case from the
                // Format-based methods does not apply here.
                return "<a href='/" + setuppath + "userinfo.aspx?u=" + HttpContext.Current.Server.UrlEncode(username) + "' target='_blank'>" + commRul.subcat(username, titlelength) + "</a>";
            }
            catch
            {
                return "";
            }
        }
        public string getUserHead(string username, string headpic)
        {
            // This method has no try block, so a null headpic throws on Trim. A blank or
            // whitespace-only headpic falls back to "~no_photo.jpg" in the headpic folder.
            return "<a href='/" + setuppath + "userinfo.aspx?u=" + HttpContext.Current.Server.UrlEncode(username) + "' target='_blank'><img id=\"headpic\" src=\"/" + setuppath + "headpic/" + ((headpic.Trim() == "") ? "~no_photo.jpg" : headpic.Trim()) + "\"  class=\"headpic\"/></a>";
        }

        public string getExpertHead(string username, string headpic)
        {
            // Unlike getUserHead, a non-blank headpic here is a path relative to setuppath and not
            // a file name inside headpic/; only the fallback image includes the folder.
            return "<a href='/" + setuppath + "poweruserdetail.aspx?u=" + HttpContext.Current.Server.UrlEncode(username) + "' target='_blank'><img id=\"headpic\" src=\"/" + setuppath + ((headpic.Trim() == "") ? "headpic/~no_photo.jpg" : headpic.Trim()) + "\"  class=\"headpic\"/></a>";
        }
        public string getpowerUserLink(string username, int titlelength)
        {
            try
            {
                // The markup from Expert.getExpertPic is placed in front of the shortened name
                // inside the same anchor, and it is joined into the format string.
                return string.Format("<a href='/" + setuppath + "poweruserdetail.aspx?u={0}'target='_blank'>" + Expert.getExpertPic(setuppath, username) + "{1}</a>", HttpContext.Current.Server.UrlEncode(username), commRul.subcat(username, titlelength));
            }
            catch
            {
                return "";
            }
        }
        public string getUsershareLink(string id, string title, int titlelength)
        {
            try
            {
                // Passing an empty type makes getUsersharePic fall through to the generic
                // "oth.gif" icon.
                return getUsershareLink(id, title, titlelength, "");
            }
            catch
            {
                return "";
            }
        }
        public string getUsershareLink(string id, string title, int titlelength, string type)
        {
            try
            {
                // The icon for the file type comes before the shortened title inside the anchor;
                // the id fills {0}.
                return string.Format("<a href='/" + setuppath + "usersharedetail.aspx?id={0}'>" + getUsersharePic(type) + "{1}</a>", id, commRul.subtitle(title, titlelength));
            }
            catch
            {
                return "";
            }
        }
        private string getUsersharePic(string type)
        {
            // The default icon covers every type not listed. Matching is case-sensitive, so "jpg"
            // maps to img.gif but "JPG" gets oth.gif.
            var varUseFileType = "oth.gif";
            switch (type)
            {
                case "mp3":
                    varUseFileType = "aud.gif";
                    break;
                case "doc":
                    varUseFileType = "doc.gif";
                    break;
                case "rar":
                    varUseFileType = "rar.gif";
                    break;
                case "exe":
                    varUseFileType = "exe.gif";
                    break;
                case "fla":
                    varUseFileType = "fla.gif";
                    break;
                // gif, jpg and png all share the single image icon.
                case "gif":
                    varUseFileType = "img.gif";
                    break;
                case "jpg":
                    varUseFileType = "img.gif";
                    break;
                case "png":
                    varUseFileType = "img.gif";
                    break;
                case "pdf":
                    varUseFileType = "pdf.gif";
                    break;
                case "ppt":
                    varUseFileType = "ppt.gif";
                    break;
            }
            return "<img src='/" + setuppath + "images/1/" + varUseFileType + "' align='absmiddle' border='0' >";
        }
        /// <summary>
        /// 提问状态图片
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string getAskStatePic(int state)
        {
            // 0 means not approved, 1 means still open, 2 means solved, and any other value,
            // negative ones included, is shown as ended.
            if (state == 0)
                return "<img src='/" + setuppath + "images/icn_nopass.gif' alt='未审核通过'>";
            else if (state == 1)
                return "<img src='/" + setuppath + "images/icn_time.gif' alt='提问中'>";
            else if (state == 2)
                return "<img src='/" + setuppath + "images/icn_ok.gif' alt='已解决'>";
            else
                return "<img src='/" + setuppath + "images/icn_cancel.gif' alt='已结束'>";

        }
        public string moneypic()
        {
            return "<img src='/" + setuppath + "images/icn_ps.gif'/>";
        }
        public string getArticleLinkpic(int artid, string arttitle, string artimg, string path)
        {
            // A null or empty path falls back to the article view page, the same default that
            // getArticleLink applies.
            if (path == null || path == "")
                path = "articleview.aspx";
            // With no image the method returns a text link cut to 100 characters. A null artimg
            // throws here because Trim is called on it.
            if ((artimg.Trim() == ""))
            {
                return getArticleLink(artid, arttitle, 100, path);
            }
            else
            {
                // The title and image URL are HTML-encoded, and single quotes are also replaced
                // with &#39;, because these attributes are delimited by single quotes.
                return "<a href='/" + setuppath + ((path)) + "?artid=" + artid + "' target='_blank' title='" + HttpUtility.HtmlEncode(arttitle).Replace("'", "&#39;") + "'><img src='" + HttpUtility.HtmlEncode(artimg).Replace("'", "&#39;") + "' border='0'/></a>";
            }
        }
        public string getTopicLinkpic(string artid, string arttitle, string artimg)
        {
            // The page is fixed to topicview.aspx, and the id goes in a tid parameter instead of
            // artid.
            string path = "topicview.aspx";
            if ((artimg.Trim() == ""))
            {
                return getTopicLink(artid, arttitle, 100);
            }
            else
            {
                return "<a href='/" + setuppath + ((path)) + "?tid=" + artid + "' target='_blank' title='" + HttpUtility.HtmlEncode(arttitle).Replace("'", "&#39;") + "'><img src='" + HttpUtility.HtmlEncode(artimg).Replace("'", "&#39;") + "' border='0'/></a>";
            }
        }
        public string getArticleLink(int artid, string arttitle, int titlelength, string path)
        {
            if (path == null || path == "")
                path = "articleview.aspx";
            // Like getTopicLink, this has no try block, so an exception from subtitle reaches the
            // caller.
            return "<a href='/" + setuppath + ((path)) + "?artid=" + artid + "' target='_blank'>" + commRul.subtitle(arttitle, titlelength) + "</a>";
        }
        public string getTopicLink(string artid, string arttitle, int titlelength)
        {
            string path = "topicview.aspx";
            return "<a href='/" + setuppath + ((path)) + "?tid=" + artid + "' target='_blank'>" + commRul.subtitle(arttitle, titlelength) + "</a>";
        }
        #endregion
        /// <summary>
        /// 返回标准的web头部
        /// </summary>
        /// <param name="title"></param>
        /// <param name="keywords"></param>
        /// <param name="rsslink"></param>
        /// <param name="othermeta"></param>
        /// <returns></returns>
        public string BuildHead(string title, string keywords, string rsslink, string othermeta)
        {
            StringBuilder headStr = new StringBuilder();
            headStr.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\">\n");
            headStr.Append("<link href=\"" + templatePath +"/style/css.css\" rel=\"stylesheet\" type=\"text/css\">\n");
            // A null or empty title gives just the site name; otherwise the result is
            // "SiteName--title".
            if ((title == null) || (title == ""))
            {
                headStr.Append("<title>" + config.WebSiteName + "</title>\n");
            }
            else
            {
                headStr.Append("<title>" + config.WebSiteName + "--" + title + "</title>\n");
            }
            string charset = "GB2312";
            // Any non-null setting replaces GB2312, so an empty string in AppSettings would
            // produce an empty charset.
            if (ConfigurationManager.AppSettings["charset"] != null) charset = ConfigurationManager.AppSettings["charset"];
            headStr.Append("<Meta http-equiv=\"Content-Type\" Content=\"text/html; Charset=" + charset + "\">\n");

            headStr.Append("<Meta name=\"Robots\" Content=\"All\">\n");
            if ((keywords == null) || (keywords == ""))
            {
                // The site-wide meta keywords are used only when the caller gives none.
                headStr.Append("<Meta name=\"keywords\" Content=\"" + config.WebSiteMeta + "\">\n");
            }
            else
            {
                headStr.Append("<Meta name=\"keywords\" Content=\"" + keywords + "\">\n");
            }
            headStr.Append("<Meta name=\"Abstrat\" Content=\"The website was designed by minedor\">\n");
            headStr.Append("<Meta name=\"description\" Content=\"" + config.WebSiteDescription + "\">\n");
            // othermeta is appended as is, with no newline added; a null value appends nothing.
            headStr.Append(othermeta);
            if ((rsslink == null) || (rsslink == ""))
            {
                // With no rsslink, the feed points to rss20.aspx under WebSiteURL; otherwise
                // rsslink is taken as relative to that URL.
                headStr.Append("<link rel=\"alternate\" href=\"" + config.WebSiteURL + "/rss20.aspx\" type=\"application/rss+xml\" title=\"RSS 2.0\">\n");
            }
            else
            {
                headStr.Append("<link rel=\"alternate\" href=\"" + config.WebSiteURL + "/" + rsslink + "\" type=\"application/rss+xml\" title=\"RSS 2.0\">\n");
            }
            // The askpath variable is written before the two script includes, so code in them that
            // runs while loading can already read the prefix.
            headStr.Append("<script>var askpath='" + setuppath + "';</script>\n");
            headStr.Append("<script src=\"/" + setuppath + "js/rungoorequest.js\"></script>\n");
            headStr.Append("<script src=\"/" + setuppath + "js/js.js\"></script>\n");
            return headStr.ToString();
        }

        /// <summary>
        /// 返回标准的web头部
        /// </summary>
        /// <returns></returns>
        protected string BuildDefaultHead()
        {
            // Empty arguments select each default in BuildHead: the bare site name as title, the
            // site meta keywords, no extra meta and the rss20.aspx feed.
            return BuildHead("", "", "", "");
        }
    }
}
