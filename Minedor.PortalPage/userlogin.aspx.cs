/*
 * Serves the portal's AJAX calls and one form post, picking a handler from the "act" query value.
 * Page_Load maps that value through a shared name-to-index table and switches on the index. Most
 * branches send their reply as a string array through an AjaxXML writer. The vote branches write
 * plain text instead, and the comment-post branch redirects. The private helpers build HTML
 * fragments: question search results, paged comment lists with a posting form, category select
 * boxes and keyword-highlighted ads. Sent-back fragments start with the caller's "objspan" value,
 * and the add-comment form these helpers emit posts back to this same page.
 */
namespace Minedor.PortalPage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Xml;
    using Minedor.BusFacade;
    using Minedor.BusRule;
    using Minedor.Common;
    using Minedor.Entity;
    using Minedor.UICode;
    using Minedor.WebCtrlLib;

    public class AjaxPor_userLogin : PageBase
    {
        /// <summary>
        /// Maps each supported "act" name to its switch index. It is static, so the first request
        /// that carries an "act" value builds it and every later request on the same app domain
        /// reuses it.
        /// </summary>
        private static Dictionary<string, int> actionIndexes;
        /// <summary>
        /// Reply writer for the current request. Page_Load creates it before dispatch, so every
        /// handler that calls Re can rely on it.
        /// </summary>
        private AjaxXML axml;
        private XmlDocument x;

        /// <summary>
        /// Runs only on the first load, not on a postback. A missing "act" or a name not in the
        /// table ends the request with no output. Numeric query values such as pagesize, pageindex,
        /// type, leval and num go through int.Parse, so a missing or non-numeric value throws
        /// instead of falling back to a default; the two exceptions are apptype and num, which are
        /// checked for null first.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                int num;
                this.axml = new AjaxXML();
                // The writer's encoding changes only when a "charset" app setting exists;
                // otherwise AjaxXML keeps its own default.
                if (ConfigurationManager.AppSettings["charset"] != null)
                {
                    this.axml.Encoding = ConfigurationManager.AppSettings["charset"];
                }
                string index = base.Request["act"];
                if (index != null)
                {
                    Dictionary<string, int> dictionary;
                    // Lazy build: the table is filled into a local dictionary first and assigned
                    // to the static field only once it is complete.
                    if (actionIndexes == null)
                    {
                        dictionary = new Dictionary<string, int>(13);
                        dictionary.Add("chklogin", 0);
                        dictionary.Add("login", 1);
                        dictionary.Add("chkusername", 2);
                        dictionary.Add("chkemail", 3);
                        dictionary.Add("getvote", 4);
                        dictionary.Add("voteyes", 5);
                        dictionary.Add("voteno", 6);
                        dictionary.Add("getasklist", 7);
                        dictionary.Add("getapplist", 8);
                        dictionary.Add("addapp", 9);
                        dictionary.Add("addfav", 10);
                        dictionary.Add("getcid", 11);
                        dictionary.Add("getadwords", 12);
                        actionIndexes = dictionary;
                    }
                    if (actionIndexes.TryGetValue(index, out num))
                    {
                        string[] re;
                        string username;
                        string[] values;
                        string content;
                        string temp;
                        string[] strArray3;
                        IAskContent entity;
                        IAskContent content3;
                        HttpCookie cookie;
                        string objspan;
                        string str4;
                        int pagesize;
                        int pageindex;
                        string str5;
                        switch (num)
                        {
                            case 0:
                                // The four slots are a logged-in flag, the user's EPoint, the user
                                // name and the unread message count. An anonymous caller gets
                                // "false" followed by three empty strings, so the client always
                                // receives four values.
                                re = new string[] { "false", "", "", "" };
                                if (base.isLogin)
                                {
                                    re[0] = "true";
                                    re[1] = base.user.EPoint.ToString();
                                    re[2] = base.username;
                                    re[3] = User_MsgFac.CountUserNoRead(base.username).ToString();
                                }
                                this.axml.Re(re);
                                return;

                            case 1:
                                return;

                            // Passes User_MstRul.checkUserName's array through to the client
                            // unchanged.
                            case 2:
                                username = base.Request["username"];
                                values = User_MstRul.checkUserName(username);
                                this.axml.Re(values);
                                return;

                            case 3:
                                temp = base.Request["mail"];
                                // The reply is the inverse of checkUserMail: when that check
                                // returns true, the client receives "false", otherwise "true".
                                strArray3 = new string[1];
                                strArray3[0] = "true";
                                if (User_MstRul.checkUserMail(temp))
                                {
                                    strArray3[0] = "false";
                                }
                                this.axml.Re(strArray3);
                                return;

                            case 4:
                                // Echoes objspan and askid back ahead of the two vote counts, so
                                // the client can tell which element and question the counts belong
                                // to.
                                entity = IAskContentFac.GetEntity(base.Request["askid"]);
                                strArray3 = new string[4];
                                strArray3[0] = base.Request["objspan"];
                                strArray3[1] = base.Request["askid"];
                                strArray3[2] = entity.VoteYes.ToString();
                                strArray3[3] = entity.VoteNo.ToString();
                                this.axml.Re(strArray3);
                                return;

                            case 5:
                                content = base.Request["askid"];
                                content3 = IAskContentFac.GetEntity(content);
                                // A vote counts only when the question's AskState is 2 and the
                                // browser sends no "vote" cookie. Either failure gives the same
                                // reply. Because the cookie name is shared, a yes vote also blocks
                                // a no vote, and the reverse.
                                if ((content3.AskState == 2) && (base.Request.Cookies["vote"] == null))
                                {
                                    content3.VoteYes = content3.VoteYes + 1;
                                    new IAskContentRul().UpdateEntity(content3);
                                    // The cookie expires after three minutes, so the same browser
                                    // can vote again on any question after that; no server-side
                                    // record limits repeat votes.
                                    cookie = new HttpCookie("vote", "yes");
                                    cookie.Expires = DateTime.Now.AddMinutes(3.0);
                                    base.Response.Cookies.Add(cookie);
                                    // Written straight to the response as plain text rather than
                                    // through axml.
                                    base.Response.Write("感谢您的支持");
                                    return;
                                }
                                base.Response.Write("您已投过票");
                                return;

                            case 6:
                                content = base.Request["askid"];
                                content3 = IAskContentFac.GetEntity(content);
                                // Same AskState 2 and cookie rule as the yes branch; only the
                                // counter and the cookie value differ.
                                if ((content3.AskState == 2) && (base.Request.Cookies["vote"] == null))
                                {
                                    content3.VoteNo = content3.VoteNo + 1;
                                    new IAskContentRul().UpdateEntity(content3);
                                    cookie = new HttpCookie("vote", "no");
                                    cookie.Expires = DateTime.Now.AddMinutes(3.0);
                                    base.Response.Cookies.Add(cookie);
                                    base.Response.Write("您已投票成功.");
                                    return;
                                }
                                base.Response.Write("您已投过票");
                                return;

                            case 7:
                                objspan = base.Request["objspan"];
                                str4 = base.Request["skey"];
                                pagesize = int.Parse(base.Request["pagesize"]);
                                pageindex = int.Parse(base.Request["pageindex"]);
                                // The reply pairs the target element id with the HTML that getask
                                // builds, so the client knows where to place it.
                                str5 = this.getask(objspan, str4, pagesize, pageindex);
                                strArray3 = new string[2];
                                strArray3[0] = objspan;
                                strArray3[1] = str5;
                                this.axml.Re(strArray3);
                                return;

                            case 8:
                                objspan = base.Request["objspan"];
                                int type = int.Parse(base.Request["type"]);
                                string askid = base.Request["askid"];
                                pagesize = int.Parse(base.Request["pagesize"]);
                                pageindex = int.Parse(base.Request["pageindex"]);
                                // The comment type and question id select which comments getapp
                                // lists. They are also embedded in that fragment's paging links
                                // and posting form.
                                str5 = this.getapp(objspan, type, askid, pagesize, pageindex);
                                strArray3 = new string[2];
                                strArray3[0] = objspan;
                                strArray3[1] = str5;
                                this.axml.Re(strArray3);
                                return;

                            case 9:
                            {
                                string str9;
                                // A non-null "urlto" that passes IsLocalUrl becomes the redirect
                                // target. Otherwise the target is the referrer. Every outcome
                                // below, success or error, sends the user there.
                                if ((base.Request["urlto"] != null) && this.IsLocalUrl(base.Request["urlto"]))
                                {
                                    str9 = base.Request["urlto"];
                                }
                                else
                                {
                                    str9 = base.Request.UrlReferrer.ToString();
                                }
                                string str7 = str9;
                                string id = base.Request["refid"];
                                // A missing apptype becomes -1, which the check a few lines down
                                // treats the same as a missing refid.
                                int num3 = (base.Request["apptype"] != null) ? int.Parse(base.Request["apptype"]) : -1;
                                // Blocked only when the "app" cookie from an earlier post matches
                                // this type and id; see CanAddApp. The blocked path shows error
                                // 0x23 and then redirects.
                                if (this.CanAddApp(num3.ToString(), id))
                                {
                                    // The content passes through Utils.ReplaceScript before the
                                    // emptiness check, so content that this call removes entirely
                                    // is reported as empty (0x36).
                                    username = Utils.ReplaceScript(base.Request["appcontent"]);
                                    if (username.Length <= 0)
                                    {
                                        base.ShowerrorRed(0x36, str7);
                                    }
                                    else
                                    {
                                        if ((num3 == -1) || ((id == null) || (id == "")))
                                        {
                                            base.ShowerrorRed(400, str7);
                                        }
                                        else if (SystemConfig.CheckUserInput(username)[0] == "false")
                                        {
                                            base.ShowerrorRed(0x1f, str7);
                                        }
                                        else
                                        {
                                            IAskApp app = new IAskApp();
                                            app.AppContent = username;
                                            app.AppTime = DateTime.Now;
                                            app.AppType = num3;
                                            app.IAskContentID = id;
                                            // Inline login runs only when both uname and pwd are
                                            // present and uname is not empty. The form from getapp
                                            // gives logged-in users no pwd field, so they skip it.
                                            // An empty pwd sets str8 to "null" without calling
                                            // CheckLogin, so only a CheckLogin result of "ok"
                                            // signs the user in.
                                            if ((base.Request["uname"] != null) && ((base.Request["uname"] != "") && (base.Request["pwd"] != null)))
                                            {
                                                string str8 = base.Request["pwd"] != "" ? new User_MstRul().CheckLogin(base.Request["uname"], base.Request["pwd"]) : "null";
                                                if (str8 == "ok")
                                                {
                                                    // On success, the page's user state, the auth ticket
                                                    // and the online-member list are all updated before
                                                    // the comment is saved. The comment below is then
                                                    // credited to this name.
                                                    base.user = User_MstFac.GetEntity(base.Request["uname"]);
                                                    base.username = base.Request["uname"];
                                                    FormsAuthHandle.CreateAuthTicket(base.Request["uname"], DateTime.Now.ToString(), 0, base.cookiepath);
                                                    base.AddonlineMember();
                                                }
                                            }
                                            // With annoumse "1" the comment is stored with an
                                            // empty user name, even when the poster is logged in.
                                            // getapp later shows such comments as anonymous.
                                            if (base.Request["annoumse"] == "1")
                                            {
                                                app.UserName = "";
                                            }
                                            else
                                            {
                                                app.UserName = base.username;
                                            }
                                            new IAskAppRul().InsertEntity(app);
                                            // The cookie value is "type_id", for example "1_42"
                                            // for type 1 on question 42. For three minutes
                                            // CanAddApp refuses another post with exactly that
                                            // pair.
                                            strArray3 = new string[] { num3.ToString(), "_", id };
                                            cookie = new HttpCookie("app", string.Concat(strArray3));
                                            cookie.Expires = DateTime.Now.AddMinutes(3.0);
                                            base.Response.Cookies.Add(cookie);
                                            base.Response.Redirect(str7);
                                        }
                                    }
                                }
                                else
                                {
                                    base.ShowerrorRed(0x23, str7);
                                    base.Response.Redirect(str7);
                                }
                                return;
                            }
                            case 10:
                            {
                                string favid = base.Request["askid"];
                                string title = base.Request["title"];
                                str4 = this.addfav(favid, title);
                                objspan = base.Request["objspan"];
                                strArray3 = new string[2];
                                strArray3[0] = objspan;
                                strArray3[1] = str4;
                                this.axml.Re(strArray3);
                                return;
                            }
                            case 11:
                            {
                                string str12 = base.Request["parid"];
                                // The reply target is "class" plus the level, for example "class2"
                                // for leval 2. The content is getCatSelect's select box, or an
                                // empty string when the parent has no child categories.
                                int leval = int.Parse(base.Request["leval"]);
                                str4 = this.getCatSelect(str12, leval);
                                strArray3 = new string[2];
                                strArray3[0] = "class" + leval.ToString();
                                strArray3[1] = str4;
                                this.axml.Re(strArray3);
                                return;
                            }
                            case 12:
                                objspan = base.Request["objspan"];
                                // Shows five ads unless the caller passes "num".
                                pagesize = 5;
                                if (base.Request["num"] != null)
                                {
                                    pagesize = int.Parse(base.Request["num"]);
                                }
                                strArray3 = new string[2];
                                strArray3[0] = objspan;
                                strArray3[1] = this.GetAdver(base.Request["adwords"], pagesize);
                                this.axml.Re(strArray3);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each ad row, AdverText is cut to 100 and Remark to 500 through commRul.subtitle, and
        /// then the keywords are highlighted. Truncating first means the cut cannot split the
        /// inserted font tags. The rows are changed in place, so the caller reads the new values
        /// from the same table.
        /// </summary>
        private void bindadtext(DataTable dt, ArrayList ary)
        {
            foreach (DataRow row in dt.Rows)
            {
                StringBuilder tempchar = new StringBuilder(commRul.subtitle(row["AdverText"], 100));
                this.replaceText(ary, tempchar);
                row["AdverText"] = tempchar.ToString();
                tempchar = new StringBuilder(commRul.subtitle(row["Remark"], 500));
                this.replaceText(ary, tempchar);
                row["Remark"] = tempchar.ToString();
            }
        }

        /// <summary>
        /// Does the same for question rows, cutting both AskTitle and AskContent to 100 before
        /// highlighting.
        /// </summary>
        private void bindtext(DataTable dt, ArrayList ary)
        {
            foreach (DataRow row in dt.Rows)
            {
                StringBuilder tempchar = new StringBuilder(commRul.subtitle(row["AskTitle"], 100));
                this.replaceText(ary, tempchar);
                row["AskTitle"] = tempchar.ToString();
                tempchar = new StringBuilder(commRul.subtitle(row["AskContent"], 100));
                this.replaceText(ary, tempchar);
                row["AskContent"] = tempchar.ToString();
            }
        }

        /// <summary>
        /// Holders of the "apprise_mng" right may always post. Anyone else is refused only when the
        /// "app" cookie exactly equals apptype + "_" + id. With cookie "1_42", ("1","42") returns
        /// false, but ("0","42") or ("1","43") return true.
        /// </summary>
        protected bool CanAddApp(string apptype, string id)
        {
            if (base.CheckRight("apprise_mng"))
            {
                return true;
            }
            if ((base.Request.Cookies["app"] == null) || (base.Request.Cookies["app"].Value != (apptype + "_" + id)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a logged-in user; anonymous callers get a text message and nothing is stored. The
        /// favorite is saved as a relative "iaskdetail.aspx?id=" link owned by the current user
        /// name. Any exception from building or inserting the record becomes a failure message
        /// instead of an error reply.
        /// </summary>
        protected string addfav(string id, string title)
        {
            try
            {
                if (!base.isLogin)
                {
                    return "您未登陆";
                }
                User_Fav res = new User_Fav();
                res.CreateTime = DateTime.Now;
                res.FavURL = "iaskdetail.aspx?id=" + id;
                res.IsDelete = 0;
                res.Title = title;
                res.Username = base.username;
                new User_FavRul().InsertEntity(res);
                return "添加成功";
            }
            catch
            {
                return "添加失败";
            }
        }

        /// <summary>
        /// A null or blank word is replaced by a fixed default, so the ad lookup always gets a
        /// search term. GetAdver returns up to num rows and fills ary with the keywords it matched,
        /// and those keywords are then highlighted.
        /// </summary>
        protected string GetAdver(string word, int num)
        {
            if ((word == null) || (word.Trim() == ""))
            {
                word = "示例爱问系统";
            }
            ArrayList ary = new ArrayList();
            DataTable table = IAskContentFac.GetAdver(word, num, this.config.UseCharSplit, out ary);
            StringBuilder builder = new StringBuilder();
            // This fixed ad block is prepended only when commRul.checkWebSite returns false, and
            // it is added even when the lookup finds no rows.
            if (!commRul.checkWebSite())
            {
                builder.Append(string.Format("<div class='advertitle'><a href='{0}' class='tab01'>{1}</a></div><div class='advertext'>{2}</div><div class='adverurl'>{0}</div>", "http://www.vendor.example", "专业<font color='red'>爱问系统</font>提供商", "<font color='red'>示例系统</font>为您的web2.0网站注入活力.提供爱问.换客.威客系统平台"));
            }
            if (table.Rows.Count > 0)
            {
                this.bindadtext(table, ary);
                foreach (DataRow row in table.Rows)
                {
                    // The {0} slot takes AdverTitle and is used twice: once as the link href and
                    // once as the text of the adverurl div.
                    builder.Append(string.Format("<div class='advertitle'><a href='{0}' class='tab01'>{1}</a></div><div class='advertext'>{2}</div><div class='adverurl'>{0}</div>", row["AdverTitle"].ToString(), row["AdverText"].ToString(), row["Remark"].ToString()));
                }
                return builder.ToString();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the comment list for one question and comment type. Rows come from
        /// IAskAppFac.GetList, which also reports the total count used for paging. With no rows, a
        /// single placeholder div replaces both the list and the pager, but the posting form below
        /// is still added.
        /// </summary>
        private string getapp(string objspan, int type, string askid, int pagesize, int pageindex)
        {
            StringBuilder builder = new StringBuilder();
            int recordCount = 0;
            string str = "";
            string str2 = "";
            string str3 = "";
            string str4 = "";
            string str5 = "";
            DataTable list = IAskAppFac.GetList(pagesize, pageindex, "", askid, type, out recordCount);
            if ((list == null) || (list.Rows.Count == 0))
            {
                builder.Append("<div class='tab01' style='text-align:center;clear:both;'>暂时没有评论信息</div>");
            }
            else
            {
                builder.Append("<div style='clear:both;'>");
                foreach (DataRow row in list.Rows)
                {
                    string str6 = row["AppContent"].ToString();
                    string str7 = row["AppTime"].ToString();
                    string str8 = row["UserName"].ToString();
                    builder.Append("<div class='tab01' style='line-height:22px;font-size:14px;clear:both;'>" + str6 + "</div>");
                    // A comment with a user name links to that user's userinfo page; one without
                    // shows the anonymous label. Either way the poster's IP is shown only when
                    // config.ViewUserIP is set.
                    if (str8 != "")
                    {
                        StringBuilder builder2 = builder;
                        string[] textArray1 = new string[11];
                        textArray1[0] = "<div style='font-size:12px;text-align:right;clear:both;'><a href='/";
                        textArray1[1] = this.setuppath;
                        textArray1[2] = "userinfo.aspx?u=";
                        textArray1[3] = str8;
                        textArray1[4] = "' target='_blank'>";
                        textArray1[5] = str8;
                        textArray1[6] = "</a>";
                        string[] local1 = textArray1;
                        local1[7] = this.config.ViewUserIP ? ("<span style='color:gray;'>IP:" + row["UserIP"].ToString() + "</span>") : "";
                        local1[8] = "--";
                        local1[9] = str7;
                        local1[10] = "</div>";
                        builder2.Append(string.Concat(local1));
                    }
                    else
                    {
                        builder.Append("<div style='font-size:12px;text-align:right;clear:both;'>匿名--" + (this.config.ViewUserIP ? ("<span style='color:gray;'>IP:" + row["UserIP"].ToString() + "</span>") : "") + str7 + "</div>");
                    }
                    builder.Append("<hr/>");
                }
                builder.Append("</div>");
                int pageCount = 0;
                // WebPPager turns the total count and page size into PageCount; for example, 23
                // records at size 10 would give 3 pages.
                WebPPager pager = new WebPPager();
                pager.RecordCount = recordCount;
                pager.PageSize = pagesize;
                pager.PageIndex = pageindex;
                pageCount = pager.PageCount;
                // objspan and askid are first JavaScript-string encoded and then HTML-attribute
                // encoded, because they sit inside a JS string literal inside an href or onchange
                // attribute. askid gets its own quotes here, while objspan is quoted where it is
                // used.
                string jsspan = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(objspan));
                string jsask = "'" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(askid)) + "'";
                // First and previous are inactive anchors on page 1; otherwise they call the
                // client-side getapp with page 1 or pageindex - 1, using the same objspan, type,
                // askid and pagesize.
                if (pageindex == 1)
                {
                    str = "<a disabled='true'>首页</a> ";
                    str2 = "<a disabled='true'>上一页</a>";
                }
                else
                {
                    str = "<a href=\"javascript:getapp('" + jsspan + "'," + type.ToString() + "," + jsask + "," + pagesize.ToString() + ",1)\">首页</a> ";
                    str2 = "<a href=\"javascript:getapp('" + jsspan + "'," + type.ToString() + "," + jsask + "," + pagesize.ToString() + "," + (pageindex - 1).ToString() + ")\">上一页</a>";
                }
                // Next and last become inactive only when pageindex equals PageCount; for example,
                // at page 2 of 3 they point to pages 3 and 3.
                if (pageindex == pageCount)
                {
                    str3 = "<a disabled='true'>下一页</a> ";
                    str4 = "<a disabled='true'>末页</a> ";
                }
                else
                {
                    str3 = "<a href=\"javascript:getapp('" + jsspan + "'," + type.ToString() + "," + jsask + "," + pagesize.ToString() + "," + (pageindex + 1).ToString() + ")\">下一页</a> ";
                    str4 = "<a  href=\"javascript:getapp('" + jsspan + "'," + type.ToString() + "," + jsask + "," + pagesize.ToString() + "," + pageCount.ToString() + ")\">末页</a> ";
                }
                str5 = " 转到<select onchange=\"getapp('" + jsspan + "'," + type.ToString() + "," + jsask + "," + pagesize.ToString() + ",this.value)\">";
                // Builds the page-jump select, with one option per page labelled "i/PageCount" and
                // the current page marked selected.
                for (int i = 1; i <= pageCount; i++)
                {
                    if (i != pageindex)
                    {
                        str5 = str5 + "<option value=\"" + i.ToString() + "\">" + i.ToString() + "/" + pageCount.ToString() + "</option>";
                    }
                    else
                    {
                        str5 = str5 + "<option selected=\"selected\" value=\"" + i.ToString() + "\">" + i.ToString() + "/" + pageCount.ToString() + "</option>";
                    }
                }
                str5 = str5 + "</select>";
                StringBuilder builder3 = builder;
                string[] textArray2 = new string[9];
                textArray2[0] = "<div style='text-align:left; width:100%;clear:both;'><span class='page'>";
                textArray2[1] = str;
                textArray2[2] = "  ";
                textArray2[3] = str2;
                textArray2[4] = "  ";
                textArray2[5] = str3;
                textArray2[6] = "  ";
                textArray2[7] = str4;
                textArray2[8] = "  </span></div>".Replace("'", @"\'");
                builder3.Append(string.Concat(textArray2));
            }
            // The posting form is added only when CanAddApp allows this type and question, so a
            // browser that just posted here does not see it for three minutes. It posts to
            // act=addapp and carries refid, apptype and urlto. urlto is this request's referrer,
            // so the post redirects back to the page that loaded the fragment.
            if (this.CanAddApp(type.ToString(), askid))
            {
                builder.Append("<div id=\"apppost\" style=\"padding:20px;\">");
                builder.Append("<form name=\"myform\" method=\"post\" action=\"/" + this.setuppath + "AjaxPor/userlogin.aspx?act=addapp\" onSubmit=\"return checkcoAndsn(this);\">");
                builder.Append("<div class=\"tab01\" style=\"vertical-align:text-top; display:block; min-height:120px;\">");
                builder.Append("<b>留言参与：</b>" + base.getEditer("appcontent", "Guest", "200px", "90%") + "</div>");
                builder.Append("<input type='hidden' value='" + HttpUtility.HtmlEncode(askid) + "' name='refid' id='refid'><input type='hidden' value='" + type.ToString() + "' name='apptype' id='apptype'><input type='hidden' value='" + HttpUtility.HtmlEncode(base.Request.UrlReferrer.ToString()) + "' name='urlto'>");
                // Anonymous users get name and password fields, which drive the inline login in
                // the addapp branch. Logged-in users get their name as read-only text and no
                // password field.
                if (!base.isLogin)
                {
                    builder.Append("<div style=\"line-height:30px;height:30px; padding-left:50px; margin-top:10px;\">用户名:<input type='text'style='width:150px;' id='uname' name='uname'/>密码:<input type='password' id='pwd' name='pwd' style='width:150px;'><input type='checkbox' value='1' id='annoumse' name='annoumse'><label for='annoumse'>匿名</label>  &nbsp;&nbsp;&nbsp;<input type=\"submit\" name=\"d\" value=\"确定提交\" ></div>");
                }
                else
                {
                    builder.Append("<div style=\"line-height:30px;height:30px; padding-left:50px; margin-top:10px;\">用户名:<input type='text'style='width:150px;' readonly value='" + base.username + "' id='uname' name='uname'/><input type='checkbox' value='1' id='annoumse' name='annoumse'><label for='annoumse'>匿名</label>  &nbsp;&nbsp;&nbsp;<input type=\"submit\" name=\"d\" value=\"确定提交\" ></div>");
                }
                builder.Append("</form>");
                builder.Append("</div>");
            }
            return builder.ToString();
        }

        /// <summary>
        /// A null or blank parid becomes "000000" before the child categories are loaded for the
        /// current user. With no children the result is an empty string.
        /// </summary>
        protected string getCatSelect(string parid, int leval)
        {
            if ((parid == null) || (parid.Trim() == ""))
            {
                parid = "000000";
            }
            DataTable listByParIDForUser = Iask_CatFac.GetListByParIDForUser(parid, base.user);
            if (listByParIDForUser.Rows.Count != 0)
            {
                // The select's id includes parid and shows eight rows. Its change handler passes
                // the chosen id and leval + 1 to getCidValue, so a pick at level 1 asks for level
                // 2 and the reply lands in "class2".
                string str = "<SELECT id=ClassLevel" + parid + "  size=8 onChange=\"getCidValue(this.value," + (leval + 1).ToString() + ");\">";
                StringBuilder builder = new StringBuilder(str);
                foreach (DataRow row in listByParIDForUser.Rows)
                {
                    StringBuilder builder2 = builder;
                    string[] textArray1 = new string[5];
                    textArray1[0] = "<OPTION value='";
                    textArray1[1] = row["IaskCatID"].ToString();
                    textArray1[2] = "'>";
                    textArray1[3] = row["IaskCatName"].ToString();
                    textArray1[4] = "</OPTION>";
                    builder2.Append(string.Concat(textArray1));
                }
                builder.Append("</SELECT>");
                return builder.ToString();
            }
            return "";
        }

        /// <summary>
        /// Searches questions by skey through GetPortalList with state 2, the same AskState the
        /// vote branches require. The call also returns the keyword list used for highlighting and
        /// the total count used for paging. If there are no rows, it returns a plain message with
        /// no pager.
        /// </summary>
        private string getask(string objspan, string skey, int pagesize, int pageindex)
        {
            StringBuilder builder = new StringBuilder();
            int recordCount = 0;
            string str = "";
            string str2 = "";
            string str3 = "";
            string str4 = "";
            string str5 = "";
            ArrayList ary = null;
            DataTable list = IAskContentFac.GetPortalList(skey, pagesize, pageindex, 2, out ary, this.config.UseCharSplit, out recordCount);
            if ((list == null) || (list.Rows.Count == 0))
            {
                return "没有找到相关回答";
            }
            this.bindtext(list, ary);
            builder.Append("<div style='clear:both;'>");
            // Each row becomes a link to iaskdetail.aspx for that id, followed by its content.
            // Both title and content were already cut and highlighted by bindtext.
            foreach (DataRow row in list.Rows)
            {
                string title = row["Asktitle"].ToString();
                string id = row["AskContentid"].ToString();
                string content = row["AskContent"].ToString();
                builder.Append("<div style='line-height:22px;font-size:14px;clear:both;' class='tab01'>·<a href='iaskdetail.aspx?id=" + id + "'>" + title + "</a></div>");
                builder.Append("<div style='font-size:12px;clear:both;'>" + content + "</div>");
            }
            builder.Append("</div>");
            int pageCount = 0;
            WebPPager pager = new WebPPager();
            pager.RecordCount = recordCount;
            pager.PageSize = pagesize;
            pager.PageIndex = pageindex;
            pageCount = pager.PageCount;
            // call holds the shared prefix of every paging call, without the page number or the
            // closing bracket. With objspan "s", skey "k" and pagesize 10, the next-page link on
            // page 2 becomes getask('s','k',10,3).
            string call = "getask('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(objspan)) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(skey)) + "'," + pagesize.ToString();
            // Paging links follow the same rules as in getapp: inactive on page 1 for first and
            // previous, and inactive at PageCount for next and last.
            if (pageindex == 1)
            {
                str = "<a disabled='true'>首页</a> ";
                str2 = "<a disabled='true'>上一页</a>";
            }
            else
            {
                str = "<a href=\"javascript:" + call + ",1)\">首页</a> ";
                str2 = "<a href=\"javascript:" + call + "," + (pageindex - 1).ToString() + ")\">上一页</a>";
            }
            if (pageindex == pageCount)
            {
                str3 = "<a disabled='true'>下一页</a> ";
                str4 = "<a disabled='true'>末页</a> ";
            }
            else
            {
                str3 = "<a href=\"javascript:" + call + "," + (pageindex + 1).ToString() + ")\">下一页</a> ";
                str4 = "<a  href=\"javascript:" + call + "," + pageCount.ToString() + ")\">末页</a> ";
            }
            str5 = " 转到<select onchange=\"" + call + ",this.value)\">";
            for (int i = 1; i <= pageCount; i++)
            {
                string selected = (i == pageindex) ? "selected=\"selected\" " : "";
                str5 = str5 + "<option " + selected + "value=\"" + i.ToString() + "\">" + i.ToString() + "/" + pageCount.ToString() + "</option>";
            }
            str5 = str5 + "</select>";
            builder.Append("<div style='text-align:left; width:100%;clear:both;'><span class='page'>" + str + "  " + str2 + "  " + str3 + "  " + str4 + "  </span></div>".Replace("'", @"\'"));
            return builder.ToString();
        }

        /// <summary>
        /// Wraps every occurrence of each keyword in a red font tag, processing the keywords in
        /// list order. Each Replace runs on text already changed by the keywords before it.
        /// </summary>
        private void replaceText(ArrayList ary, StringBuilder tempchar)
        {
            foreach (string str in ary)
            {
                tempchar.Replace(str, "<font color='#c60a00'>" + str + "</font>");
            }
        }
    }
}
