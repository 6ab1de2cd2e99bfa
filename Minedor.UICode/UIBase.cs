/*
 * Serves as the base of the site's user controls, giving each one the signed-in user, cached site
 * settings and a set of HTML-building helpers. The constructor resolves setuppath, cookiepath,
 * indextxt and templatePath. Each comes from Application state, or else from appSettings or the
 * default template, and is then written back to Application. After that it reads the forms-auth
 * user name and login flag and loads the matching User_Mst. It also tracks online members in a
 * shared ArrayList, registers client scripts on the hosting page, and forwards the template-style
 * list and link helpers to Minedor.Builder objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using Minedor.ClassLibrary;
using Minedor.Common;
using Minedor.Entity;
using Minedor.BusFacade;
using Minedor.BusRule;
using System.Data;
using System.Configuration;
namespace Minedor.UICode
{
    public class UIBase : UserControl
    {
        protected User_Mst user;
        protected string username = "";
        protected bool isLogin = false;
        /// <summary>
        /// Assigned here and again in the constructor, so the constructor's value is the one used.
        /// </summary>
        protected string appUrl = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
        protected string templatePath = "template/";
        /// <summary>
        /// Not set by the constructor; it keeps this root-relative default.
        /// </summary>
        protected string templatelistPath = "/template/";
        protected Minedor.BusRule.SystemConfig config = new SystemConfig();
        /// <summary>
        /// Not set anywhere shown; Getcuronline reads Application state instead.
        /// </summary>
        protected int curonline = 0;

        protected string setuppath = "";
        protected string indextxt = "";
        protected string cookiepath = "";
        public UIBase()
        {
            // setuppath is resolved first because bindnav, getAskStatePic and the default
            // templatePath all embed it.
            if (HttpContext.Current.Application["setuppath"] != null)
                this.setuppath = HttpContext.Current.Application["setuppath"].ToString();
            else
            {
                // A missing or empty setting leaves the field at "" and is not cached, so the next
                // request repeats the lookup.
                if (ConfigurationManager.AppSettings["setuppath"] != null && ConfigurationManager.AppSettings["setuppath"] != "")
                {
                    setuppath = ConfigurationManager.AppSettings["setuppath"];
                    HttpContext.Current.Application["setuppath"] = setuppath;
                }
            }
            if (HttpContext.Current.Application["cookiepath"] != null)
                this.cookiepath = HttpContext.Current.Application["cookiepath"].ToString();
            else
            {
                if (ConfigurationManager.AppSettings["cookiepath"] != null && ConfigurationManager.AppSettings["cookiepath"] != "")
                {
                    cookiepath = ConfigurationManager.AppSettings["cookiepath"];
                    HttpContext.Current.Application["cookiepath"] = cookiepath;
                }
            }
            if (HttpContext.Current.Application["indextxt"] != null)
                this.indextxt = HttpContext.Current.Application["indextxt"].ToString();
            else
            {
                if (ConfigurationManager.AppSettings["indextxt"] != null && ConfigurationManager.AppSettings["indextxt"] != "")
                {
                    indextxt = ConfigurationManager.AppSettings["indextxt"];
                    HttpContext.Current.Application["indextxt"] = indextxt;
                }
            }
            // The key is shared with PageBase, so whichever class caches first fixes the value for
            // both. A template URL ending in "tpl/" would yield "/" + setuppath + "template/tpl/".
            if (HttpContext.Current.Application["templatePath"] != null)
                this.templatePath = HttpContext.Current.Application["templatePath"].ToString();
            else
            {
                this.templatePath = "/" + this.setuppath+"template/" + TemplateFac.GetDefaultFloarEntity().TepUrl;
                HttpContext.Current.Application["templatePath"] = this.templatePath;
            }
            this.username = FormsAuthHandle.GetUsername();
            this.isLogin = FormsAuthHandle.IsAuthUser();
            this.appUrl = Minedor.WebCtrlLib.FileClass.GetApplicationPath();
            // Runs for anonymous visitors too; username is then "" and CheckAdminLogin rejects the
            // result through user.IsEmpty.
            this.user = User_MstFac.GetEntity(this.username);
        }
        protected string bindnav(string catName)
        {
            // Produces a home link at the site root plus the indextxt prefix, then the caller's
            // crumb text, which is inserted without encoding so it may carry its own links.
            return "<a href='/" + setuppath + "'>" + indextxt + "首页</a>&nbsp;&gt;&gt;&nbsp;" + catName;
        }
        protected string getAskStatePic(int state)
        {
            // States 0, 1 and 2 select the not-approved, asking and solved icons; every other
            // value gets the ended icon.
            if (state == 0)
                return "<img src='/" + setuppath + "images/icn_nopass.gif' alt='未审核通过'>";
            else if (state == 1)
                return "<img src='/" + setuppath + "images/icn_time.gif' alt='提问中'>";
            else if (state == 2)
                return "<img src='/" + setuppath + "images/icn_ok.gif' alt='已解决'>";
            else
                return "<img src='/" + setuppath + "images/icn_cancel.gif' alt='已结束'>";
        }
        protected int Getcuronline()
        {
            // Reports 1 when no count has been stored yet, so the current visitor is always
            // counted.
            if (Application["onlineuser"] == null)
            { return 1; }
            else
                return (int)Application["onlineuser"];
        }
        protected int GetcuronlineMember()
        {
            // Counts the shared member list, or reports 0 before the first member has been added.
            if (Application["onlinemember"] == null)
            { return 0; }
            else
                return ((ArrayList)Application["onlinemember"]).Count;
        }
        protected void AddonlineMember()
        {
            if (username != "")
            {
                // The shared list is read and changed by concurrent requests, so the duplicate
                // check and add run under the lock, and the finally block always releases it.
                Application.Lock();
                try
                {
                    if (Application["onlinemember"] != null)
                    {
                        if (!((ArrayList)Application["onlinemember"]).Contains(username) && username != "")
                            ((ArrayList)Application["onlinemember"]).Add(username);
                    }
                    else
                    { Application.Add("onlinemember", new ArrayList()); ((ArrayList)Application["onlinemember"]).Add(username); }
                }
                finally
                {
                    Application.UnLock();
                }
            }
        }
        /// <summary>
        /// Removing a name that is not in the list does nothing. When the list does not exist yet,
        /// an empty one is created so later calls find it.
        /// </summary>
        protected void RemoveonlineMember(string uname)
        {
            Application.Lock();
            try
            {
                if (Application["onlinemember"] != null)
                {
                    ((ArrayList)Application["onlinemember"]).Remove(uname);
                }
                else
                { Application.Add("onlinemember", new ArrayList()); }
            }
            finally
            {
                Application.UnLock();
            }
        }
        protected void Showerror(int errorid)
        {
            // The relative URL resolves against the current request path; Redirect ends the
            // response.
            HttpContext.Current.Response.Redirect("sysinfo.aspx?id=" + errorid);
        }
        protected void Showerror(int errorid, string aid)
        {
            // A null aid omits the parameter. The aid value is appended as given, so callers must
            // encode it themselves.
            if (aid == null)
                HttpContext.Current.Response.Redirect("sysinfo.aspx?id=" + errorid);
            else
                HttpContext.Current.Response.Redirect("sysinfo.aspx?id=" + errorid + "&aid=" + aid);
        }
        protected int GetUserCount()
        {
            return User_MstFac.countUser(-1);
        }
        protected void RegClientAlert(string message)
        {
            ClientScriptManager cs = this.Page.ClientScript;
            Type csType = this.Page.GetType();
            // JavaScriptStringEncode escapes quotes and line breaks so the message cannot end the
            // alert string early. Every call uses the key "alert" with the page type, so only the
            // first alert registered in a request is emitted.
            cs.RegisterStartupScript(csType, "alert", "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(message) + "')</script>");
        }
        protected void RegClientScript(string script)
        {
            ClientScriptManager cs = this.Page.ClientScript;
            Type csType = this.Page.GetType();
            // The script must carry its own script tags. The fixed key "all" means a second call
            // in the same request is ignored.
            cs.RegisterStartupScript(csType, "all", script);
        }
        protected void RegClientScript(string key, string script)
        {
            ClientScriptManager cs = this.Page.ClientScript;
            Type csType = this.Page.GetType();
            // Skips registration when a script is already recorded under this key, so repeated
            // calls add it once.
            if (!cs.IsStartupScriptRegistered(key))
                cs.RegisterStartupScript(csType, key, script);
        }
        protected string getUsesrMsgNoRead()
        {
            // For example, 5 unread messages become "(5)"; zero or a negative count becomes an
            // empty string.
            int count = User_MsgFac.CountUserNoRead(username);
            if (count > 0)
            {
                return "(" + count + ")";
            }
            else
                return "";
        }
        /// <summary>
        /// 取得当前日期
        /// </summary>
        /// <param name="isShowWeek">显示周几</param>
        /// <returns>输出日期</returns>
        protected string GetDate(bool isShowWeek)
        {
            // The date always uses the server's local time and the year-month-day pattern, wrapped
            // in an orange span.
            string Back = "<span style='color:#F55E03'>" + DateTime.Now.ToString("yyyy年MM月dd日") + "</span>";
            if (isShowWeek)
            {
                // Each DayOfWeek name maps to its Chinese weekday label, for example Monday
                // becomes "星期一"; the switch covers all seven values.
                switch (DateTime.Now.DayOfWeek.ToString())
                {
                    case "Sunday": Back += "&nbsp;&nbsp;星期日"; break;
                    case "Monday": Back += "&nbsp;&nbsp;星期一"; break;
                    case "Tuesday": Back += "&nbsp;&nbsp;星期二"; break;
                    case "Wednesday": Back += "&nbsp;&nbsp;星期三"; break;
                    case "Thursday": Back += "&nbsp;&nbsp;星期四"; break;
                    case "Friday": Back += "&nbsp;&nbsp;星期五"; break;
                    case "Saturday": Back += "&nbsp;&nbsp;星期六"; break;
                }
            }
            return Back;
        }
        /// <summary>
        /// 输出广告
        /// </summary>
        protected string GetAdver(string word)
        {
            // A null or blank keyword is replaced by the default search term, so an advert query
            // is always made.
            if (word == null || word.Trim() == "")
            {
                word = "示例爱问系统";
            }
            ArrayList arywords = new ArrayList();
            // The call also returns, through arywords, the words to highlight in the matched
            // adverts.
            DataTable dt = IAskContentFac.GetAdver(word, 5, config.UseCharSplit, out arywords);
            StringBuilder resultsb = new StringBuilder();
            // When this site check fails, a fixed vendor advert is placed before any matched ones.
            if (!commRul.checkWebSite())
            {
                resultsb.Append(string.Format("<div class='advertitle'><a href='{0}' class='tab01'>{1}</a></div><div class='advertext'>{2}</div><div class='adverurl'>{0}</div>", "http://www.askvendor.example", "专业<font color='red'>爱问系统</font>提供商", "<font color='red'>示例系统</font>为您的web2.0网站注入活力.提供爱问.换客.威客系统平台"));
            }
            if (dt.Rows.Count > 0)
            {
                // Truncates and highlights the text columns in place before they are formatted
                // below.
                bindtext(dt, arywords);
                foreach (DataRow dr in dt.Rows)
                {
                    // The format puts AdverTitle in both the link target and the URL line,
                    // AdverText as the link text, and Remark as the body text.
                    resultsb.Append(string.Format("<div class='advertitle'><a href='{0}' class='tab01'>{1}</a></div><div class='advertext'>{2}</div><div class='adverurl'>{0}</div>", dr["AdverTitle"].ToString(), dr["AdverText"].ToString(), dr["Remark"].ToString()));
                }
                return resultsb.ToString();
            }
            else
                return resultsb.ToString();
        }
        protected string getCatName(string catid)
        {
            // An empty id or "000000" means all categories; an unknown id whose entity has a null
            // name gives "".
            if (catid == "" || catid == "000000")
                return "所有提问";
            else
            {
                string catname = Iask_CatFac.GetEntity(catid).IaskCatName;
                if (catname != null)
                    return catname;
                else
                    return "";
            }
        }
        private void bindtext(DataTable dt, ArrayList ary)
        {
            foreach (DataRow dr in dt.Rows)
            {
                StringBuilder sb;
                // AdverText is cut to 100 characters and Remark to 500 before highlighting, so the
                // added font tags do not count toward those limits.
                sb = new StringBuilder(commRul.subtitle(dr["AdverText"], 100));
                replaceText(ary, sb);
                // Writing back into the DataTable lets GetAdver read the highlighted text from the
                // same rows.
                dr["AdverText"] = sb.ToString();
                sb = new StringBuilder(commRul.subtitle(dr["Remark"], 500));
                replaceText(ary, sb);
                dr["Remark"] = sb.ToString();
            }
        }
        private void replaceText(ArrayList ary, StringBuilder tempchar)
        {
            // Every element of the list must be a string, or the foreach cast throws. Each word's
            // occurrences are wrapped in dark-red font tags, one word after another.
            foreach (string word in ary)
            {
                tempchar.Replace(word, "<font color='#c60a00'>" + word + "</font>");
            }
        }
        protected bool CheckAdminLogin()
        {
            // Every condition must hold: a name, an authenticated ticket, a found user, the admin
            // flag, and forms-auth user data equal to "adminlogin".
            if (username == "" || !isLogin || user.IsEmpty)
                return false;
            if (!user.IsAdmin)
                return false;
            if (FormsAuthHandle.GetUserData() == "adminlogin")
            { return true; }
            return false;
        }
        protected bool CheckRight(string right)
        {
            // Permission lookup happens only for an admin login; everyone else is denied without a
            // query.
            if (CheckAdminLogin())
                return User_RightFac.IsRightByUser(user.Username, right);
            else
                return false;
        }

        #region 模块仿dzz调用
        /// <summary>
        /// Each helper in this region creates a new builder object per call and returns its HTML
        /// unchanged.
        /// </summary>
        protected string getLink(int num, short showtype, int colomCount)
        {
            Minedor.Builder.Links bll = new Minedor.Builder.Links();
            return bll.getLink(num, showtype, colomCount);
        }
        protected string getcatlist(int num, int snum, int titlelength)
        {
            Minedor.Builder.IAskCat bll = new Minedor.Builder.IAskCat();
            return bll.getcatlist(num, snum, titlelength);
        }
        protected string getAskLink(string askid, string asktitle, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getAskLink(askid, asktitle, titlelength);
        }
        protected string getAskCatLink(string catid, string catname, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getAskCatLink(catid, catname, titlelength);
        }
        protected string getAskCatLink(string catid, int titlelength)
        {
            // Looks up the category name from its id before building the link.
            return getAskCatLink(catid, Minedor.BusFacade.Iask_CatFac.GetEntity(catid).IaskCatName, titlelength);
        }
        protected string getUserLink(string userid, string username, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getUserLink(userid, username, titlelength);
        }
        protected string getUserLink(string username, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getUserLink(username, titlelength);
        }
        protected string getpowerUserLink(string username, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getpowerUserLink(username, titlelength);
        }
        protected string getUsershareLink(string id, string title, int titlelength)
        {
            Minedor.Builder.baselink blink = new Minedor.Builder.baselink();
            return blink.getUsershareLink(id, title, titlelength);
        }
        protected string head(string title, string keywords, string rsslink, string othermeta)
        {
            // The assignment compiles only because IAskContent derives from baselink; BuildHead is
            // reached through that subtype.
            Minedor.Builder.baselink blink = new Minedor.Builder.IAskContent();
            return blink.BuildHead(title, keywords, rsslink, othermeta);
        }
        protected string head()
        {
            // Builds the head with an empty title, empty keywords, no RSS link and no extra meta
            // tags.
            return head("", "", "", "");
        }
        protected string iasklist(int num, string askusername, string answerusername, string powerusername, int titlelength,int catnamelength, string catid, string state, string ordercolom, bool istitle, bool isdesc,short style)
        {
            Minedor.Builder.IAskContent bll = new Minedor.Builder.IAskContent();
            return bll.iasklist(num, askusername, answerusername, powerusername, titlelength, catnamelength, catid, state, ordercolom,istitle,isdesc,style);
        }
        protected string userlist(int num, int namelength, string orderColum, bool isintro, bool isdesc, int style)
        {
            Minedor.Builder.Users bll = new Minedor.Builder.Users();
            return bll.userlist(num, namelength, orderColum, isintro, isdesc, style);
        }
        protected string UserpointSort(int num, int namelength, int type, int style)
        {
            Minedor.Builder.Users bll = new Minedor.Builder.Users();
            return bll.UserpointSort(num, namelength, type, style);
        }
        protected string PowerUserList(int num, int namelength, bool isintro, string bestclass,int style)
        {
            Minedor.Builder.Expert bll = new Minedor.Builder.Expert();
            return bll.PowerUserList(num, namelength, isintro, bestclass, style);
        }
        protected string getUserShare(int num, bool istitle, string uname, int titlelength, int style)
        {
            Minedor.Builder.UserShare bll = new Minedor.Builder.UserShare();
            return bll.getUserShare(num, istitle, uname, titlelength, style);
        }
        protected string getArtList(int num, int titlelength, bool haspic, string catid, int style)
        {
            Minedor.Builder.Article bll = new Minedor.Builder.Article();
            return bll.getArtcleList(num, titlelength, haspic, catid, style);
        }
        protected string getTopicList(int num, int titlelength, bool haspic, string catid, int style)
        {
            Minedor.Builder.Article bll = new Minedor.Builder.Article();
            return bll.getTopicList(num, titlelength, haspic, catid,style);
        }
        #endregion

    }
}
